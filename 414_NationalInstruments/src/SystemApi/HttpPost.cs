using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using HttpUtility = System.Net.WebUtility;
using System.Collections.Generic;
using System;
using System.Reflection;

namespace NationalInstruments.SystemApi
{
	//*******************************
	//* HttpPost Class
	//******************************* 
	// This class encapsulates the programatic HTTP POST used internally to call the NorvoLin.dll entry
	// points over XML.  The application specific methods for the SystemApiFramework object are called
	// and asynchronously access the Web Service object.
	//*******************************/
	internal class HttpPost
	{
		/// <summary>
		/// Carries one request's callback, caller state and timeout signal across the asynchronous
		/// stream and response callbacks.
		/// </summary>
		protected class State
		{
			public ParseResponseCallback ParseResponse { get; set; }
			public object SysState { get; set; }
			public IRequest Request { get; set; }
			public ManualResetEvent CompleteEvent { get; set; }
		}

		public delegate void ParseResponseCallback(XElement[] resultElements, mxSysErrorCode result, object state);

		//=====================================
		// Class Variables
		//======================================
		private string _postData;
		/// <summary>
		/// Ordered list of child element names the reply must match position by position; the
		/// constructor always appends DebugInformation last.
		/// </summary>
		private string[] _expectedResultElements;
		private int _millisecondTimeout;
		private IRequest _request;

		//=====================================
		// Class Methods
		//======================================
		private HttpPost(IRequest request, string function, SysUri uri, int millisecondTimeout, params string[] expectedResultElements)
		{
			// Post fields are appended in call order, so Function, Version, Plugins, optional
			// Items and response_encoding always lead the body.
			_request = request;
			_millisecondTimeout = millisecondTimeout;

			// Add DebugInfo to the end of the result elements array.
			_expectedResultElements = new string[expectedResultElements.Length + 1];
			expectedResultElements.CopyTo(_expectedResultElements, 0);
			_expectedResultElements[expectedResultElements.Length] = "DebugInformation";

			AddPostInput("Function", function);
			AddPostInput("Version", mxSysFramework.SchemaVersion);
			AddPostInput("Plugins", uri.Plugins);
			if (uri.Items != null)
			{
				AddPostInput("Items", uri.Items);
			}
			AddPostInput("response_encoding", "UTF-8");
		}

		#region Factory Functions
		public static HttpPost CreateOpenPost(mxSysFramework framework, SysUri uri, string function, params string[] expectedResultElements)
		{
			return new HttpPost(framework.RequestFactory.CreateOpenRequest(uri.Host), function, uri, framework.DefaultTimeout, expectedResultElements);
		}

		public static HttpPost CreateAuthenticatedPost(mxSysFramework framework, SysUri uri, string function, bool shouldEncrypt,
			int millisecondTimeout, params string[] expectedResultElements)
		{
			return new HttpPost(shouldEncrypt ?
				framework.RequestFactory.CreateEncryptedRequest(uri.Host) :
				framework.RequestFactory.CreateAuthenticatedRequest(uri.Host),
				function, uri, millisecondTimeout, expectedResultElements);
		}

		public static HttpPost CreateAuthenticatedPost(mxSysFramework framework, SysUri uri, string function, bool shouldEncrypt,
			params string[] expectedResultElements)
		{
			return CreateAuthenticatedPost(framework, uri, function, shouldEncrypt, framework.DefaultTimeout, expectedResultElements);
		}

		public static HttpPost CreateFirmwarePost(mxSysFramework framework, SysUri uri, string function,
			params string[] expectedResultElements)
		{
			return CreateFirmwarePost(framework, uri, function, framework.DefaultTimeout, expectedResultElements);
		}

		public static HttpPost CreateFirmwarePost(mxSysFramework framework, SysUri uri, string function,
			int millisecondTimeout, params string[] expectedResultElements)
		{
			IRequestFactory2 firmwareFactory = framework.RequestFactory as IRequestFactory2;
			if (firmwareFactory == null)
			{
				throw new NotSupportedException("The target System API web service does not support firmware upgrades.");
			}
			return new HttpPost(firmwareFactory.CreateFirmwareRequest(uri.Host), function, uri,
				millisecondTimeout, expectedResultElements);
		}

		#endregion	// Factory Functions

		#region Prepare Input Data
		//=====================================
		// AddPostInput Methods
		//======================================
		// Takes the Key/Value and builds a name value pair expression in an HTML POST string
		public void AddPostInput(string name, string value)
		{
			// HttpUtility.UrlEncode()
			string encodedValue = HttpUtility.UrlEncode(value);
			// Every pair ends in '&', so the finished body carries a trailing separator.
			_postData += name + "=" + encodedValue + "&";
		}

		// Takes the Key/Value (int) and converts the value to hexidecimal string format before
		// building a name value pair expression in an HTML POST string.
		public void AddPostInput(string name, int value)
		{
			// Convert Value to Hexidecimal String.
			_postData += name + "=" + value.ToString("X") + "&";
		}

		// Takes the Key/Value (bool) and converts the boolean value to "1" or "0"
		// before building the name value pair expression in the HTML POST string.
		public void AddPostInput(string name, bool value)
		{
			// Example: true posts "Name=1&".
			_postData += name + "=" + (value ? "1" : "0") + "&";
		}

		//---------------------------------
		// Add Post Input Expects to Receive
		//---------------------------------
		// A list of attribute tags that need to be appended as post values.
		public void AddPostInput(IEnumerable<AttributeTagID> tags)
		{
			// Tags are numbered from 0 and the count is posted in hexadecimal by the int overload;
			// e.g. 12 tags post NbrTags=C.
			int numTags = 0;
			foreach (var tag in tags)
			{
				AddPostInput("Tag_" + numTags.ToString(), (int)tag);
				numTags++;
			}

			AddPostInput("NbrTags", numTags);
		}

		// A string array that needs to be encoded and posted with the given index label
		// as the name expression.
		public void AddPostInput(string name, string[] array)
		{
			if (array != null && array.Length > 0)
			{
				// Each value is URL-encoded before joining, so commas inside values become %2C and
				// do not clash with the separator. A null or empty array adds nothing, not even
				// the name.
				_postData += name + "=";
				foreach (string value in array)
				{
					string tempValue = HttpUtility.UrlEncode(value);
					_postData += tempValue + ",";
				}
				// Example: ["a","b"] posts "name=a,b&".
				_postData = _postData.TrimEnd(new char[] { ',' });
				_postData += "&";
			}
		}

		// A filter object that needs to be translated into the local format accepted by the
		// web service.  This includes name value pairs for name, type and value that need 
		// to be converted from XML format into string values compatible with HTML POST expectations.
		public void AddPostInput(SysPropertyBag filter)
		{
			if (filter != null)
			{
				// Filter fields carry the "0_" prefix, as in Tag_0_0, Type_0_0 and Value_0_0, with
				// the count in NbrTags_0.
				string index = "0_";
				int numTags = 0;
				foreach (var tag in filter.PropertyTags)
				{
					// Convert Tag to Hexidecimal Value
					AddPostInput("Tag_" + index + numTags.ToString(), (int)tag);

					// Convert AttributeType to Valid POST format value
					AddPostInput("Type_" + index + numTags.ToString(), (int)filter.GetPropertyType(tag));

					// Send the Value
					AddPostInput("Value_" + index + numTags.ToString(), filter.InternalGetSysProperty(tag).ToString());
					numTags++;
				}
				AddPostInput("NbrTags_0", numTags); // hexadecimal
			}
		}

		// Upload conents to the remote host.
		public void SetUploadConents(string name, Stream contents)
		{
			// Uploads only work when the request created by the factory also implements
			// IUploadRequest.
			IUploadRequest uploadRequest = _request as IUploadRequest;
			if (uploadRequest == null)
			{
				throw new NotSupportedException("The target System API web service does not support uploads.");
			}
			uploadRequest.SetUploadContents(name, contents);
		}

		#endregion	// Prepare Input Data

		#region Send Request
		//---------------------------------
		// SendRequest Method (Accessibility Limited to local/class)
		//---------------------------------
		// Using the class variable post string previously assembled with recent changes 
		// to the WebClient object to make a request which does not preclude passing authentication credentials.
		public void SendRequest(ParseResponseCallback parseResponse, object sysState)
		{
			State state = new State();
			state.Request = _request;
			state.ParseResponse = parseResponse;
			state.SysState = sysState;

			// A null async result from BeginGetRequestStream is reported through the callback as
			// illegal URI syntax, so the caller is still called back.
			if (_request.BeginGetRequestStream(RequestStreamCallback, state) == null)
			{
				state.ParseResponse(null, mxSysErrorCode.E_SYSAPI_URI_ILLEGAL_SYNTAX, sysState);
			}
		}

		private void RequestStreamCallback(IAsyncResult asyncResult)
		{
			State requestState = asyncResult.AsyncState as State;

			// The desktop stack connects here rather than in BeginGetResponse, so a target that
			// cannot be reached, or an encryption key that could not be fetched, fails here and is
			// reported through the callback like a failed response.
			Stream postStream;
			try
			{
				postStream = requestState.Request.EndGetRequestStream(asyncResult);
			}
			catch (WebException we)
			{
				requestState.ParseResponse(null, GetMxErrorCodeForWebException(we), requestState.SysState);
				return;
			}
			catch (SysApiException sae)
			{
				requestState.ParseResponse(null, sae.ErrorCode, requestState.SysState);
				return;
			}

			using (postStream)
			{
				// The body is built and transformed only once the stream is open, so every
				// AddPostInput call must come before SendRequest.
				string transformedPostData = requestState.Request.TransformPostData(_postData);
				byte[] requestBytes = Encoding.UTF8.GetBytes(transformedPostData);
				postStream.Write(requestBytes, 0, requestBytes.Length);
			}
			requestState.Request.BeginGetResponse(ResponseCallback, requestState);

			// A timeout of -1 means no watchdog; otherwise a thread aborts the request if no
			// response arrives in time, and the abort surfaces as RequestCanceled, which maps to
			// E_SYSAPI_TIMEOUT.
			if (_millisecondTimeout != (-1))
			{
				// CompleteEvent is assigned after BeginGetResponse, so a very fast response can
				// find it still null and leave the watchdog waiting out its full timeout before
				// aborting an already finished request.
				requestState.CompleteEvent = new ManualResetEvent(false);

				new Thread(() =>
				{
					if (!requestState.CompleteEvent.WaitOne(this._millisecondTimeout))
					{
						requestState.Request.Abort();
					}
				}).Start();
			}
		}

		private void ResponseCallback(IAsyncResult asyncResult)
		{
			XElement[] resultElements = null;
			mxSysErrorCode result = mxSysErrorCode.S_OK;
			State requestState = (State)asyncResult.AsyncState;

			// Signal to the thread waiting for the timeout.
			if (requestState.CompleteEvent != null)
			{
				// Setting the event first stops the watchdog from aborting a request that has
				// already completed.
				requestState.CompleteEvent.Set();
			}

			try
			{
				if (!asyncResult.IsCompleted)
				{
					SysApiException.throwSysException(mxSysErrorCode.E_SYSAPI_UNEXPECTED);
				}

				string Output = requestState.Request.EndGetResponse(asyncResult);

				// The reply must be rooted at NorvoLin_Results, and its hr attribute is a
				// hexadecimal status; e.g. "0" parses to 0.
				var resultsNode = XDocument.Parse(Output).FirstNode as XElement;
				if (resultsNode.Name != "NorvoLin_Results")
				{
					result = mxSysErrorCode.E_SYSAPI_UNEXPECTED;
				}
				else if (!ValidateResultElements(resultsNode.Elements(), out resultElements))
				{
					result = mxSysErrorCode.E_SYSAPI_UNEXPECTED;
				}
				else
				{
					result = (mxSysErrorCode)Convert.ToInt32(resultsNode.Attribute("hr").Value, 16);
				}
			}
			catch (XmlException)
			{
				result = mxSysErrorCode.E_SYSAPI_RESPONSE_SYNTAX;
			}
			catch (SysApiException sae)
			{
				result = sae.ErrorCode;
			}
			catch (WebException we)
			{
				result = GetMxErrorCodeForWebException(we);
			}
			catch (Exception)
			{
				// Putting this here just to be safe.. HttpResponse can throw any exception.
				// Not that it shouldn't but it likely will.
				result = mxSysErrorCode.E_SYSAPI_UNEXPECTED;
			}

			// The callback runs exactly once per response, with null elements whenever the result
			// is not a valid reply.
			requestState.ParseResponse(resultElements, result, requestState.SysState);
		}

		private bool ValidateResultElements(IEnumerable<XElement> elements, out XElement[] results)
		{
			int numResults = 0;
			XElement[] expectedResults = new XElement[this._expectedResultElements.Length];
			foreach (XElement element in elements)
			{
				// Children must appear in exactly the expected order; an unexpected name or an
				// extra element rejects the whole reply. Missing trailing elements are allowed and
				// stay null.
				if (numResults < this._expectedResultElements.Length &&
					element.Name == this._expectedResultElements[numResults])
				{
					expectedResults[numResults] = element;
				}
				else
				{
					results = null;
					return false;
				}
				numResults++;
			}

			results = expectedResults;
			return true;
		}

		private static HttpStatusCode GetHttpStatusCodeFromWebResponse(WebResponse response)
		{
			if (response is HttpWebResponse)
			{
				return (response as HttpWebResponse).StatusCode;
			}

			// SL4 WebResponse object lacks a StatusCode member, but its implementation has one of its own
			// that we can call through Reflection to get the info we need.
			var statusProp = response.GetType().GetProperty("StatusCode", typeof(HttpStatusCode));
			if (statusProp != null)
			{
				// Reflection reads the StatusCode that the runtime's response type exposes when it
				// is not HttpWebResponse.
				return (HttpStatusCode)statusProp.GetGetMethod().Invoke(response, null);
			}

			// We really don't know what to do at this point except rethrow.
			throw new InvalidCastException("WebResponse class is not HttpWebResponse and does not expose StatusCode property");
		}

		private static mxSysErrorCode GetMxErrorCodeForWebException(WebException we)
		{
			mxSysErrorCode ret;

			if (we.Status == WebExceptionStatus.RequestCanceled)
			{
				ret = mxSysErrorCode.E_SYSAPI_TIMEOUT;
			}
			else if (we.Response == null)
			{
				ret = mxSysErrorCode.E_SYSAPI_FAIL;
			}
			else
			{
				// HttpWebResponse.StatusCode is only available in .NET 4 (Desktop FW)
				HttpStatusCode statusCode;
				try
				{
					statusCode = GetHttpStatusCodeFromWebResponse(we.Response);
				}
				catch (InvalidCastException) // re-throw all others
				{
					// An unreadable status is treated as ExpectationFailed (417), which the checks
					// below map to E_SYSAPI_FAIL.
					statusCode = HttpStatusCode.ExpectationFailed;
				}

				// Both 401 and 403 report as unauthorized; other 4xx and 5xx codes are a generic
				// failure, and anything below 400 is unexpected.
				if (statusCode == HttpStatusCode.Forbidden || statusCode == HttpStatusCode.Unauthorized)
				{
					ret = mxSysErrorCode.E_SYSAPI_URI_UNAUTHORIZED;
				}
				else if (statusCode == HttpStatusCode.NotFound)
				{
					ret = mxSysErrorCode.E_SYSAPI_URI_TARGET_NOT_EXIST;
				}
				else if (statusCode >= HttpStatusCode.BadRequest)
				{
					ret = mxSysErrorCode.E_SYSAPI_FAIL;
				}
				else
				{
					ret = mxSysErrorCode.E_SYSAPI_UNEXPECTED;
				}
			}
			return ret;
		}
		#endregion	// Send Request
	}
}
