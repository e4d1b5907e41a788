using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineUtilities.Http;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Properties relating to a result of an API.
  /// </summary>
  public class HttpResponse
  {
    private const string JsonContentType = "application/json";

    /// <summary>
    /// An empty response, useful for cases where the HTTP method needs to return an empty 204 No Content result.
    /// </summary>
    public static readonly HttpResponse NoContent = new HttpResponse(HttpStatusCode.NoContent);

    /// <summary>
    /// A response with the status alone.
    /// </summary>
    public HttpResponse(HttpStatusCode statusCode) : this(statusCode, (IEnumerable<KeyValuePair<string, string>>)null)
    {
    }

    /// <summary>
    /// An error response with the status the error's code gives, else 500.
    /// </summary>
    public HttpResponse(Error error) : this(error.Code?.HttpStatusCode ?? HttpStatusCode.InternalServerError, error)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status of the HTTP transaction.
    /// </param>
    /// <param name="headers">
    /// Headers of the HTTP response.
    /// </param>
    public HttpResponse(HttpStatusCode statusCode, IEnumerable<KeyValuePair<string, string>> headers)
    {
      // This overload has no body, so 204 and 205 are allowed here.
      AssertValidStatusCode(statusCode);

      StatusCode = statusCode;
      Headers = headers;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status of the HTTP transaction.
    /// </param>
    /// <param name="contentType">
    /// Content type of the response. May be null if the HTTP method does not
    /// return any data.
    /// </param>
    /// <param name="headers">
    /// Headers of the HTTP response.
    /// </param>
    /// <param name="data">
    /// Data to be returned. May be null if the HTTP method does not return
    /// any data.
    /// </param>
    public HttpResponse(HttpStatusCode statusCode, string contentType, IEnumerable<KeyValuePair<string, string>> headers, byte[] data)
    {
      AssertValidStatusCode(statusCode);

      // A null or empty body is allowed with any valid status, so NoContent responses pass; only a
      // non-empty body triggers the body check.
      if (data != null && data.Length > 0)
      {
        AssertStatusAllowsResponseBody(statusCode);
      }

      StatusCode = statusCode;
      ContentType = contentType;
      Headers = headers;
      Data = data;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status of the HTTP transaction.
    /// </param>
    /// <param name="contentType">
    /// Content type of the response. May be null if the HTTP method does not
    /// return any data.
    /// </param>
    /// <param name="headers">
    /// Headers of the HTTP response.
    /// </param>
    /// <param name="data">
    /// Data to be returned. May be null if the HTTP method does not return
    /// any data.
    /// </param>
    public HttpResponse(HttpStatusCode statusCode, string contentType, IEnumerable<KeyValuePair<string, string>> headers, string data)
    {
      // Unlike the byte overload, a string body must be non-null and always requires a status that
      // allows a body, even when the string is empty.
      if (data == null)
      {
        throw new ArgumentNullException(nameof(data));
      }

      AssertValidStatusCode(statusCode);
      AssertStatusAllowsResponseBody(statusCode);

      StatusCode = statusCode;
      ContentType = contentType;
      Headers = headers;
      // The string is sent as UTF-8 bytes, so "é" becomes two bytes of data.
      Data = Encoding.UTF8.GetBytes(data);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status of the HTTP transaction.
    /// </param>
    /// <param name="error">
    /// Properties of the error codes and messages associated with the status code.
    /// </param>
    public HttpResponse(HttpStatusCode statusCode, Error error) : this(statusCode, null, new ErrorResponse(error))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status of the HTTP transaction.
    /// </param>
    /// <param name="headers">
    /// Headers of the HTTP response.
    /// </param>
    /// <param name="error">
    /// Properties of the error codes and messages associated with the status code.
    /// </param>
    public HttpResponse(HttpStatusCode statusCode, IEnumerable<KeyValuePair<string, string>> headers, Error error) : this(statusCode, headers, new ErrorResponse(error))
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status of the HTTP transaction.
    /// </param>
    /// <param name="headers">
    /// Headers of the HTTP response.
    /// </param>
    /// <param name="jsonObject">
    /// Object to be serialized to JSON.
    /// </param>
    private HttpResponse(HttpStatusCode statusCode, IEnumerable<KeyValuePair<string, string>> headers, object jsonObject) : this(statusCode, JsonContentType, headers, Encoding.UTF8.GetBytes(HttpUtility.SerializeObject(jsonObject)))
    {
    }

    /// <summary>
    /// Gets the status of the HTTP transaction.
    /// </summary>
    public HttpStatusCode StatusCode { get; }

    /// <summary>
    /// Gets the content type of the data.
    /// </summary>
    public string ContentType { get; }

    /// <summary>
    /// Gets the headers of the HTTP response.
    /// </summary>
    public IEnumerable<KeyValuePair<string, string>> Headers { get; }

    /// <summary>
    /// Gets the data returned from the HTTP method invocation.
    /// </summary>
    [SuppressMessage("Performance", "CA1819:Properties should not return arrays", Justification = "Byte arrays in data transfer objects are appropriate.")]
    public byte[] Data { get; }

    /// <summary>
    /// Gets or sets a dictionary of binary (bytearray) output values.
    /// </summary>
    internal Dictionary<string, byte[]> BinaryOutputs  { get; set; }

    /// <summary>
    /// Gets or sets a dictionary of string output values.
    /// </summary>
    internal Dictionary<string, string> Outputs { get; set; }

    /// <summary>
    /// Shortcut for a 200 OK JSON response without extra headers.
    /// </summary>
    public static HttpResponse Json(object data)
    {
      return Json(HttpStatusCode.OK, null, data);
    }

    public static HttpResponse Json(HttpStatusCode statusCode, object data)
    {
      return Json(statusCode, null, data);
    }

    /// <summary>
    /// Null data is rejected because the body is always serialized JSON with the application/json
    /// content type.
    /// </summary>
    public static HttpResponse Json(HttpStatusCode statusCode, IEnumerable<KeyValuePair<string, string>> headers, object data)
    {
      if (data == null)
      {
        throw new ArgumentNullException(nameof(data));
      }
      return new HttpResponse(statusCode, headers, data);
    }

    internal static void AssertStatusAllowsResponseBody(HttpStatusCode statusCode)
    {
      // 204 No Content and 205 Reset Content must not carry a body.
      if (statusCode == HttpStatusCode.NoContent || statusCode == HttpStatusCode.ResetContent)
      {
        throw new ArgumentException("Status code does not allow a response body", nameof(statusCode));
      }
    }

    private static void AssertValidStatusCode(HttpStatusCode statusCode)
    {
      int code = (int)statusCode;

      // Accepts 200 through 599; 1xx informational codes and out-of-range values such as 600 are
      // rejected.
      if (code < 200 || code >= 600)
      {
        throw new ArgumentException("Status code must be in the 2xx-5xx range", nameof(statusCode));
      }
    }
  }
}
