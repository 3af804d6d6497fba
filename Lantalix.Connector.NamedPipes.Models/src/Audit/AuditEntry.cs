/*
 * Protobuf contract for one audit record: when it happened in UTC, what was done, by which user
 * id, and with what details and workstation.
 */
using System;
using ProtoBuf;

namespace Lantalix.Connector.NamedPipes.Models.Audit
{
    [ProtoContract]
    public class AuditEntry
    {
        /// <summary>
        /// The tags 1 to 5 identify each field on the wire, so renumbering them stops old and new
        /// peers from reading each other's records.
        /// </summary>
        [ProtoMember(1)]
        public DateTime UtcTimestamp { get; set; }
        
        [ProtoMember(2)]
        public string Action { get; set; }

        [ProtoMember(3)]
        public Guid UserId { get; set; }
        
        [ProtoMember(4)]
        public string Details { get; set; }
        
        [ProtoMember(5)]
        public string Workstation { get; set; }
    }
}
