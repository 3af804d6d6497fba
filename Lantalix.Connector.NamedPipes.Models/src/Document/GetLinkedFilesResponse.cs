/*
 * Protobuf reply extending DocumentBaseResponse with the linked files as DocumentData items, plus
 * a state that tells "found" apart from "none found".
 */
using ProtoBuf;
using Lantalix.Connector.NamedPipes.Models.Search;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Document
{

    [ProtoContract]
    public class GetLinkedFilesResponse : DocumentBaseResponse
    {
        /// <summary>
        /// This list has no initializer, unlike the other list fields, so it is null on a new
        /// instance.
        /// </summary>
        [ProtoMember(1)]
        public List<DocumentData> LinkedFiles { get; set; }

        [ProtoMember(2)]
        public LinkedFilesState LinkedFilesState { get; set; }
    }

    public enum LinkedFilesState
    {
        Unknown,
        LinkedFilesFound,
        NoLinkedFilesFound
    }
}
