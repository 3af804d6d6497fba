/*
 * Request and response for listing template groups. The request carries only a MessageId, and the
 * response returns LantalixTemplateGroupInfo entries, declared with the template contracts, in a
 * list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Template;

[ProtoBuf.ProtoContract]
public class GetTemplateGroupsRequest
{
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetTemplateGroupsResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<LantalixTemplateGroupInfo> Groups { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
