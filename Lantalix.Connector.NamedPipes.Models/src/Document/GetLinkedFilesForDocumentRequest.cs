/*
 * Protobuf request for the files linked to one document, on behalf of one user, with a fresh
 * random MessageId for each instance.
 */
using ProtoBuf;
using System;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public class GetLinkedFilesForDocumentRequest
    {
        [ProtoMember(1)]
        public Guid DocumentId { get; set; }

        [ProtoMember(2)]
        public Guid UserId { get; set; }

        [ProtoMember(200)]
        public Guid MessageId { get; set; } = Guid.NewGuid();
    }
}
