/*
 * Checks that the pipe message types of each area survive a protobuf-net length-prefixed write and
 * read. Each test builds messages with non-default values and passes them to AssertArrives, which
 * writes them all to one MemoryStream, reads them back in order and compares runtime type and JSON
 * form. The Document, Protection and FileData builders supply nested data shared across tests,
 * each call with fresh Guids. Further tests cover responses read through their base type, a
 * dictionary of lists holding an empty list, and false or zero values where an initializer sets
 * something else.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Lantalix.Connector.NamedPipes.Models.Audit;
using Lantalix.Connector.NamedPipes.Models.Document;
using Lantalix.Connector.NamedPipes.Models.Extension;
using Lantalix.Connector.NamedPipes.Models.Search;
using Lantalix.Connector.NamedPipes.Models.Sync;
using Lantalix.Connector.NamedPipes.Models.Template;
using Lantalix.Connector.NamedPipes.Models.Upload;
using Lantalix.Connector.NamedPipes.Models.User;
using ProtoBuf;
using Xunit;

namespace Lantalix.Connector.NamedPipes.Models.Tests;

public class MessageRoundTripTests
{
    /// <summary>
    /// A fixed time of unspecified kind. System.Text.Json writes the kind into the string, so a
    /// time read back with another kind or with lost ticks fails the comparison.
    /// </summary>
    private static readonly DateTime When = new(2024, 5, 6, 7, 8, 9);

    // Writes each message length-prefixed, as over the pipe, reads it back as the same type
    // and checks that every public value arrived as sent.
    private static void AssertArrives<T>(params T[] messages)
    {
        // All messages are written before any is read. Each read therefore has to stop exactly at
        // its own prefix; a read that ran past it would corrupt the next message.
        using var stream = new MemoryStream();
        foreach (var message in messages)
            Serializer.SerializeWithLengthPrefix(stream, message, PrefixStyle.Base128);
        stream.Position = 0;
        foreach (var message in messages)
        {
            var received = Serializer.DeserializeWithLengthPrefix<T>(stream, PrefixStyle.Base128);
            // Catches a subclass that comes back as the base type when T is a base type.
            Assert.Equal(message!.GetType(), received!.GetType());
            // Serializing as object uses the runtime type. Subclass properties and nested lists
            // are then compared too, without needing equality members on the message types.
            Assert.Equal(JsonSerializer.Serialize<object?>(message), JsonSerializer.Serialize<object?>(received));
        }
    }

    /// <summary>
    /// Fills the document and its nested template, tag, metadata and protection objects with
    /// non-default values. Any member that does not round-trip then shows up as a JSON difference.
    /// </summary>
    private static DocumentData Document(string name) => new()
    {
        Id = Guid.NewGuid(), FileName = name, FileSize = 1234, Checksum = "abc", Extension = ".pdf",
        VersionNumber = 3, FilePath = "/docs/" + name, MimeType = "application/pdf",
        TemplateGroup = new TemplateGroupInfo { Id = Guid.NewGuid(), Name = "Invoices" },
        Template = new TemplateInfo { Id = Guid.NewGuid(), Name = "Invoice" },
        SecurityTemplate = new TemplateInfo { Id = Guid.NewGuid(), Name = "Confidential" },
        WorkflowTemplate = new TemplateInfo { Id = Guid.NewGuid(), Name = "Approve" },
        Tags = [new DocumentTag { Id = Guid.NewGuid(), Name = "year", Values = ["2023", "2024"], IsReadOnly = true, IsMultiValue = true }],
        LantalixMetadata = new LantalixMetadata
        {
            UtcTimeStamp = When, ArchiveDate = When.AddDays(1), UserArchive = "ann", LastUpdateDate = When.AddDays(2),
            UserLastUpdate = "bob", IsCheckedOut = true, CheckoutDate = When.AddHours(1), CheckoutUser = "cy",
            IsFavorite = true, HasLinks = true
        },
        Metadata = new DocumentMetadata
        {
            Author = "dee", IsArchive = true, IsCompressed = true, IsEncrypted = true, IsHidden = true, IsReadOnly = true,
            IsSystem = true, IsTemporary = true, UtcCreated = When, UtcContent = When.AddMinutes(1),
            UtcLastAccessed = When.AddMinutes(2), UtcLastModified = When.AddMinutes(3),
            UtcLastPrinted = When.AddMinutes(4), UtcLastSaved = When.AddMinutes(5)
        },
        DocumentProtection = Protection()
    };

    private static DocumentProtection Protection() => new()
    {
        Id = Guid.NewGuid(), Name = "Keep", Destination = "archive", Privacy = "private", Description = "seven years",
        StartDate = When, EndDate = When.AddYears(7), Period = TimeSpan.FromDays(30)
    };

    private static UploadFileData FileData() => new()
    {
        FileName = "scan.pdf", Base64Content = Convert.ToBase64String([1, 2, 3]), TemplateId = Guid.NewGuid(),
        Indexes = new() { ["Customer"] = ["Acme"] }
    };

    [Fact]
    public void SearchMessagesArrive()
    {
        // Every search flag is false, where the last test shows that the initializers differ, and
        // paging and the date type are non-zero.
        AssertArrives(new SearchRequest
        {
            TemplateGroup = [Guid.NewGuid()], Template = [Guid.NewGuid(), Guid.NewGuid()], Workflow = [Guid.NewGuid()],
            Extension = [".pdf", ".docx"], StartDate = When, EndDate = When.AddDays(3), SearchOnTags = false,
            SearchOnDocumentName = false, SearchOnDocumentPath = false, SearchOnDocumentContent = false,
            Query = "invoice", Page = 4, PageSize = 50, UserId = Guid.NewGuid(), DocumentCountOnly = true, DateType = 2
        });
        // Two documents check a repeated message field, each carrying the full nested graph.
        AssertArrives(new SearchResult { DocumentData = [Document("a.pdf"), Document("b.pdf")], Page = 2, PageSize = 10, TotalDocumentsFound = 12 });
        // A request with nothing set must still read back as its own type.
        AssertArrives(new GetDocumentProtectionsRequest());
        AssertArrives(new GetDocumentProtectionsResponse { DocumentProtections = [Protection(), Protection()] });
    }

    [Fact]
    public void UploadMessagesArrive()
    {
        AssertArrives(new UploadDocumentRequest { FileData = FileData(), UserId = Guid.NewGuid() });
        AssertArrives(new UploadDocumentResponse { DocumentId = Guid.NewGuid() });
        AssertArrives(new UploadNewVersionRequest
        {
            FileData = FileData(), UserId = Guid.NewGuid(), ParentDocumentId = Guid.NewGuid(), Comment = "second draft"
        });
    }

    [Fact]
    public void DocumentMessagesArrive()
    {
        AssertArrives(new GetDataForDocumentRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid() });
        AssertArrives(new GetLinkedFilesForDocumentRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid() });
        AssertArrives(new GetThumbnailForDocumentRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid() });
        AssertArrives(new GetAllVersionsForDocumentRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid() });
        // Nests a version list whose entries hold their own comment list, giving two levels of
        // repeated messages.
        AssertArrives(new GetAllVersionsForDocumentResponse
        {
            DocumentId = Guid.NewGuid(),
            DocumentVersions =
            [
                new DocumentVersion
                {
                    DocumentId = Guid.NewGuid(), Name = "v2", VersionNumber = 2, UtcCreated = When,
                    Comment = [new FileComment { UserId = Guid.NewGuid(), Comment = "fixed totals", UtcCreated = When }]
                }
            ]
        });
        AssertArrives(new SetAsMostRecentVersionRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid() });
        AssertArrives(new SetAsMostRecentVersionResponse { DocumentId = Guid.NewGuid() });
        // Carries a complete document inside a request, so the whole nested graph is checked in
        // this position too.
        AssertArrives(new UpdateDocumentRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid(), DocumentData = Document("c.pdf") });
        AssertArrives(new UpdateDocumentResponse { DocumentId = Guid.NewGuid() });
        AssertArrives(new DeleteDocumentRequest { DocumentId = Guid.NewGuid(), UserId = Guid.NewGuid() });
        AssertArrives(new DeleteDocumentResponse { DocumentId = Guid.NewGuid() });
    }

    [Fact]
    public void TemplateMessagesArrive()
    {
        AssertArrives(new GetTemplateGroupsRequest());
        AssertArrives(new GetTemplateGroupsResponse { Groups = [new LantalixTemplateGroupInfo { Id = Guid.NewGuid(), Name = "Finance" }] });
        // Workflow here and Security below check an enum both on the request and inside a list
        // entry.
        AssertArrives(new GetTemplatesRequest { TemplateGroupId = Guid.NewGuid(), Type = TemplateType.Workflow });
        AssertArrives(new GetTemplatesResponse
        {
            Templates =
            [
                new LantalixTemplateInfo
                {
                    Id = Guid.NewGuid(), GroupId = Guid.NewGuid(), Name = "Invoice", Description = "Incoming invoices",
                    Group = "Finance", Version = 5, Type = TemplateType.Security, IsActive = false
                }
            ]
        });
        AssertArrives(new GetIndexesRequest { TemplateId = Guid.NewGuid() });
        AssertArrives(new GetIndexesResponse
        {
            Indexes =
            [
                new LantalixIndexInfo
                {
                    // Nearly every member is set. The flags are true except the ones whose
                    // initializers differ, which are false, so each field mapping is exercised.
                    Id = Guid.NewGuid(), AddToAutoCompleteIndex = "yes", CanAutoComplete = true,
                    CanAutoCompleteOnlyTemplateIndexes = true, CanNotEdit = true, CanOnlyAutocompleteEmptyIndexes = true,
                    Data = "Acme", FileID = 42, IsCorrectFormat = false, IsEnabled = false, IsFlowTemplate = true,
                    IsHidden = true, IsHighlighted = true, IsMandatory = true, IsPredefined = true, IsRenameFile = true,
                    IsSecurityTemplate = true, IsValid = true, Name = "Customer", Sequence = 3,
                    ShowExistingIndexValues = true, ValidationFormat = "^[A-Z]", ValidationFormatDescription = "capital",
                    IsMultiIndex = true, ShowInOffice = false, IndexTypeString = "System.Int32", IndexTypeFormat = "N0",
                    HasFixedIndexes = true, IsInformative = true, UniqueOnTemplate = true, UniqueOnTemplateGroup = true,
                    UniqueOnAll = true, IsUniqueCalculated = true, IsValidationFormatCaseSensitive = false,
                    MultiIndexValueList =
                    [
                        new LantalixMultiIndexValueInfo
                        {
                            Value = "Acme", Format = "text", IsCorrectFormat = false, IsMandatory = true,
                            IsPredefined = true, CanNotEdit = true, IsEnabled = false, ShowExistingIndexValues = true,
                            IndexName = "Customer"
                        }
                    ]
                }
            ]
        });
    }

    [Fact]
    public void AuditMessagesArrive()
    {
        // The same id appears in the request, in the audit entry and in the user list.
        var userId = Guid.NewGuid();
        AssertArrives(new GetAuditRequest { DocumentId = Guid.NewGuid(), UserId = userId });
        AssertArrives(new GetAuditResponse
        {
            DocumentId = Guid.NewGuid(),
            AuditEntries = [new AuditEntry { UtcTimestamp = When, Action = "Opened", UserId = userId, Details = "page 1", Workstation = "PC-7" }],
            AuditUsers = [new AuditUser { UserId = userId, UserName = "ann", DisplayName = "Ann", EmailAddress = "ann@example.com" }]
        });
    }

    [Fact]
    public void UserMessagesArrive()
    {
        AssertArrives(new GetAllUsersRequest());
        AssertArrives(new GetAllUsersResponse
        {
            Users = [new LantalixPipeUser { Username = "ann", DisplayName = "Ann", Id = Guid.NewGuid(), Email = "ann@example.com" }]
        });
    }

    [Fact]
    public void SyncMessagesArrive()
    {
        AssertArrives(new GetAllSyncsRequest { UserId = Guid.NewGuid() });
        AssertArrives(new GetAllSyncsResponse
        {
            Syncs = [new SyncData { Id = Guid.NewGuid(), Name = "Share", Description = "nightly", UtcLastSynced = When, IsRunning = true, IsSuccess = true }]
        });
    }

    [Fact]
    public void ExtensionMessagesArrive()
    {
        AssertArrives(new GetExtensionsRequest());
        // A plain list of strings, with no nested message.
        AssertArrives(new GetExtensionsResponse { Extensions = [".pdf", ".docx", ".msg"] });
    }

    [Fact]
    public void DocumentResponsesArriveAsTheirSubclassThroughTheBaseType()
    {
        // T is the base type, so the reader must rebuild each subclass from the stream alone, and
        // the type check in AssertArrives fails if a base instance or the wrong subclass comes
        // back. All three share one stream, so differing subclasses must also follow each other
        // cleanly.
        AssertArrives<DocumentBaseResponse>(
            new GetDataForDocumentResponse
            {
                DocumentId = Guid.NewGuid(), DocumentState = DocumentState.Found, MimeType = "application/pdf",
                FileName = "a.pdf", Base64Content = "AQID", DataState = DataState.NotFound
            },
            new GetLinkedFilesResponse
            {
                DocumentId = Guid.NewGuid(), DocumentState = DocumentState.NotFound, MimeType = "text/plain",
                LinkedFiles = [Document("linked.pdf")], LinkedFilesState = LinkedFilesState.LinkedFilesFound
            },
            new GetThumbnailForDocumentResponse
            {
                DocumentId = Guid.NewGuid(), DocumentState = DocumentState.Found, MimeType = "image/png", Base64Content = "iVBO"
            });
    }

    [Fact]
    public void UploadIndexesKeepEveryKeyAndValue()
    {
        // Keys with one, two and three values, plus Empty with none. A key dropped or a list read
        // back as null would show in the JSON.
        AssertArrives(new UploadFileData
        {
            FileName = "scan.pdf",
            Indexes = new() { ["Customer"] = ["Acme", "Globex"], ["Year"] = ["2023", "2024", "2025"], ["Empty"] = [] }
        });
    }

    [Fact]
    public void FalseAndZeroArriveAsSentWhereTheInitializerDiffers()
    {
        // protobuf-net can omit a field that holds its type's default, such as false or 0, and the
        // reader would then keep the initializer's value. These messages check that false, zero
        // and an empty string still come back as sent.
        AssertArrives(new SearchRequest
        {
            SearchOnTags = false, SearchOnDocumentName = false, SearchOnDocumentPath = false,
            SearchOnDocumentContent = false, Page = 0, PageSize = 0
        });
        AssertArrives(new LantalixIndexInfo
        {
            FileID = 0, IsCorrectFormat = false, IsEnabled = false, ShowInOffice = false, IndexTypeString = "",
            IsValidationFormatCaseSensitive = false
        });
        AssertArrives(new LantalixMultiIndexValueInfo { IsCorrectFormat = false, IsEnabled = false });
        AssertArrives(new LantalixTemplateInfo { Version = 0, IsActive = false });
    }
}
