using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Lantalix.Authentication.Hmac.Client;

/// <summary>
/// Helper class to generate and validate HMAC offline signatures
/// </summary>
public static class HmacSignatureHelper
{
    /// <summary>
    /// Create HMAC offline signature for the request
    /// </summary>
    /// <param name="appId">Application ID</param>
    /// <param name="requestHttpMethod">Request HTTP method, e.g., GET, POST, PUT, DELETE, etc.</param>
    /// <param name="requestUri">Resource URI, e.g., https://api.example.com/v1/customer/123[?name=value]</param>
    /// <param name="requestTimeStamp">Number of seconds since 1 January 1970 00:00:00 UTC</param>
    /// <param name="nonce">GUID generated without '-' character</param>
    /// <param name="requestContentBase64String">Base64 encoded string of SHA256 hash of the request body</param>
    /// <returns>Concatenated string for signature creation, also needed at server side for signature validation</returns>
    public static string GenerateSignature(
        string appId,
        string requestHttpMethod,
        string requestUri,
        long requestTimeStamp,
        string nonce,
        string requestContentBase64String)
    {
        var sb = new StringBuilder();

        // Fields are joined with no separators, so the server must append the same values in this
        // exact order to match.
        sb.Append(appId);
        sb.Append(requestHttpMethod.ToUpperInvariant());
        // The URI is lowercased before URL-encoding, so URIs differing only in case give the same
        // string. A null URI contributes nothing, since UrlEncode returns null for null.
        sb.Append(HttpUtility.UrlEncode(requestUri?.ToLowerInvariant()) ?? string.Empty);
        sb.Append(requestTimeStamp);
        sb.Append(nonce);
        sb.Append(requestContentBase64String);

        return sb.ToString();
    }

    /// <summary>
    /// Sign the offline signature for the request using the apiKey with HmacSHA256
    /// </summary>
    /// <param name="apiKey">API key bytes</param>
    /// <param name="signature">Concatenated string of offline signature, returned from GenerateSignature() method</param>
    /// <returns>Base64 encoded HMAC offline signature string</returns>
    public static string Sign(byte[] apiKey, string signature)
    {
        var signatureBytes = Encoding.UTF8.GetBytes(signature);
        // Keys longer than the 64-byte HMAC block are hashed first. The 32-byte result always
        // encodes to 44 Base64 characters.
        using var hmac = new HMACSHA256(apiKey);
        var hash = hmac.ComputeHash(signatureBytes);
        return Convert.ToBase64String(hash);
    }
}
