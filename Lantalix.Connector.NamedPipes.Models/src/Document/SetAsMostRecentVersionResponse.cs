/*
 * Sealed protobuf reply carrying a document id and its own MessageId, which defaults to a new Guid
 * for each instance.
 */
using System;
using ProtoBuf;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public sealed class SetAsMostRecentVersionResponse
    {
        [ProtoMember(1)]
        public Guid DocumentId { get; set; }

        [ProtoMember(200)]
        public Guid MessageId { get; set; } = Guid.NewGuid();
    }
}
