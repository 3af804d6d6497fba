/*
 * Request and response for listing document protections. The request has only a MessageId, and the
 * response returns DocumentProtection entries in a list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public class GetDocumentProtectionsRequest
{
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class GetDocumentProtectionsResponse
{
    [ProtoBuf.ProtoMember(1)]
    public List<DocumentProtection> DocumentProtections { get; set; } = [];
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
