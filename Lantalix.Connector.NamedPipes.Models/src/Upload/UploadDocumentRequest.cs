/*
 * Request and response for uploading a new document. UploadFileData holds the file name, its
 * content as a Base64 string, an optional template id and index values, and the response returns
 * the new DocumentId. UploadNewVersionRequest reuses UploadFileData.
 */
using System;
using System.Collections.Generic;

namespace Lantalix.Connector.NamedPipes.Models.Upload;

/// <summary>
/// Message to be sent to the named pipe server to upload a document.
/// </summary>
[ProtoBuf.ProtoContract]
public class UploadDocumentRequest
{
    [ProtoBuf.ProtoMember(1)]
    public UploadFileData? FileData { get; set; }
    [ProtoBuf.ProtoMember(2)]
    public Guid UserId { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public class UploadDocumentResponse
{
    [ProtoBuf.ProtoMember(1)]
    public Guid DocumentId { get; set; }
    [ProtoBuf.ProtoMember(200)]
    public Guid MessageId { get; set; } = Guid.NewGuid();
}

[ProtoBuf.ProtoContract]
public sealed class UploadFileData
{
        [ProtoBuf.ProtoMember(1)]
        public string? FileName { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public string? Base64Content { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public Guid? TemplateId { get; set; }

        /// <summary>
        /// Indexes maps each string key to a list of values, so one key can carry several strings;
        /// the dictionary starts empty.
        /// </summary>
        [ProtoBuf.ProtoMember(4)]
        public Dictionary<string, List<string>?> Indexes { get; set; } = [];
}
