/*
 * Protobuf contract for one comment on a file: the author's user id, the comment text and its UTC
 * creation time.
 */
using ProtoBuf;
using System;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public class FileComment
    {
        [ProtoMember(1)]
        public Guid UserId { get; set; }

        [ProtoMember(2)]
        public string Comment { get; set; }

        [ProtoMember(3)]
        public DateTime UtcCreated { get; set; }
    }
}
