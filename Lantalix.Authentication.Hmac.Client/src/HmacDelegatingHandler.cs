using System.Net.Http.Headers;
using System.Threading.Tasks;
using System;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace Lantalix.Authentication.Hmac.Client;

/// <summary>
/// Composable C# HttpClient DelegatingHandler class with HMAC authentication
/// </summary>
public class HmacDelegatingHandler : DelegatingHandler
{
    private readonly string _apiKey;
    private readonly string _appId;
    private readonly bool _includeRequestBodyInSignature;

    /// <summary>
    /// Creates an instance of a HMAC authentication DelegatingHandler.
    /// </summary>
    /// <param name="appId">Application public ID</param>
    /// <param name="apiKey">API key, base64 encoded</param>
    /// <param name="includeRequestBodyInSignature">Flag to include the body of requests in the authentication process. Set to true if the API
    /// endpoints use body contents in the authentication step. Otherwise false</param>
    public HmacDelegatingHandler(string appId, string apiKey, bool includeRequestBodyInSignature = false)
    {
        _appId = appId;
        _apiKey = apiKey;
        _includeRequestBodyInSignature = includeRequestBodyInSignature;
        // A DelegatingHandler needs an inner handler to forward to. Setting it here lets an
        // instance be passed straight to HttpClient.
        InnerHandler = new HttpClientHandler();
    }

    protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
        CancellationToken cancellationToken)
    {
        AuthenticationHeaderValue authenticationHeader;
        
        if (_includeRequestBodyInSignature && request.Content != null)
        {
            // Buffering lets the body be read for the hash and still be sent in full, even when it
            // comes from a forward-only stream. The helper rewinds the buffered stream to 0
            // afterwards.
            await request.Content.LoadIntoBufferAsync(cancellationToken).ConfigureAwait(false);
            var contentStream = await request.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false);
            authenticationHeader = await HmacAuthenticationHelper.GenerateAuthenticationHeaderWithStreamContentAsync(
                _appId, _apiKey, request.Method.Method, request.RequestUri?.AbsoluteUri, contentStream).ConfigureAwait(false);
        }
        else
        {
            // Without the flag, or without content, the body is left out and the canonical string
            // ends with the nonce.
            authenticationHeader = HmacAuthenticationHelper.GenerateAuthenticationHeader(
                _appId, _apiKey, request.Method.Method, request.RequestUri?.AbsoluteUri);
        }

        // Replaces any Authorization header already on the request. Every send gets a fresh nonce
        // and timestamp.
        request.Headers.Authorization = authenticationHeader;

        return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
    }
}
