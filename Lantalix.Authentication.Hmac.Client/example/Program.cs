// Signs a GET and a POST with HmacDelegatingHandler and sends them to an HttpListener on 127.0.0.1.
// The listener stands in for the API server: it recomputes each request's signature with
// HmacSignatureHelper from the header's nonce and timestamp, the method, the URI and the body hash,
// and answers 200 or 401.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Lantalix.Authentication.Hmac.Client;

const string serverAppId = "example-app";
const string serverKey = "c2VjcmV0LWtleS0xMjM0NTY3ODkwYWJjZGVm";
// Passing a different app id or key as arguments makes both requests come back 401.
var body = args.Length > 0 ? args[0] : "{\"name\":\"Ann\"}";
var appId = args.Length > 1 ? args[1] : serverAppId;
var apiKey = args.Length > 2 ? args[2] : serverKey;

// Port 0 makes the OS pick a free port. The probe is stopped at once so that HttpListener, whose
// prefix needs an explicit port, can bind it.
var probe = new TcpListener(IPAddress.Loopback, 0);
probe.Start();
var baseUrl = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
probe.Stop();
using var listener = new HttpListener();
listener.Prefixes.Add(baseUrl);
listener.Start();

_ = Task.Run(async () =>
{
    while (true)
    {
        var context = await listener.GetContextAsync();
        var content = new MemoryStream();
        await context.Request.InputStream.CopyToAsync(content);
        // The header value is "hmac appId:signature:nonce:timestamp", so parts 0 to 3 are the app
        // id, signature, nonce and timestamp.
        var parts = context.Request.Headers["Authorization"]!["hmac ".Length..].Split(':');
        // An empty body signs as an empty string, not as the SHA-256 of zero bytes, which matches
        // what the client does.
        var bodyHash = content.Length > 0 ? Convert.ToBase64String(SHA256.HashData(content.ToArray())) : "";
        var signature = HmacSignatureHelper.Sign(Convert.FromBase64String(serverKey), HmacSignatureHelper.GenerateSignature(
            parts[0], context.Request.HttpMethod, context.Request.Url!.AbsoluteUri, long.Parse(parts[3]), parts[2], bodyHash));
        var valid = parts[0] == serverAppId && parts[1] == signature;
        context.Response.StatusCode = valid ? 200 : 401;
        await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(valid ? "signature valid" : "signature invalid"));
        context.Response.Close();
    }
});

// true adds the POST body hash to the signature; with false the listener's body hash would not
// match and the POST would get 401.
using var client = new HttpClient(new HmacDelegatingHandler(appId, apiKey, true));
foreach (var request in new[]
         {
             new HttpRequestMessage(HttpMethod.Get, baseUrl + "api/documents/42"),
             new HttpRequestMessage(HttpMethod.Post, baseUrl + "api/documents") { Content = new StringContent(body) }
         })
{
    using var response = await client.SendAsync(request);
    Console.WriteLine($"{request.Method} {request.RequestUri}");
    Console.WriteLine($"  Authorization: {request.Headers.Authorization}");
    Console.WriteLine($"  {(int)response.StatusCode} {response.StatusCode}: {await response.Content.ReadAsStringAsync()}");
}
