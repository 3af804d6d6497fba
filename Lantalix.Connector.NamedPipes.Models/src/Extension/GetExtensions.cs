/*
 * Request and response for listing file extensions. The request carries only its MessageId, and
 * the response list starts empty, so an absent field reads back as an empty list.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Extension;

[ProtoBuf.ProtoContract]
public class GetExtensionsRequest
{
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetExtensionsResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<string> Extensions { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
