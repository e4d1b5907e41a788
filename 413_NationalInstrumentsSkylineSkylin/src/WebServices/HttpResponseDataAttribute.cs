using System;
using System.Net;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Attribute that specifies the return value of a web services method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
  public sealed class HttpResponseDataAttribute : Attribute
  {
    /// <summary>
    /// Gets the status code to return.
    /// </summary>
    public HttpStatusCode StatusCode { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponseDataAttribute"/> class.
    /// </summary>
    /// <param name="statusCode">
    /// The status code to return.
    /// </param>
    public HttpResponseDataAttribute(HttpStatusCode statusCode)
    {
      // Only stores the code; no range or body check is made here.
      StatusCode = statusCode;
    }
  }
}
