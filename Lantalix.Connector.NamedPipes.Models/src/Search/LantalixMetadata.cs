/*
 * Protobuf-net contract for document system state: a timestamp, archive and last-update dates with
 * their users, checkout state, and favorite and link flags.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public sealed class LantalixMetadata
{
    [ProtoBuf.ProtoMember(1)]
    public DateTime UtcTimeStamp { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public DateTime? ArchiveDate { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public string? UserArchive { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public DateTime? LastUpdateDate { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public string? UserLastUpdate { get; set; }
    [ProtoBuf.ProtoMember(6)]
    public bool IsCheckedOut { get; set; }
    /// <summary>
    /// Unlike ArchiveDate and LastUpdateDate, CheckoutDate is not nullable, so when nothing is
    /// checked out it arrives as default(DateTime); IsCheckedOut is the field that says whether it
    /// applies.
    /// </summary>
    [ProtoBuf.ProtoMember(7)]
    public DateTime CheckoutDate { get; set; }
    [ProtoBuf.ProtoMember(8)]
    public string? CheckoutUser { get; set; }
    [ProtoBuf.ProtoMember(9)]
    public bool IsFavorite { get; set; }
    [ProtoBuf.ProtoMember(10)]
    public bool HasLinks { get; set; }
}
