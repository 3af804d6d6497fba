/*
 * Request and response for listing a user's syncs. The request names the user, and the response
 * returns SyncData entries, each holding an id, name, description, last sync time and running and
 * success flags, in a list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Sync;

[ProtoBuf.ProtoContract]
public class GetAllSyncsRequest
{
    [ProtoBuf.ProtoMember(1)]
    public Guid UserId { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetAllSyncsResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<SyncData> Syncs { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class SyncData
{
    [ProtoBuf.ProtoMember(1)]
    public Guid Id { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string? Name { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public string? Description { get; set; }
    /// <summary>
    /// UtcLastSynced is nullable and stays null when the field is absent, unlike the non-nullable
    /// timestamps elsewhere.
    /// </summary>
    [ProtoBuf.ProtoMember(4)]
    public DateTime? UtcLastSynced { get; set; }
    [ProtoBuf.ProtoMember(5)]
    public bool IsRunning { get; set; }
    /// <summary>
    /// IsRunning and IsSuccess are separate booleans, and each reads as false when omitted.
    /// </summary>
    [ProtoBuf.ProtoMember(6)]
    public bool IsSuccess { get; set; }
}
