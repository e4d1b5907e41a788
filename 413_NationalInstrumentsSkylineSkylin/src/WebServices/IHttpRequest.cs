using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Enumerates the different types of request data.
    /// </summary>
    public enum RequestDataType
    {
        /// <summary>
        /// No request data.
        /// </summary>
        None,

        /// <summary>
        /// Simple request data. Either a raw binary stream or a JSON stream.
        /// </summary>
        Simple,

        /// <summary>
        /// Multipart request data.
        /// </summary>
        Multipart
    }

    /// <summary>
    /// Interface for an incoming HTTP request.
    /// </summary>
    public interface IHttpRequest
    {
        /// <summary>
        /// Gets the <see cref="AuthResult"/> for the request.
        /// </summary>
        AuthResult AuthResult { get; }

        /// <summary>
        /// Gets the <see cref="Data"/> for the request.
        /// </summary>
        RequestData Data { get; }

        /// <summary>
        /// Gets the collection of <see cref="IHttpRequestPart"/> in the request.
        /// </summary>
        IReadOnlyList<IHttpRequestPart> RequestDataParts { get; }

        /// <summary>
        /// Gets the <see cref="RequestDataType"/> for the request.
        /// </summary>
        RequestDataType RequestDataType { get; }

        /// <summary>
        /// Buffers the request data as a binary.
        /// </summary>
        /// <returns>The buffered data.</returns>
        byte[] BufferBinaryRequestData();

        /// <summary>
        /// Buffers and deserializes the JSON request data.
        /// </summary>
        /// <typeparam name="TData">The type to deserialize the data to.</typeparam>
        /// <returns>The deserialized object of type T.</returns>
        TData BufferJsonRequestData<TData>();

        /// <summary>
        /// Buffers the request data as a UTF8 encoded string.
        /// </summary>
        /// <returns>The data as a string.</returns>
        string BufferUtf8RequestData();

        /// <summary>
        /// Sends an HTTP response.
        /// </summary>
        /// <param name="response">The response to send.</param>
        void SendResponse(HttpResponse response);

        /// <summary>
        /// Gets a <see cref="Stream"/> of the request data.
        /// </summary>
        /// <returns>A <see cref="Stream"/> containing the main data of the request.</returns>
        Stream StreamRequestData();

        /// <summary>
        /// Gets a <see cref="Stream"/> for the body of the response and sets the HTTP response status code to 200.
        /// </summary>
        /// <returns>A <see cref="Stream"/> for the body of the response.</returns>
        Stream StreamResponse();

        /// <summary>
        /// Gets a <see cref="Stream"/> for the body of the response and sets the HTTP response status code to <paramref name="statusCode"/>.
        /// </summary>
        /// <param name="statusCode">The HTTP status code to use.</param>
        /// <returns>A <see cref="Stream"/> for the body of the response.</returns>
        Stream StreamResponse(HttpStatusCode statusCode);

        /// <summary>
        /// Gets a <see cref="Stream"/> for the body of the response and sets the HTTP response status code to <paramref name="statusCode"/>.
        /// Additionally, this sets the content-type header of the HTTP response to <paramref name="contentType"/>
        /// </summary>
        /// <param name="statusCode">The HTTP status code to use.</param>
        /// <param name="contentType">Sets the content-type header of the HTTP response. If null, defaults to application/json.</param>
        /// <returns>A <see cref="Stream"/> for the body of the response.</returns>
        Stream StreamResponse(HttpStatusCode statusCode, string contentType);

        /// <summary>
        /// Gets a <see cref="Stream"/> for the body of the response, sets the HTTP response status code to <paramref name="statusCode"/>, and sets the content-type header of the HTTP response.
        /// </summary>
        /// <param name="statusCode">The HTTP status code to use.</param>
        /// <param name="contentType">Sets the content-type header of the response. If null, defaults to application/json.</param>
        /// <param name="headers">Sets headers for the response.</param>
        /// <returns>A <see cref="Stream"/> for the body of the response.</returns>
        Stream StreamResponse(HttpStatusCode statusCode, string contentType, IEnumerable<KeyValuePair<string, string>> headers);

        /// <summary>
        /// Resets the timeout event for this request using the default timeout given by Kestrel at server startup.
        /// </summary>
        void ResetRequestTimeout();

        /// <summary>
        /// Resets the timeout event for this request using <paramref name="timeout"/> as the new timeout.
        /// </summary>
        /// <param name="timeout">The length of the timeout.</param>
        void ResetRequestTimeout(TimeSpan timeout);
    }
}
