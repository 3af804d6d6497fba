/*
 * Protobuf-net contract for one page of search results: the documents on that page, the page
 * number and size, and TotalDocumentsFound across all pages, plus a MessageId.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Search;

[ProtoBuf.ProtoContract]
public sealed class SearchResult
{
    [ProtoBuf.ProtoMember(1)]
    public List<DocumentData> DocumentData { get; set; } = [];
    [ProtoBuf.ProtoMember(2)]
    public int Page { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public int PageSize { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public int TotalDocumentsFound { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
