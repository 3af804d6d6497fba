/*
 * Protobuf-net contract for one stored version of a document: its id, name, version number and UTC
 * creation time, plus a comment list that starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Document;

[ProtoBuf.ProtoContract]
public class DocumentVersion
{
    [ProtoBuf.ProtoMember(1)]
    public Guid DocumentId { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string? Name { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public int VersionNumber { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public DateTime UtcCreated { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public List<FileComment> Comment { get; set; } = [];
}
