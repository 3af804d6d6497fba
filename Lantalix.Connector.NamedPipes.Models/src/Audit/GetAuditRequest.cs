/*
 * Protobuf request for the audit trail of one document, made on behalf of one user.
 */
using System;
using ProtoBuf;

namespace Lantalix.Connector.NamedPipes.Models.Audit
{
    [ProtoContract]
    public class GetAuditRequest
    {
        [ProtoMember(1)]
        public Guid DocumentId { get; set; }

        [ProtoMember(2)]
        public Guid UserId { get; set; }

        /// <summary>
        /// Tag 200 sits apart from the payload tags, and each new request gets a fresh random id
        /// from this initializer.
        /// </summary>
        [ProtoMember(200)]
        public Guid MessageId { get; set; } = Guid.NewGuid();
    }
}
