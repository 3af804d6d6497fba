/*
 * Protobuf-net contract for one document in search results. It combines plain file facts (name,
 * size, checksum, extension, path, MIME type, version number) with nested contracts for the
 * template group, three template roles, tags, system metadata, file metadata and protection. The
 * nested references are nullable and stay null when their field is absent, while Tags starts as an
 * empty list.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public sealed class DocumentData
{
    [ProtoBuf.ProtoMember(1)]
    public Guid                     Id                    { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string?                  FileName              { get; set; }
    /// <summary>
    /// FileSize is a long, so sizes above int.MaxValue bytes fit.
    /// </summary>
    [ProtoBuf.ProtoMember(3)]
    public long                     FileSize              { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public TemplateGroupInfo?       TemplateGroup         { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public TemplateInfo?            Template              { get; set; }
    /// <summary>
    /// SecurityTemplate and WorkflowTemplate reuse TemplateInfo, so the same Id and Name shape
    /// describes three different template roles on one document.
    /// </summary>
    [ProtoBuf.ProtoMember(6)]
    public TemplateInfo?            SecurityTemplate      { get; set; }
    [ProtoBuf.ProtoMember(7)]
    public TemplateInfo?            WorkflowTemplate      { get; set; }
    [ProtoBuf.ProtoMember(8)]
    public string?                  Checksum              { get; set; }
    [ProtoBuf.ProtoMember(9)]
    public string?                  Extension             { get; set; }
    [ProtoBuf.ProtoMember(10)]
    public int                      VersionNumber         { get; set; }
    [ProtoBuf.ProtoMember(11)]
    public string?                  FilePath              { get; set; }
    [ProtoBuf.ProtoMember(12)]
    public string?                  MimeType              { get; set; }
    [ProtoBuf.ProtoMember(13)]
    public List<DocumentTag>        Tags                  { get; set; } = [];
    [ProtoBuf.ProtoMember(14)]
    public LantalixMetadata?        LantalixMetadata      { get; set; }
    [ProtoBuf.ProtoMember(15)]
    public DocumentMetadata?        Metadata              { get; set; }
    [ProtoBuf.ProtoMember(16)]
    public DocumentProtection?      DocumentProtection    { get; set; }
}
