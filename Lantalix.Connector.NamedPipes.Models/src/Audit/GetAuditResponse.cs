/*
 * Protobuf reply carrying a document's audit entries, plus the users those entries refer to; the
 * two lists share UserId.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Audit
{
    [ProtoContract]
    public class GetAuditResponse
    {
        [ProtoMember(1)]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Both lists start empty, so a newly constructed response holds empty lists rather than
        /// null.
        /// </summary>
        [ProtoMember(2)]
        public List<AuditEntry> AuditEntries { get; set; } = new List<AuditEntry>();

        [ProtoMember(3)]
        public List<AuditUser> AuditUsers { get; set; } = new List<AuditUser>();
    }
}
