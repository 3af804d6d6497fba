// Sends an upload and a search from a named-pipe client to a server side in the same process,
// which prints what arrived and answers with the document's data.
using System.IO.Pipes;
using Lantalix.Connector.NamedPipes.Models.Document;
using Lantalix.Connector.NamedPipes.Models.Search;
using Lantalix.Connector.NamedPipes.Models.Upload;
using ProtoBuf;

// A file path is required; every argument after it is read as an index.
if (args.Length == 0)
{
    Console.WriteLine("usage: dotnet run --project Lantalix.Connector.NamedPipes.Models/example -- FILE [name=value ...]");
    return 1;
}

var fileData = new UploadFileData
{
    FileName = Path.GetFileName(args[0]),
    Base64Content = Convert.ToBase64String(File.ReadAllBytes(args[0]))
};
// Each extra argument is split at its first '=' only, so a value may itself contain '='. Repeated
// names collect into one list: tag=a tag=b gives Indexes[tag] = a, b.
foreach (var pair in args.Skip(1))
{
    var parts = pair.Split('=', 2);
    if (!fileData.Indexes.TryGetValue(parts[0], out var values) || values is null)
        fileData.Indexes[parts[0]] = values = [];
    values.Add(parts[1]);
}

// The process id keeps two runs on one machine from sharing a pipe name.
var pipeName = $"lantalix-example-{Environment.ProcessId}";
using var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut);
using var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut);
// Both waits run together, because the server's wait ends only when the client connects; awaiting
// it alone first would block.
await Task.WhenAll(server.WaitForConnectionAsync(), client.ConnectAsync());

var serverSide = Task.Run(() =>
{
    // Base128 length prefixes mark where each message ends. That lets the upload and the search
    // follow each other on one pipe, read in the order they were written.
    var upload = Serializer.DeserializeWithLengthPrefix<UploadDocumentRequest>(server, PrefixStyle.Base128).FileData!;
    Console.WriteLine($"server: upload {upload.FileName}, {Convert.FromBase64String(upload.Base64Content ?? "").Length} bytes");
    foreach (var (name, values) in upload.Indexes)
        Console.WriteLine($"server:   index {name} = {string.Join(", ", values ?? [])}");

    var search = Serializer.DeserializeWithLengthPrefix<SearchRequest>(server, PrefixStyle.Base128);
    Console.WriteLine($"server: search Query={search.Query} SearchOnTags={search.SearchOnTags} " +
                      $"SearchOnDocumentName={search.SearchOnDocumentName} SearchOnDocumentContent={search.SearchOnDocumentContent}");

    // Written as the base type with a subclass instance. The round-trip tests check that the
    // subclass is restored, which the client's cast relies on.
    Serializer.SerializeWithLengthPrefix<DocumentBaseResponse>(server, new GetDataForDocumentResponse
    {
        DocumentId = Guid.NewGuid(), DocumentState = DocumentState.Found, DataState = DataState.Found,
        FileName = upload.FileName!, Base64Content = upload.Base64Content!
    }, PrefixStyle.Base128);
});

Serializer.SerializeWithLengthPrefix(client, new UploadDocumentRequest { FileData = fileData }, PrefixStyle.Base128);
// SearchOnTags is set false explicitly; the round-trip tests check that false survives where the
// property's initializer differs.
Serializer.SerializeWithLengthPrefix(client, new SearchRequest { Query = fileData.FileName, SearchOnTags = false }, PrefixStyle.Base128);

var response = Serializer.DeserializeWithLengthPrefix<DocumentBaseResponse>(client, PrefixStyle.Base128);
var data = (GetDataForDocumentResponse)response;
Console.WriteLine($"client: {response.GetType().Name} {response.DocumentState}: {data.FileName}, " +
                  $"{Convert.FromBase64String(data.Base64Content).Length} bytes");
// Awaiting the server task surfaces any exception it threw.
await serverSide;
return 0;
