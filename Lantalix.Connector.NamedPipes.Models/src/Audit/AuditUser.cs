/*
 * Protobuf contract that ties a user id to a user name, display name and email, so an audit entry,
 * which carries only a UserId, can be matched to a readable user.
 */
using System;
using ProtoBuf;

namespace Lantalix.Connector.NamedPipes.Models.Audit
{
    [ProtoContract]
    public class AuditUser
    {
        [ProtoMember(1)]
        public Guid UserId { get; set; }
        
        [ProtoMember(2)]
        public string UserName { get; set; }

        [ProtoMember(3)]
        public string DisplayName { get; set; }

        [ProtoMember(4)]
        public string EmailAddress { get; set; }
    }
}
