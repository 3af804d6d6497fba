/*
 * Protobuf-net contract for a document protection rule: an id, four descriptive strings, a start
 * date, an optional end date and a TimeSpan period. It appears on DocumentData and in the
 * protections list response.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public sealed class DocumentProtection
{
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string? Name { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public string? Destination { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public string? Privacy { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public string? Description { get; set; }
    [ProtoBuf.ProtoMember(6)]
    public DateTime StartDate { get; set; }
    /// <summary>
    /// EndDate is nullable and stays null when the field is absent, whereas StartDate always has a
    /// value, defaulting to DateTime.MinValue.
    /// </summary>
    [ProtoBuf.ProtoMember(7)]
    public DateTime? EndDate { get; set; }
    [ProtoBuf.ProtoMember(8)]
    public TimeSpan Period { get; set; }
}
