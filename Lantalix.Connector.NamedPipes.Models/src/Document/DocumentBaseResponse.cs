/*
 * Shared base for document responses, serialized by protobuf-net as one contract. The three
 * ProtoInclude subtypes are encoded under field numbers 201 to 203, so reading data as this base
 * type yields the concrete subtype. Those numbers must stay clear of member numbers 1 to 3 and
 * 200.
 */
using System;

namespace Lantalix.Connector.NamedPipes.Models.Document;

[ProtoBuf.ProtoContract]
[ProtoBuf.ProtoInclude(201, typeof(GetDataForDocumentResponse))]
[ProtoBuf.ProtoInclude(202, typeof(GetLinkedFilesResponse))]
[ProtoBuf.ProtoInclude(203, typeof(GetThumbnailForDocumentResponse))]
public abstract class DocumentBaseResponse
{
    [ProtoBuf.ProtoMember(1)]
    public Guid          DocumentId    { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public DocumentState DocumentState { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public string?       MimeType      { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid          MessageId     { get; set; } = Guid.NewGuid();
}
