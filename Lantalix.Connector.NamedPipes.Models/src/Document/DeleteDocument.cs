/*
 * Request and response pair for deleting a document over the named pipe, both serialized with
 * protobuf-net, and each carries a MessageId at field 200 that starts as a new Guid.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Document;

[ProtoBuf.ProtoContract]
public class DeleteDocumentRequest
{
    [ProtoBuf.ProtoMember(1)]
    public Guid DocumentId { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public Guid UserId { get; set; }
    /// <summary>
    /// Field 200 holds MessageId here as in every other contract in these models, so the payload
    /// members keep the low numbers.
    /// </summary>
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public sealed class DeleteDocumentResponse
{
    [ProtoBuf.ProtoMember(1)]
    public Guid DocumentId { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
