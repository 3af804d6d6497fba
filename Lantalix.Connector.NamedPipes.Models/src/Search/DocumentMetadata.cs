/*
 * Protobuf-net contract of file attributes and timestamps for a document: an author, seven boolean
 * flags and six UTC timestamps.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public sealed class DocumentMetadata
{
    [ProtoBuf.ProtoMember(1)]
    public string? Author { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public bool IsArchive { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public bool IsCompressed { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public bool IsEncrypted { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public bool IsHidden { get; set; }
    [ProtoBuf.ProtoMember(6)]
    public bool IsReadOnly { get; set; }
    [ProtoBuf.ProtoMember(7)]
    public bool IsSystem { get; set; }
    [ProtoBuf.ProtoMember(8)]
    public bool IsTemporary { get; set; }
    /// <summary>
    /// The six timestamps are non-nullable DateTime, so a value that was never set arrives as
    /// default(DateTime), which is DateTime.MinValue, and not as null.
    /// </summary>
    [ProtoBuf.ProtoMember(9)]
    public DateTime UtcCreated { get; set; }
    [ProtoBuf.ProtoMember(10)]
    public DateTime UtcContent { get; set; }
    [ProtoBuf.ProtoMember(11)]
    public DateTime UtcLastAccessed { get; set; }
    [ProtoBuf.ProtoMember(12)]
    public DateTime UtcLastModified { get; set; }
    [ProtoBuf.ProtoMember(13)]
    public DateTime UtcLastPrinted { get; set; }
    [ProtoBuf.ProtoMember(14)]
    public DateTime UtcLastSaved { get; set; }
}
