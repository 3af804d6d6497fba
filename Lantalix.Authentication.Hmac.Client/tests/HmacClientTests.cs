/*
 * Tests the HMAC client's canonical string, signature and Authorization header, both against fixed
 * vectors and against recomputation with HMACSHA256. The helper tests pin the nonce and timestamp
 * so exact strings can be compared, then let both default to check the generated values. The body
 * test feeds one body as a string, as bytes, as a seekable stream and as a forward-only stream,
 * and expects one header from all four. The handler theory sends real POSTs through
 * HmacDelegatingHandler to an HttpListener and checks both the signature and that the body still
 * arrives.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Xunit;

namespace Lantalix.Authentication.Hmac.Client.Tests;

public class HmacClientTests
{
    private const string AppId = "app-1";
    private const string Key = "c2CwsmC1KFxmeE6iWjB2JBU4BMsuQQFqFQHu"; // "secret-key-1234567890abcdef"
    private const string Uri = "https://API.example.com/v1/Customer/123?name=Value";
    /// <summary>
    /// Canonical form of Uri: the whole URI is lowercased, query value included, then URL-encoded
    /// with lowercase hex escapes such as %3a.
    /// </summary>
    private const string EncodedUri = "https%3a%2f%2fapi.example.com%2fv1%2fcustomer%2f123%3fname%3dvalue";
    private const long Timestamp = 1700000000;
    private const string Nonce = "0123456789abcdef0123456789abcdef";
    private const string Body = "{\"name\":\"Ann\"}";

    // Vectors worked out with Python's hmac and hashlib over the canonical strings below.
    private const string GetSignature = "SDpCmR2L2TnFW8eJjNware5a9iZ63A5Bg38Ca5RURag=";
    private const string PostWithBodySignature = "aVFf5FiSX+JP+HmX0UPvEwWd7OEy1ZBvB4L2BEEvL8k=";

    /// <summary>
    /// Independent check that signs a canonical string with the base64-decoded key and returns the
    /// MAC as base64. It serves the cases where the nonce or timestamp is generated, so no fixed
    /// vector exists.
    /// </summary>
    private static string Hmac(string canonical) =>
        Convert.ToBase64String(HMACSHA256.HashData(Convert.FromBase64String(Key), Encoding.UTF8.GetBytes(canonical)));

    [Fact]
    public void SignatureJoinsTheCanonicalPartsAndSignsThemWithTheKey()
    {
        // The method is passed in lower case with an empty body hash. The expected string shows
        // the method uppercased, the parts joined with no separators, and nothing appended for the
        // empty hash.
        var canonical = HmacSignatureHelper.GenerateSignature(AppId, "get", Uri, Timestamp, Nonce, "");

        Assert.Equal($"app-1GET{EncodedUri}1700000000{Nonce}", canonical);
        Assert.Equal(GetSignature, HmacSignatureHelper.Sign(Convert.FromBase64String(Key), canonical));
    }

    [Fact]
    public void HeaderCarriesAppIdSignatureNonceAndTimestamp()
    {
        var header = HmacAuthenticationHelper.GenerateAuthenticationHeader(AppId, Key, "GET", Uri, timestamp: Timestamp, nonce: Nonce);
        Assert.Equal("hmac", header.Scheme);
        // The header puts the nonce before the timestamp, while the canonical string puts the
        // timestamp first.
        Assert.Equal($"app-1:{GetSignature}:{Nonce}:1700000000", header.Parameter);
        Assert.Equal($"hmac app-1:{GetSignature}:{Nonce}:1700000000",
            HmacAuthenticationHelper.GenerateAuthenticationHeaderString(AppId, Key, "GET", Uri, timestamp: Timestamp, nonce: Nonce));

        // Without a timestamp and nonce the helper makes its own: a 32-character lowercase hex
        // nonce and the current Unix seconds, allowed 5 seconds of drift either way.
        var parts = HmacAuthenticationHelper.GenerateAuthenticationHeader(AppId, Key, "GET", Uri).Parameter!.Split(':');
        Assert.Matches("^[0-9a-f]{32}$", parts[2]);
        Assert.InRange(long.Parse(parts[3]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 5);
        Assert.Equal(Hmac($"app-1GET{EncodedUri}{parts[3]}{parts[2]}"), parts[1]);
    }

    [Fact]
    public async Task BodyIsHashedIntoTheSignatureAlikeInEveryForm()
    {
        var expected = $"hmac app-1:{PostWithBodySignature}:{Nonce}:1700000000";
        var bytes = Encoding.UTF8.GetBytes(Body);
        // Starting at position 5 checks two things: the stream form hashes the whole body rather
        // than the rest from the current position, and it leaves the stream rewound to 0.
        var stream = new MemoryStream(bytes) { Position = 5 };

        Assert.Equal(expected, HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithStringContent(AppId, Key, "POST", Uri, Body, Timestamp, Nonce));
        Assert.Equal(expected, HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithByteContent(AppId, Key, "POST", Uri, bytes, Timestamp, Nonce));
        Assert.Equal(expected, await HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithStreamContentAsync(AppId, Key, "POST", Uri, stream, Timestamp, Nonce));
        Assert.Equal(0, stream.Position);
        // A stream that can neither seek nor report its length must still be read to the end and
        // give the same hash.
        Assert.Equal(expected, await HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithStreamContentAsync(AppId, Key, "POST", Uri, new ForwardOnlyStream(bytes), Timestamp, Nonce));

        // With no body the canonical string ends at the nonce, and every form, an empty
        // forward-only stream included, must produce that header.
        var noBody = $"hmac app-1:{Hmac($"app-1POST{EncodedUri}1700000000{Nonce}")}:{Nonce}:1700000000";
        Assert.Equal(noBody, HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithStringContent(AppId, Key, "POST", Uri, "", Timestamp, Nonce));
        Assert.Equal(noBody, HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithByteContent(AppId, Key, "POST", Uri, [], Timestamp, Nonce));
        Assert.Equal(noBody, await HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithStreamContentAsync(AppId, Key, "POST", Uri, new MemoryStream(), Timestamp, Nonce));
        Assert.Equal(noBody, await HmacAuthenticationHelper.GenerateAuthenticationHeaderStringWithStreamContentAsync(AppId, Key, "POST", Uri, new ForwardOnlyStream([]), Timestamp, Nonce));
    }

    /// <summary>
    /// Acts like a non-seekable network stream: reads work normally, but Length and Seek throw.
    /// </summary>
    private sealed class ForwardOnlyStream(byte[] bytes) : MemoryStream(bytes)
    {
        public override bool CanSeek => false;
        public override long Length => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    }

    /// <summary>
    /// Covers a body hash over buffered content, a body hash over forward-only content, and a
    /// handler told to leave the body out.
    /// </summary>
    [Theory]
    [InlineData(true, false)]
    [InlineData(true, true)]
    [InlineData(false, false)]
    public async Task HandlerSignsEveryRequestAndTheBodyArrivesIntact(bool includeBody, bool forwardOnlyBody)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var server = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        var url = server + "v1/Customer/7";
        probe.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add(server);
        listener.Start();

        using var client = new HttpClient(new HmacDelegatingHandler(AppId, Key, includeBody));
        // Not awaited yet, because the send completes only once the listener below answers.
        var sending = client.PostAsync(url, forwardOnlyBody
            ? new StreamContent(new ForwardOnlyStream(Encoding.UTF8.GetBytes(Body)))
            : new StringContent(Body));
        var receiving = listener.GetContextAsync();
        // If the send finishes first, it failed before reaching the listener. Awaiting it raises
        // that error instead of waiting on the listener forever.
        if (await Task.WhenAny(sending, receiving) == sending) await sending;
        var context = await receiving;
        // The body is read before the response is closed, to prove that hashing left it intact for
        // the server.
        var received = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
        var authorization = context.Request.Headers["Authorization"]!;
        context.Response.Close();
        await sending;

        Assert.Equal(Body, received);
        Assert.StartsWith("hmac ", authorization);
        var parts = authorization["hmac ".Length..].Split(':');
        // With includeBody false the signature carries an empty hash, even though the POST has a
        // body.
        var bodyHash = includeBody ? Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(Body))) : "";
        Assert.Equal(AppId, parts[0]);
        // The URL is lowercased and encoded, as in the canonical form; the port digits are
        // unchanged by either step.
        Assert.Equal(Hmac($"app-1POST{HttpUtility.UrlEncode(url.ToLowerInvariant())}{parts[3]}{parts[2]}{bodyHash}"), parts[1]);
    }
}
