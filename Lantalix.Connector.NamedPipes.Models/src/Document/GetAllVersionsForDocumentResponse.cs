/*
 * Protobuf reply that pairs a document id with that document's list of versions.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public class GetAllVersionsForDocumentResponse
    {
        [ProtoMember(1)]
        public Guid DocumentId { get; set; }

        /// <summary>
        /// Starts empty, so a constructed response with no versions holds an empty list, not null.
        /// </summary>
        [ProtoMember(2)]
        public List<DocumentVersion> DocumentVersions { get; set; } = new List<DocumentVersion>();
    }
}
