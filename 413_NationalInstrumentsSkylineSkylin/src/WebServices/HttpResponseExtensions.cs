using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Converter methods between client <see cref="HttpResponse"/> objects and server <see cref="ResponseData"/> objects.
  /// </summary>
  internal static class HttpResponseExtensions
  {
    private const string ContentLengthHeader = "Content-Length";

    /// <summary>
    /// Converts the specified <see cref="HttpResponse"/> to <see cref="ResponseData"/>.
    /// </summary>
    /// <param name="result">
    /// Result to be converted.
    /// </param>
    /// <param name="streamData">
    /// Indicates when the response data will be streamed rather than a response data fragment.
    /// </param>
    public static ResponseData ToResponseData(this HttpResponse result, bool streamData = false)
    {
      // A null response maps to null rather than throwing.
      if (result == null)
      {
        return null;
      }

      var responseData = new ResponseData
      {
        StatusCode = (int)result.StatusCode,
        ContentType = result.ContentType,
        Outputs = result.Outputs
      };
      // A streamed response always counts as having a body even though Data is empty.
      responseData.HasResponseBody = streamData || (result.Data != null && result.Data.Length > 0);
      responseData.HasBinaryOutputs = (result.BinaryOutputs != null && result.BinaryOutputs.Count > 0);

      // Content-Length is added only for buffered bodies, because a streamed body's length is not
      // known yet.
      var generateContentLength = responseData.HasResponseBody && !streamData;
      if (result.Headers != null)
      {
        responseData.Headers = new List<KeyValuePair>();
        foreach (var header in result.Headers)
        {
          responseData.Headers.Add(new KeyValuePair { Name = header.Key, Value = header.Value });
          // A caller-supplied Content-Length, matched case-insensitively, suppresses the generated
          // one so the header is not duplicated.
          generateContentLength &= !string.Equals(header.Key, ContentLengthHeader, StringComparison.OrdinalIgnoreCase);
        }
      }

      if (generateContentLength)
      {
        if (responseData.Headers == null)
        {
          responseData.Headers = new List<KeyValuePair>(capacity: 1);
        }
        // The header value is the byte count, for example "12" for a 12-byte body, formatted with
        // the invariant culture.
        responseData.Headers.Add(new KeyValuePair { Name = ContentLengthHeader, Value = result.Data.Length.ToString(CultureInfo.InvariantCulture) });
      }

      return responseData;
    }
  }
}
