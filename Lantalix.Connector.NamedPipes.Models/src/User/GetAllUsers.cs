/*
 * Request and response for listing users. The request carries only a MessageId, and the response
 * returns LantalixPipeUser entries, each with a username, display name, id and email, in a list
 * that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.User;

[ProtoBuf.ProtoContract]
public class GetAllUsersRequest
{
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetAllUsersResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<LantalixPipeUser> Users { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class LantalixPipeUser
{
    [ProtoBuf.ProtoMember(1)]
    public string? Username { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public string? DisplayName { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public Guid Id { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public string? Email { get; set; }
}
