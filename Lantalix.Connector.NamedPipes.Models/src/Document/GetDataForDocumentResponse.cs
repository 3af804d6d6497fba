/*
 * Protobuf reply extending DocumentBaseResponse with a document's file name, its content as Base64
 * text, and a DataState that tells whether the data was found.
 */
using ProtoBuf;
using Lantalix.Connector.NamedPipes.Models.Search;
using Lantalix.Connector.NamedPipes.Models.Template;

namespace Lantalix.Connector.NamedPipes.Models.Document
{
    [ProtoContract]
    public class GetDataForDocumentResponse : DocumentBaseResponse
    {
        [ProtoMember(1)]
        public string FileName { get; set; }

        [ProtoMember(2)]
        public string Base64Content { get; set; }

        [ProtoMember(3)]
        public DataState DataState { get; set; }
    }

    /// <summary>
    /// Unknown is declared first, so it is 0 and is what DataState holds when nothing sets it.
    /// </summary>
    public enum DataState
    {
        Unknown,
        Found,
        NotFound
    }
}
