/*
 * Protobuf reply that adds a thumbnail, as Base64 text, to DocumentBaseResponse.
 */
using ProtoBuf;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public class GetThumbnailForDocumentResponse : DocumentBaseResponse
    {
        [ProtoMember(1)]
        public string Base64Content { get; set; }
    }
}
