using System;

namespace Lantalix.Connector.NamedPipes.Models.Upload;

/// <summary>
/// Message to be sent to the named pipe server to upload a new version of a document.
/// </summary>
[ProtoBuf.ProtoContract]
public class UploadNewVersionRequest
{
    /// <summary>
    /// This reuses UploadFileData, so its four field numbers bind both upload requests.
    /// </summary>
    [ProtoBuf.ProtoMember(1)]
    public UploadFileData? FileData { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public Guid UserId { get; set; }
    [ProtoBuf.ProtoMember(3)]
    public Guid ParentDocumentId { get; set; }
    [ProtoBuf.ProtoMember(4)]
    public string? Comment { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}
