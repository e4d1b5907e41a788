/*
 * The constructor splits the URL once, at its first '?', into a rooted path and a query, and the
 * Get overrides report these back with fixed loopback addresses and ports and the temp folder as
 * the physical root. The Send overrides are where ASP.NET's writes land: the status goes into
 * Status, headers into a case-insensitive dictionary, and body bytes into a memory stream that
 * Body copies out. Sends from files and flushes do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

namespace NationalInstruments.UI.WebForms.Tests
{
	// A GET request to the given URL of a site at /, whose reply (status, headers and body) is kept: the request a
	// web server hands ASP.NET, for the handler's own ProcessRequest.
	internal sealed class TestRequest : HttpWorkerRequest
	{
		private readonly string path;
		private readonly string query;
		private readonly MemoryStream body = new MemoryStream();
		/// <summary>
		/// Case-insensitive, so a test can look up Content-Type however ASP.NET spells it; a header
		/// sent twice keeps its last value.
		/// </summary>
		private readonly Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public TestRequest(string url)
		{
			int separator = url.IndexOf('?');
			// For example, "x.aspx?Id=1" gives the path "/x.aspx" and the query "Id=1"; a URL
			// without '?' is all path, with an empty query.
			path = "/" + (separator < 0 ? url : url.Substring(0, separator));
			query = separator < 0 ? string.Empty : url.Substring(separator + 1);
		}

		public int Status { get; private set; }
		/// <summary>
		/// Each read returns a new copy of every byte written so far.
		/// </summary>
		public byte[] Body { get { return body.ToArray(); } }
		public IDictionary<string, string> Headers { get { return headers; } }

		public override string GetUriPath() { return path; }
		public override string GetQueryString() { return query; }
		/// <summary>
		/// Rebuilds the URL from the split parts, with no trailing '?' when the query is empty.
		/// </summary>
		public override string GetRawUrl() { return query.Length == 0 ? path : path + "?" + query; }
		public override string GetHttpVerbName() { return "GET"; }
		public override string GetHttpVersion() { return "HTTP/1.1"; }
		public override string GetRemoteAddress() { return "127.0.0.1"; }
		public override int GetRemotePort() { return 50000; }
		public override string GetLocalAddress() { return "127.0.0.1"; }
		public override int GetLocalPort() { return 80; }
		public override string GetFilePath() { return path; }
		public override string GetAppPath() { return "/"; }
		public override string GetAppPathTranslated() { return Path.GetTempPath(); }
		public override string GetFilePathTranslated() { return Path.Combine(Path.GetTempPath(), path.TrimStart('/')); }
		public override string GetPathInfo() { return string.Empty; }
		public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
		/// <summary>
		/// The base class turns the known-header index into its header name, so these headers share
		/// the dictionary with the unknown ones.
		/// </summary>
		public override void SendKnownResponseHeader(int index, string value) { headers[GetKnownResponseHeaderName(index)] = value; }
		public override void SendUnknownResponseHeader(string name, string value) { headers[name] = value; }
		public override void SendResponseFromMemory(byte[] data, int length) { body.Write(data, 0, length); }
		/// <summary>
		/// Sends from a file write nothing, so a reply sent that way would show an empty Body.
		/// </summary>
		public override void SendResponseFromFile(string filename, long offset, long length) { }
		public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
		public override void FlushResponse(bool finalFlush) { }
		public override void EndOfRequest() { }
	}
}
