using System;
using System.IO;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace Lantalix.Authentication.Hmac.Client;

/// <summary>
/// Helper class to generate HMAC authentication headers
/// </summary>
public static class HmacAuthenticationHelper
{
    /// <summary>
    /// Only ever subtracted from DateTime.UtcNow, so both sides of the subtraction are UTC.
    /// </summary>
    private static readonly DateTime EpochStart = DateTime.UnixEpoch;
        
    /// <summary>
    /// Generates an authorization header for HMAC authentication
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContentBase64String">Base64 encoded request content (can be empty for requests without body)</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>AuthenticationHeaderValue containing the HMAC authentication header</returns>
    public static AuthenticationHeaderValue GenerateAuthenticationHeader(
        string appId,
        string apiKey, 
        string httpMethod,
        string requestUri,
        string requestContentBase64String = "",
        long? timestamp = null,
        string? nonce = null)
    {
        // Seconds since the Unix epoch, e.g. 1700000000. The same value is signed and placed in
        // the header.
        var requestTimeStamp = timestamp ?? GetCurrentUnixTimestamp();
        var actualNonce = nonce ?? GenerateNonce();
        
        // The canonical string takes the parts in the order appId, method, URI, timestamp, nonce,
        // content, while the header lists appId, signature, nonce, timestamp, so a verifier has to
        // reorder them. The content part is the Base64 SHA-256 of the body, or empty.
        var signature = HmacSignatureHelper.GenerateSignature(
            appId,
            httpMethod,
            requestUri,
            requestTimeStamp,
            actualNonce,
            requestContentBase64String);
        
        // The key must be Base64, or Convert.FromBase64String throws FormatException. It is
        // decoded again on every call.
        var apiKeyBytes = Convert.FromBase64String(apiKey);
        
        var hashString = HmacSignatureHelper.Sign(apiKeyBytes, signature);
        
        // The receiver splits the fields on ':', so the app id and nonce must not contain ':'. A
        // Base64 signature never does.
        return new AuthenticationHeaderValue("hmac", $"{appId}:{hashString}:{actualNonce}:{requestTimeStamp}");
    }

    /// <summary>
    /// Generates an authorization header for HMAC authentication and returns it as a string
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContentBase64String">Base64 encoded request content (can be empty for requests without body)</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>String representation of the HMAC authorization header</returns>
    public static string GenerateAuthenticationHeaderString(
        string appId,
        string apiKey,
        string httpMethod,
        string requestUri,
        string requestContentBase64String = "",
        long? timestamp = null,
        string? nonce = null)
    {
        var authHeader = GenerateAuthenticationHeader(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            requestContentBase64String,
            timestamp,
            nonce);
            
        // Gives the same text as the Authorization header value as sent, e.g. "hmac
        // app-1:<signature>:<nonce>:1700000000".
        return $"{authHeader.Scheme} {authHeader.Parameter}";
    }
    
    /// <summary>
    /// Generates an authorization header with request content hash calculation
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContent">Raw request content</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>AuthenticationHeaderValue containing the HMAC authentication header</returns>
    public static AuthenticationHeaderValue GenerateAuthenticationHeaderWithStringContent(
        string appId,
        string apiKey, 
        string httpMethod,
        string requestUri,
        string requestContent,
        long? timestamp = null,
        string? nonce = null)
    {
        // Null or empty content gives an empty hash, not the hash of zero bytes, so a request
        // without a body and one with an empty body sign the same. A non-empty body adds 44 Base64
        // characters, from 32 hash bytes.
        var contentHash = !string.IsNullOrEmpty(requestContent) 
            ? CalculateContentHash(requestContent) 
            : string.Empty;
            
        return GenerateAuthenticationHeader(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            contentHash,
            timestamp,
            nonce);
    }

    /// <summary>
    /// Generates an authorization header for HMAC authentication with raw byte content
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContent">Raw byte content</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>AuthenticationHeaderValue containing the HMAC authentication header</returns>
    public static AuthenticationHeaderValue GenerateAuthenticationHeaderWithByteContent(
        string appId,
        string apiKey, 
        string httpMethod,
        string requestUri,
        byte[] requestContent,
        long? timestamp = null,
        string? nonce = null)
    {
        // A null or zero-length array signs like no body.
        var contentHash = requestContent is { Length: > 0 } 
            ? CalculateContentHash(requestContent) 
            : string.Empty;
            
        return GenerateAuthenticationHeader(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            contentHash,
            timestamp,
            nonce);
    }

    /// <summary>
    /// Generates an authorization header for HMAC authentication with stream content
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContent">Raw stream content</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>AuthenticationHeaderValue containing the HMAC authentication header</returns>
    public static async Task<AuthenticationHeaderValue> GenerateAuthenticationHeaderWithStreamContentAsync(
        string appId,
        string apiKey, 
        string httpMethod,
        string requestUri,
        Stream requestContent,
        long? timestamp = null,
        string? nonce = null)
    {
        // A non-seekable stream can neither report Length nor rewind, so it is first copied into a
        // MemoryStream from its current position. The caller's stream is read to its end and is
        // not restored.
        if (requestContent is { CanSeek: false })
        {
            var bufferedContent = new MemoryStream();
            await requestContent.CopyToAsync(bufferedContent).ConfigureAwait(false);
            requestContent = bufferedContent;
        }

        // A null stream makes this comparison false, so the hash is empty. Length counts the whole
        // stream, not just what remains after Position.
        var contentHash = requestContent?.Length > 0 
            ? await CalculateContentHashAsync(requestContent) 
            : string.Empty;
            
        return GenerateAuthenticationHeader(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            contentHash,
            timestamp,
            nonce);
    }
    
    /// <summary>
    /// Generates an authorization header string with request content
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContent">Raw request content string</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>String representation of the HMAC authorization header</returns>
    public static string GenerateAuthenticationHeaderStringWithStringContent(
        string appId,
        string apiKey,
        string httpMethod,
        string requestUri,
        string requestContent,
        long? timestamp = null,
        string? nonce = null)
    {
        var authHeader = GenerateAuthenticationHeaderWithStringContent(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            requestContent,
            timestamp,
            nonce);
            
        return $"{authHeader.Scheme} {authHeader.Parameter}";
    }
    
    /// <summary>
    /// Generates an authorization header string with byte content
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContent">Raw request content bytes</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>String representation of the HMAC authorization header</returns>
    public static string GenerateAuthenticationHeaderStringWithByteContent(
        string appId,
        string apiKey,
        string httpMethod,
        string requestUri,
        byte[] requestContent,
        long? timestamp = null,
        string? nonce = null)
    {
        var authHeader = GenerateAuthenticationHeaderWithByteContent(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            requestContent,
            timestamp,
            nonce);
            
        return $"{authHeader.Scheme} {authHeader.Parameter}";
    }
    
    /// <summary>
    /// Generates an authorization header string with stream content
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="apiKey">API Key (Base64 encoded)</param>
    /// <param name="httpMethod">HTTP method (GET, POST, etc.)</param>
    /// <param name="requestUri">Request URI</param>
    /// <param name="requestContent">Raw stream request content</param>
    /// <param name="timestamp">Optional timestamp, will generate current if not provided</param>
    /// <param name="nonce">Optional nonce, will generate GUID if not provided</param>
    /// <returns>String representation of the HMAC authorization header</returns>
    public static async Task<string> GenerateAuthenticationHeaderStringWithStreamContentAsync(
        string appId,
        string apiKey,
        string httpMethod,
        string requestUri,
        Stream requestContent,
        long? timestamp = null,
        string? nonce = null)
    {
        var authHeader = await GenerateAuthenticationHeaderWithStreamContentAsync(
            appId,
            apiKey,
            httpMethod,
            requestUri,
            requestContent,
            timestamp,
            nonce);
            
        return $"{authHeader.Scheme} {authHeader.Parameter}";
    }
    
    #region Helper methods

    /// <summary>
    /// Calculates SHA256 hash of content stream and returns as Base64 string
    /// </summary>
    private static async Task<string> CalculateContentHashAsync(Stream content)
    {
        await using var memoryStream = new MemoryStream();
            
        // Rewinding first makes the hash cover the whole stream whatever its Position was. The
        // second rewind leaves the stream at 0, not at its old Position, so the same stream can be
        // sent afterwards.
        content.Seek(0, SeekOrigin.Begin);
        await content.CopyToAsync(memoryStream).ConfigureAwait(false);
        content.Seek(0, SeekOrigin.Begin);
        // The copy leaves the buffer at its end, and without this seek HashDataAsync would hash
        // zero bytes.
        memoryStream.Seek(0, SeekOrigin.Begin);

        var hashBytes = await SHA256.HashDataAsync(memoryStream).ConfigureAwait(false);
        return Convert.ToBase64String(hashBytes);
    }
        
    /// <summary>
    /// Calculates SHA256 hash of string content and returns as Base64 string
    /// </summary>
    private static string CalculateContentHash(string content)
    {
        // Uses UTF-8 bytes, so the string form and the byte form give the same hash for the same
        // text.
        return CalculateContentHash(Encoding.UTF8.GetBytes(content));
    }

    /// <summary>
    /// Calculates SHA256 hash of byte content and returns as Base64 string
    /// </summary>
    private static string CalculateContentHash(byte[] content)
    {
        var hashBytes = SHA256.HashData(content);
        return Convert.ToBase64String(hashBytes);
    }
        
    /// <summary>
    /// Gets current Unix timestamp
    /// </summary>
    private static long GetCurrentUnixTimestamp()
    {
        // Convert.ToInt64 rounds the fractional seconds to the nearest whole number (to even on
        // .5). The timestamp can therefore be up to half a second ahead of the clock, unlike
        // ToUnixTimeSeconds, which truncates.
        return Convert.ToInt64((DateTime.UtcNow - EpochStart).TotalSeconds);
    }

    /// <summary>
    /// Generates a new random nonce
    /// </summary>
    private static string GenerateNonce()
    {
        // "N" gives 32 lowercase hex digits with no hyphens, so the nonce never contains ':'.
        return Guid.NewGuid().ToString("N");
    }
    #endregion
}
