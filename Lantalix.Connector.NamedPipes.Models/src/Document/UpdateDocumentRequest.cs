/*
 * Protobuf request carrying new DocumentData for one document on behalf of one user. DocumentData
 * has no initializer, so it stays null unless it is set, while MessageId defaults to a fresh Guid.
 */
using System;
using ProtoBuf;
using Lantalix.Connector.NamedPipes.Models.Search;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public class UpdateDocumentRequest
    {
        [ProtoMember(1)]
        public Guid DocumentId { get; set; }

        [ProtoMember(2)]
        public Guid UserId { get; set; }
        
        [ProtoMember(3)]
        public DocumentData DocumentData { get; set; }

        [ProtoMember(200)]
        public Guid MessageId { get; set; } = Guid.NewGuid();
    }
}
