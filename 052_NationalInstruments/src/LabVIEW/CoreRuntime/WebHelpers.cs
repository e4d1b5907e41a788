namespace NationalInstruments.LabVIEW.CoreRuntime
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Threading;
  using System.Windows;
  using System.Windows.Resources;
  using System.Xml.Linq;
  using NationalInstruments.Internal;
  using NationalInstruments.SourceModel.Design;

  /// <summary>
  /// Exposes C# methods for using to construct the LabVIEW XML Library
  /// </summary>
  [Library(@"VI\.Lib")]
  public static class WebHelpers
  {
    /// <summary>
    /// Parse and convert a response as specified in a web service description file
    /// </summary>
    /// <param name="response">The response to be parsed</param>
    /// <param name="description">The web service description .ws file to be used as the schema and definition</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="values">An array of parsed value</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#", Justification = "VI's are static methods")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#", Justification = "VI's are static methods")]
    [VirtualInstrument(@"Parse\ Web\ Services")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    public static void ParseWebService(
    [In][Parameter(@"response")] string response,
    [In][Parameter(@"description")] string description,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [Parameter(@"values")] out object[] values,
    [Parameter(@"error out")] out Error errorOut)
    {
      // Outputs are set before any check so every return path leaves them assigned; values stays
      // null on every error path.
      errorOut = new Error();
      values = null;

      // An incoming error is passed through unchanged and the response is not parsed, so an
      // earlier failure in a chain of calls is reported rather than masked.
      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        // Null inputs are reported through errorOut with code 1 rather than thrown, keeping the
        // error-cluster contract of the other library entries.
        if (response == null || description == null)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = "Invalid or null inputs passed to the function.";
          return;
        }

        try
        {
          // Any exception from parsing is turned into error code 1 with the exception message as
          // the source; whatever values held when the exception was thrown is what the caller
          // receives.
          WebServiceParser.Parse(response, description, out values);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Combine a URL reference from a service and a URL supplied by the user
    /// </summary>
    /// <param name="referenceUrl">The reference URL from services</param>
    /// <param name="userUrl">The URL supplied by the user</param>
    /// <param name="useXapDomain">Unused in Silverlight</param>
    /// <param name="url">The resulting URL</param>
    [VirtualInstrument(@"Get\ Url")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    public static void GetWebServiceUrl(
    [Parameter(@"reference URL")] string referenceUrl,
    [Parameter(@"user URL")] string userUrl,
    [Optional][Parameter(@"unused")] bool useXapDomain,
    [Parameter(@"result URL")] out string url)
    {
      // A non-empty user URL always takes precedence; the reference URL is used only when the user
      // URL is null or empty.
      if (!string.IsNullOrEmpty(userUrl))
      {
        url = userUrl;
      }
      else
      {
        url = referenceUrl;
      }

      if (!url.EndsWith(@"/", StringComparison.Ordinal))
      {
        url += @"/";
      }
    }

    /// <summary>
    /// Convert a byte array into a string using the encoding sepcified in the HTTP ContentType parameter
    /// </summary>
    /// <param name="bytes">Byte array to convert into a string</param>
    /// <param name="contentType">HTTP header that contains the encoding for the byte array</param>
    /// <param name="str">The converted string</param>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "str")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "2#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    [VirtualInstrument(@"Bytes\ To\ String")]
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bytes", Justification = "Can't call it anything else, that's what it is")]
    public static void GetStringResponseFromBytes(
    [In][Parameter(@"bytes")] byte[] bytes,
    [In][Parameter(@"content type")] string contentType,
    [Parameter(@"string")] out string str)
    {
      // The content type is passed so the bytes can be decoded with the encoding it names.
      str = HttpLibrary.GetResponseAsString(contentType, bytes);
    }

    /// <summary>
    /// Perform a full escape of a URL, including unsafe symbols.
    /// </summary>
    /// <param name="url">Url to be escaped</param>
    /// <param name="encodedUrl">Escaped Url</param>
    [VirtualInstrument(@"Encode\ Http\ String")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    public static void EncodeHttpString(
    [Parameter(@"URL")] string url,
    [Parameter(@"encoded URL")] out string encodedUrl)
    {
      // A null URL is escaped as the empty string. Every reserved character is percent-encoded,
      // including '/', so "a b/c" becomes "a%20b%2Fc"; the result is meant for a single URL
      // component, not a whole address.
      encodedUrl = Uri.EscapeDataString(url ?? string.Empty);
    }

    /// <summary>
    /// Perform a full escape of a URL, including unsafe symbols.
    /// </summary>
    /// <param name="url">Url to be escaped</param>
    /// <param name="escapedUrl">Escaped Url</param>
    [VirtualInstrument(@"Escape\ URL\ String")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    public static void EscapeUrlString(
    [Parameter(@"URL")] string url,
    [Parameter(@"escaped URL")] out string escapedUrl)
    {
      // Shares the same escaping as EncodeHttpString so both library entries always produce
      // identical output.
      EncodeHttpString(url, out escapedUrl);
    }

    /// <summary>
    /// Perform a full escape of a URL, including unsafe symbols.
    /// </summary>
    /// <param name="url">Url to be escaped</param>
    /// <param name="escapedUrl">Escaped Url</param>
    [Obsolete(@"Use ""Escape URL String"" instead.")]
    [VirtualInstrument(@"Escape\ Http\ Url\ String")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    public static void EscapeHttpUrlString(
    [Parameter(@"URL")] string url,
    [Parameter(@"escaped URL")] out string escapedUrl)
    {
      // Kept only as an alias for older callers; it escapes exactly like EscapeUrlString.
      EncodeHttpString(url, out escapedUrl);
    }

    /// <summary>
    /// Escape an XML string
    /// </summary>
    /// <param name="str">XML string to escape</param>
    /// <param name="escapedString">The escaped XML string</param>
    [VirtualInstrument(@"Escape\ XML\ String")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "1#")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "str")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    public static void EscapeXMLString(
    [Parameter(@"string")] string str,
    [Parameter(@"escaped string")] out string escapedString)
    {
      // A null input yields an empty string, not null.
      escapedString = string.Empty;
      if (str != null)
      {
        // The ampersand must be replaced first; done later it would re-escape the entities
        // produced by the other replacements, turning "<" into "&amp;lt;". Worked example: "<a &
        // 'b'>" becomes "&lt;a &amp; &apos;b&apos;&gt;".
        escapedString = str.Replace("&", "&amp;")
                    .Replace("<", "&lt;")
                    .Replace(">", "&gt;")
                    .Replace("\"", "&quot;")
                    .Replace("'", "&apos;");
      }
    }

    /// <summary>
    /// Find all nodes in an XML tree that match an Xpath expression
    /// </summary>
    /// <param name="currentNodeIn">The XML node in which matching is to be done</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="matchExpression">The XPath expression</param>
    /// <param name="currentNodeOut">The pass-through of the XML node in which matching is done</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="resultNodes">Nodes that matched the given XPath</param>
    /// <param name="values">Values of the XML nodes that matched</param>
    [VirtualInstrument(@"Find\ All\ XML\ Nodes")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML")]
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Necessary")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    public static void FindAllXMLNodes(
    [In][Parameter(@"current node in")] XObject currentNodeIn,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Parameter(@"match expression")] string matchExpression,
    [Parameter(@"current node out")] out XObject currentNodeOut,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"result nodes")] out XObject[] resultNodes,
    [Parameter(@"values")] out string[] values)
    {
      // The input node is always passed through, even on error, so the caller can keep chaining on
      // it.
      currentNodeOut = currentNodeIn;
      // Empty arrays rather than null are returned when nothing matches, when an error is passed
      // in, or when the query fails.
      resultNodes = new XObject[0];
      values = new string[0];
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
        return;
      }

      // Only XNode inputs are searched; any other XObject, such as an XAttribute, or a null input,
      // leaves the empty results and no error.
      if (currentNodeIn is XNode)
      {
        try
        {
          IEnumerable<XObject> xmlXobj = (currentNodeIn as XNode).XPathEvaluate2(matchExpression);
          List<string> xmlValues = new List<string>();

          // Count() enumerates the query result before ToArray() enumerates it again.
          if (xmlXobj != null && xmlXobj.Count() > 0)
          {
            resultNodes = xmlXobj.ToArray();
            foreach (XObject xobj in resultNodes)
            {
              // values is built in the same order as resultNodes, so values[i] is the content of
              // resultNodes[i].
              xmlValues.Add(xobj.GetContentString());
            }

            values = xmlValues.ToArray();
          }
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
          // On a failed query resultNodes and values keep the empty arrays assigned at entry.
          return;
        }
      }
    }

    /// <summary>
    /// Find first node in an XML tree that matches an Xpath expression
    /// </summary>
    /// <param name="currentNodeIn">The XML node in which matching is to be done</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="matchExpression">The XPath expression</param>
    /// <param name="currentNodeOut">The pass-through of the XML node in which matching is done</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="resultNode">The first node that matched the given XPath</param>
    /// <param name="value">The value of the XML node that matched</param>
    [VirtualInstrument(@"Find\ First\ XML\ Node")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML")]
    [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "Necessary")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    public static void FindFirstXMLNode(
    [In][Parameter(@"current node in")] XObject currentNodeIn,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Parameter(@"match expression")] string matchExpression,
    [Parameter(@"current node out")] out XObject currentNodeOut,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"result node")] out XObject resultNode,
    [Parameter(@"value")] out string value)
    {
      currentNodeOut = currentNodeIn;
      // resultNode stays null and value empty when nothing matches or the input is not an XNode.
      resultNode = null;
      value = string.Empty;
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
        return;
      }

      if (currentNodeIn is XNode)
      {
        try
        {
          IEnumerable<XObject> xmlXobj = (currentNodeIn as XNode).XPathEvaluate2(matchExpression);
          if (xmlXobj != null && xmlXobj.Count() > 0)
          {
            // Only the first match in document order of the query result is returned; later
            // matches are ignored.
            resultNode = xmlXobj.First();
            value = resultNode.GetContentString();
          }
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
          return;
        }
      }
    }

    /// <summary>
    /// Parses an XML string and returns the root node
    /// </summary>
    /// <param name="xmlStr">XML string to parse</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="rootNode">The root node of the parsed XML string object</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    [VirtualInstrument(@"Read\ XML\ String")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Str")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    public static void ReadXMLString(
    [In][Parameter(@"XML string")] string xmlStr,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [Parameter(@"root node")] out XObject rootNode,
    [Parameter(@"error out")] out Error errorOut)
    {
      // rootNode stays null when an error is passed in or the string fails to parse, so callers
      // must check errorOut before using it.
      rootNode = null;
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // A null or malformed XML string throws here and is reported as error code 1 with the
          // parser's message.
          XDocument docObj = XDocument.Parse(xmlStr);
          rootNode = docObj.Root;
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP GET Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to get</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ GET\ String")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    public static void HttpGetString(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [Parameter(@"response body")] out string responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      // Defaults are assigned first so the outputs hold zero and empty values whenever the request
      // is skipped because of errorIn or fails with an exception.
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = string.Empty;
      errorOut = new Error();

      // An incoming error is forwarded as is and no request is sent.
      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // Any exception from the request, such as a network failure, becomes error code 1 with
          // the exception message as the source.
          HttpLibrary.GetString(uri, requestHeaders, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP GET Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to get</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ GET\ Bytes")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    public static void HttpGetBytes(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [Parameter(@"response body")] out byte[] responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      // An empty byte array, not null, is the body returned when no request is made or it fails.
      responseBody = new byte[0];
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // Same error handling as HttpGetString, but the body is returned as raw bytes.
          HttpLibrary.GetBytes(uri, requestHeaders, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP POST Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to get</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="requestBody">HTTP request body</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ POST\ String")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "8#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    public static void HttpPostString(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [Parameter(@"request body")] string requestBody,
    [Parameter(@"response body")] out string responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = string.Empty;
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // The request body is sent as given; errors follow the same code 1 convention as the GET
          // wrappers.
          HttpLibrary.PostString(uri, requestHeaders, requestBody, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP POST Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to post</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="requestBody">HTTP request body</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ POST\ Bytes")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "8#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    public static void HttpPostBytes(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [In][Parameter(@"request body")] byte[] requestBody,
    [Parameter(@"response body")] out byte[] responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = new byte[0];
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // Same error handling as HttpPostString, with raw bytes for both request and response
          // bodies.
          HttpLibrary.PostBytes(uri, requestHeaders, requestBody, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP PUT Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to put</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="requestBody">HTTP request body</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ PUT\ String")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "8#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    public static void HttpPutString(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [Parameter(@"request body")] string requestBody,
    [Parameter(@"response body")] out string responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = string.Empty;
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // Same error handling as the other wrappers: code 1 with the exception message.
          HttpLibrary.PutString(uri, requestHeaders, requestBody, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP PUT Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to put</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="requestBody">HTTP request body</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ PUT\ Bytes")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "8#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    public static void HttpPutBytes(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [In][Parameter(@"request body")] byte[] requestBody,
    [Parameter(@"response body")] out byte[] responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = new byte[0];
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // Same error handling as HttpPutString, with raw bytes for both bodies.
          HttpLibrary.PutBytes(uri, requestHeaders, requestBody, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP DELETE Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to delete</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ DELETE\ String")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    public static void HttpDeleteString(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [Parameter(@"response body")] out string responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = string.Empty;
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // DELETE sends no request body; errors follow the code 1 convention.
          HttpLibrary.DeleteString(uri, requestHeaders, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Perform an HTTP DELETE Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to delete</param>
    /// <param name="errorIn">An error from the previous call as an input</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseHeaders">HTTP response headers</param>
    [VirtualInstrument(@"HTTP\ DELETE\ Bytes")]
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all exceptions here")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "7#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "6#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    public static void HttpDeleteBytes(
    [Parameter(@"URI")] string uri,
    [In][Optional][Parameter(@"error in (no error)")] Error errorIn,
    [In][Optional][Parameter(@"request headers")] string[] requestHeaders,
    [Parameter(@"response body")] out byte[] responseBody,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"status code")] out int statusCode,
    [Parameter(@"content type")] out string contentType,
    [Parameter(@"response headers")] out string[] responseHeaders)
    {
      statusCode = 0;
      contentType = string.Empty;
      responseHeaders = new string[0];
      responseBody = new byte[0];
      errorOut = new Error();

      if (errorIn != null && errorIn.Status)
      {
        errorOut = errorIn;
      }
      else
      {
        try
        {
          // Same error handling as HttpDeleteString, with the body returned as raw bytes.
          HttpLibrary.DeleteBytes(uri, requestHeaders, out statusCode, out contentType, out responseHeaders, out responseBody);
        }
        catch (Exception ex)
        {
          errorOut.Status = true;
          errorOut.Code = 1;
          errorOut.Source = ex.Message;
        }
      }
    }

    /// <summary>
    /// Returns a URL to the currently executing Silverlight application
    /// </summary>
    /// <param name="url">The URL to the currently executing Silverlight application</param>
    /// <param name="errorOut">An error as an output to be passed to the next call</param>
    /// <param name="hostUrl">The URL to the host of the currently executing Silverlight application</param>
    /// <param name="queryString">The query string passed to the Silverlight applicaiton</param>
    [VirtualInstrument(@"Application\ URL")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "URL")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    public static void GetApplicationURL(
    [Parameter(@"URL")] out string url,
    [Parameter(@"error out")] out Error errorOut,
    [Parameter(@"host URL")] out string hostUrl,
    [Parameter(@"query string")] out string queryString)
    {
      errorOut = new Error();

      using (ManualResetEvent syncEvent = new ManualResetEvent(false))
      {
        // Index 0 holds the full URL, 1 the host URL and 2 the query string. All start empty so a
        // failed or partial lookup still yields non-null outputs.
        string[] results = new string[] { string.Empty, string.Empty, string.Empty };

        // The page address is read on the dispatcher thread and handed back through the shared
        // results array and the errorOut instance, which the lambda mutates in place. The caller's
        // thread blocks on syncEvent until the lambda has filled them in.
        Application.Current.Dispatcher.BeginInvoke(
        new Action<string[], ManualResetEvent, Error>((r, waitHandle, err) =>
        {
          // Only an application hosted in the browser has a URL; otherwise the three URLs stay
          // empty with errorOut set.
          if (System.Windows.Interop.BrowserInteropHelper.IsBrowserHosted)
          {
            Uri uri = System.Windows.Interop.BrowserInteropHelper.Source;
            r[0] = uri.AbsoluteUri;
            r[1] = new UriBuilder(uri.Scheme, uri.Host, uri.Port).ToString();
            if (!string.IsNullOrEmpty(uri.Query) && uri.Query.Length > 1)
            {
              // Substring(1) drops the leading '?', so a query of "?a=1&b=2" is returned as
              // "a=1&b=2". A query of just "?" has length 1 and is skipped, leaving the empty
              // string from the initial results array.
              r[2] = uri.Query.Substring(1);
            }
          }
          else
          {
            err.Status = true;
            err.Code = 1;
            err.Source = @"Only available in deployed applications.";
          }
          // Set must run on both branches, otherwise WaitOne below would never return.
          waitHandle.Set();
        }), new object[] { results, syncEvent, errorOut });

        syncEvent.WaitOne();
        // Read only after WaitOne, so the dispatcher lambda has finished writing every slot.
        url = results[0];
        hostUrl = results[1];
        queryString = results[2];
      }
    }

    /// <summary>
    /// Perform an HTTP GET Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to get</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseBody">HTTP response body</param>
    [VirtualInstrument(@"HTTP\ GET\ String\ \(Browser\)")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    [Obsolete(@"Use ""HTTP GET String"" instead.")]
    public static void HttpGetStringBrowser(string uri, out int statusCode, out string contentType, out string responseBody)
    {
      // This entry has no error in or error out, so any exception from HttpLibrary propagates to
      // the caller instead of being converted.
      HttpLibrary.GetStringBrowser(uri, out statusCode, out contentType, out responseBody);
    }

    /// <summary>
    /// Perform an HTTP GET Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to get</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseBody">HTTP response body</param>
    [VirtualInstrument(@"HTTP\ GET\ Bytes\ \(Browser\)")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
    [Obsolete(@"Use ""HTTP GET Bytes"" instead.")]
    public static void HttpGetBytesBrowser(string uri, out int statusCode, out string contentType, out byte[] responseBody)
    {
      // Like the other browser entries, exceptions are not caught here.
      HttpLibrary.GetBytesBrowser(uri, out statusCode, out contentType, out responseBody);
    }

    /// <summary>
    /// Perform an HTTP POST Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to post</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="requestBody">HTTP request body</param>
    [VirtualInstrument(@"HTTP\ POST\ String\ \(Browser\)")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [Obsolete(@"Use ""HTTP POST String"" instead.")]
    public static void HttpPostStringBrowser(string uri, [Optional] string[] requestHeaders, string requestBody, out int statusCode, out string contentType, out string responseBody)
    {
      // No error cluster; exceptions from the request reach the caller unchanged.
      HttpLibrary.PostStringBrowser(uri, requestHeaders, requestBody, out statusCode, out contentType, out responseBody);
    }

    /// <summary>
    /// Perform an HTTP POST Web Request with the given URI and headers and return the response
    /// </summary>
    /// <param name="uri">URI pointing to the resource to post</param>
    /// <param name="statusCode">The status code of the HTTP response returned from the server</param>
    /// <param name="contentType">The Content-Type of the HTTP response returned from the server</param>
    /// <param name="responseBody">HTTP response body</param>
    /// <param name="requestHeaders">Optional headers to include in the request</param>
    /// <param name="requestBody">HTTP request body</param>
    [VirtualInstrument(@"HTTP\ POST\ Bytes\ \(Browser\)")]
    [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", MessageId = "0#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "5#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "4#")]
    [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#")]
    [Obsolete(@"Use ""HTTP POST Bytes"" instead.")]
    public static void HttpPostBytesBrowser(string uri, [Optional] string[] requestHeaders, byte[] requestBody, out int statusCode, out string contentType, out byte[] responseBody)
    {
      // No error cluster; exceptions from the request reach the caller unchanged.
      HttpLibrary.PostBytesBrowser(uri, requestHeaders, requestBody, out statusCode, out contentType, out responseBody);
    }
  }
}
