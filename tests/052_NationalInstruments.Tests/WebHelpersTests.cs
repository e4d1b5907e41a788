/*
 * Tests the web helpers against a local HTTP server and on in-memory XML: GET and POST with
 * headers, how HTTP failures and incoming errors reach errorOut, charset decoding, URL choice, XML
 * escaping, path queries over a small catalog, and parsing web-service replies by a type
 * description. xUnit creates a single LocalWebServer for the whole class and passes it to every
 * test instance, so all tests share its port and its serving thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace NationalInstruments.LabVIEW.CoreRuntime.Tests
{
    /// <summary>
    /// A web server on this machine that answers /missing with 404 and anything else with the
    /// method, the body and the X-Test header it received.
    /// </summary>
    public sealed class LocalWebServer : IDisposable
    {
        /// <summary>
        /// Created with the instance; the constructor adds the prefix and starts it, and Dispose
        /// closes it.
        /// </summary>
        private readonly HttpListener _listener = new HttpListener();
        private readonly Thread _thread;

        public LocalWebServer()
        {
            // Binding port 0 lets the system choose a free loopback port, which is read and then
            // released so HttpListener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // HttpListener requires a prefix that ends with a slash, and the tests build their
            // URLs by appending a path to this address.
            Address = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(Address);
            _listener.Start();
            // A background thread, so the blocking accept loop does not keep the test process
            // alive.
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public string Address { get; private set; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks until a request arrives; once Dispose closes the listener
                    // it throws, and the catch ends the loop.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                // The body is read whole as UTF-8, which lets the POST test get its non-ASCII text
                // back unchanged.
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var response = context.Response;
                response.StatusCode = context.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
                response.ContentType = "text/plain; charset=utf-8";
                // Echoes the X-Test request header under another name, empty when it is absent, so
                // tests can see which headers were sent.
                response.AddHeader("X-Echo", context.Request.Headers["X-Test"] ?? string.Empty);
                // The reply is the method, a space, then the request body, so a GET with no body
                // answers "GET ".
                byte[] bytes = Encoding.UTF8.GetBytes(context.Request.HttpMethod + " " + body);
                // The content length is set before writing so the client knows where the reply
                // ends.
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
                response.Close();
            }
        }

        public void Dispose()
        {
            // Closing the listener makes the blocked GetContext throw, which returns the serving
            // thread.
            _listener.Close();
        }
    }

    public class WebHelpersTests : IClassFixture<LocalWebServer>
    {
        private readonly LocalWebServer _server;

        public WebHelpersTests(LocalWebServer server)
        {
            _server = server;
        }

        [Fact]
        public void HttpGetAndPost_ReturnTheServersAnswer_WithStatusTypeAndHeaders()
        {
            string body, contentType;
            string[] headers;
            int status;
            Error errorOut;

            // Headers go in as name:value strings, and reply headers come back in the same form:
            // 42 sent as X-Test returns as X-Echo:42.
            WebHelpers.HttpGetString(_server.Address + "data", null, new[] { "X-Test:42" }, out body, out errorOut, out status, out contentType, out headers);
            Assert.False(errorOut.Status);
            Assert.Equal(200, status);
            Assert.Equal("GET ", body);
            Assert.StartsWith("text/plain", contentType);
            Assert.Contains("X-Echo:42", headers);

            // The body holds non-ASCII letters; getting them back unchanged shows that request and
            // reply agree on UTF-8.
            WebHelpers.HttpPostString(_server.Address + "data", null, null, "grüße", out body, out errorOut, out status, out contentType, out headers);
            Assert.False(errorOut.Status);
            Assert.Equal("POST grüße", body);
        }

        [Fact]
        public void HttpErrors_BecomeErrorOut_AndAnHttpFailureStillReturnsTheReply()
        {
            string body, contentType;
            string[] headers;
            int status;
            Error errorOut;

            // A 404 sets errorOut, yet status and body are still filled from the server's reply.
            WebHelpers.HttpGetString(_server.Address + "missing", null, null, out body, out errorOut, out status, out contentType, out headers);
            Assert.True(errorOut.Status);
            Assert.StartsWith("HTTP Status Code: 404 (Not Found)", errorOut.Source);
            Assert.Equal(404, status);
            Assert.Equal("GET ", body);

            // A non-HTTP scheme is reported with a fixed message.
            WebHelpers.HttpGetString("ftp://localhost/file", null, null, out body, out errorOut, out status, out contentType, out headers);
            Assert.Equal("Unsupported URI scheme (Not HTTP / HTTPS)", errorOut.Source);

            var incoming = new Error(true, 7, "upstream");
            // An incoming error is passed through as the same instance, and status stays 0.
            WebHelpers.HttpGetString(_server.Address, incoming, null, out body, out errorOut, out status, out contentType, out headers);
            Assert.Same(incoming, errorOut);
            Assert.Equal(0, status);
        }

        [Fact]
        public void HttpGet_AcceptsACookieHeaderOfSeveralPairs()
        {
            string body, contentType;
            string[] headers;
            int status;
            Error errorOut;

            // A Cookie header that holds two pairs separated by a semicolon is accepted and the
            // request succeeds.
            WebHelpers.HttpGetString(_server.Address + "data", null, new[] { "Cookie:ab=1; cd=2" }, out body, out errorOut, out status, out contentType, out headers);
            Assert.False(errorOut.Status);
            Assert.Equal(200, status);
        }

        [Fact]
        public void BytesToString_DecodesWithTheNamedCharset_AndDropsTheByteOrderMark()
        {
            string str;
            // The charset named in the content type chooses the decoder, so the single byte
            // decodes to the expected accented letter.
            WebHelpers.GetStringResponseFromBytes(new byte[] { 0xE9 }, "text/html; charset=ISO-8859-1", out str);
            Assert.Equal("é", str);

            // With no content type, the three leading byte-order-mark bytes are dropped, leaving
            // just A.
            WebHelpers.GetStringResponseFromBytes(new byte[] { 0xEF, 0xBB, 0xBF, 0x41 }, null, out str);
            Assert.Equal("A", str);
        }

        [Fact]
        public void GetUrl_PrefersTheUserUrl_AndEndsWithASlash()
        {
            string url;
            // The user URL wins over the reference URL and gets a trailing slash; with no user URL
            // the reference one is used as it is.
            WebHelpers.GetWebServiceUrl("http://ref/", "http://user", false, out url);
            Assert.Equal("http://user/", url);
            WebHelpers.GetWebServiceUrl("http://ref/", null, false, out url);
            Assert.Equal("http://ref/", url);
        }

        [Fact]
        public void EscapeXmlString_EscapesTheAmpersandOnlyOnce()
        {
            string escaped;
            WebHelpers.EscapeXMLString("<a & 'b'>", out escaped);
            // Only the original ampersand becomes &amp;; the ampersands that begin &lt;, &gt; and
            // &apos; are not escaped again.
            Assert.Equal("&lt;a &amp; &apos;b&apos;&gt;", escaped);
        }

        /// <summary>
        /// Two books with ids 1 and 2, titles A and B, and prices 5 and 12; every query below is
        /// checked against these values.
        /// </summary>
        private const string Catalog = "<catalog><book id='1'><title>A</title><price>5</price></book><book id='2'><title>B</title><price>12</price></book></catalog>";

        [Fact]
        public void XmlNodes_AreFoundByPathPositionAndCondition()
        {
            XObject root, nodeOut;
            Error errorOut;
            XObject[] nodes;
            string[] values;
            XObject first;
            string value;

            WebHelpers.ReadXMLString(Catalog, null, out root, out errorOut);
            Assert.False(errorOut.Status);

            // The path is relative to the node passed in, and nodeOut hands back that same node.
            WebHelpers.FindAllXMLNodes(root, null, "book/title", out nodeOut, out errorOut, out nodes, out values);
            Assert.False(errorOut.Status);
            Assert.Equal(new[] { "A", "B" }, values);
            Assert.Same(root, nodeOut);

            // The position predicate is an arithmetic expression: 3 - 1 is 2, which selects the
            // second book, whose title is B.
            WebHelpers.FindFirstXMLNode(root, null, "book[3 - 1]/title", out nodeOut, out errorOut, out first, out value);
            Assert.False(errorOut.Status);
            Assert.Equal("B", value);

            // Only the second book's price, 12, exceeds 10, so the value is its id attribute, 2.
            WebHelpers.FindFirstXMLNode(root, null, "book[price > 10]/@id", out nodeOut, out errorOut, out first, out value);
            Assert.Equal("2", value);
        }

        [Fact]
        public void XmlNodes_AreFoundByAChildCondition_TextSteps_AndAUnionWithNothing()
        {
            XObject root, nodeOut;
            Error errorOut;
            XObject[] nodes;
            string[] values;
            WebHelpers.ReadXMLString(Catalog, null, out root, out errorOut);

            // A child-name predicate keeps the books that have a title, here both of them.
            WebHelpers.FindAllXMLNodes(root, null, "book[title]/@id", out nodeOut, out errorOut, out nodes, out values);
            Assert.Equal(new[] { "1", "2" }, values);

            WebHelpers.FindAllXMLNodes(root, null, "book/title/text()", out nodeOut, out errorOut, out nodes, out values);
            Assert.Equal(new[] { "A", "B" }, values);

            // book/isbn matches nothing, so the union yields just the two titles and raises no
            // error.
            WebHelpers.FindAllXMLNodes(root, null, "book/isbn | book/title", out nodeOut, out errorOut, out nodes, out values);
            Assert.False(errorOut.Status);
            Assert.Equal(new[] { "A", "B" }, values);
        }

        [Fact]
        public void XmlNodes_CompareDecimalsAlikeUnderACommaCulture()
        {
            XObject root, nodeOut;
            Error errorOut;
            XObject[] nodes;
            string[] values;
            WebHelpers.ReadXMLString(Catalog, null, out root, out errorOut);

            var culture = Thread.CurrentThread.CurrentCulture;
            // German culture uses a comma as its decimal separator; the query must still read 5.5
            // as five and a half, so only the price of 12 passes and 5 does not.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                WebHelpers.FindAllXMLNodes(root, null, "book[price > 5.5]/@id", out nodeOut, out errorOut, out nodes, out values);
            }
            finally
            {
                // The culture is restored in finally so that later code on this thread keeps the
                // original one.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(new[] { "2" }, values);
        }

        [Fact]
        public void XmlErrors_AreReportedInErrorOut()
        {
            XObject root, nodeOut;
            Error errorOut;
            XObject[] nodes;
            string[] values;

            // An unclosed element fails to parse, sets errorOut and leaves root null.
            WebHelpers.ReadXMLString("<open>", null, out root, out errorOut);
            Assert.True(errorOut.Status);
            Assert.Null(root);

            WebHelpers.ReadXMLString(Catalog, null, out root, out errorOut);
            // A function in the path is refused with a message, and nodes comes back empty rather
            // than null.
            WebHelpers.FindAllXMLNodes(root, null, "count(book)", out nodeOut, out errorOut, out nodes, out values);
            Assert.Equal("Functions are not currently supported in XML path expressions", errorOut.Source);
            Assert.Empty(nodes);
        }

        [Fact]
        public void ParseWebService_TypesEachOutputByItsDescription()
        {
            // Each terminal's Value lines up by position with an Output in the description below.
            const string response =
                "<Response>" +
                "<Terminal><Value>42</Value></Terminal>" +
                "<Terminal><Value>12345</Value></Terminal>" +
                "<Terminal><Value><DimSize>2</DimSize><DimSize>2</DimSize>" +
                "<Value>1.5</Value><Value>2.5</Value><Value>3.5</Value><Value>4.5</Value></Value></Terminal>" +
                "</Response>";
            // The second output is typed Boolean, so 12345 yields true; the array output has two
            // dimensions of size 2, filled row by row, so element [1, 0] is the third value, 3.5.
            const string description =
                "<ProgramDescription><RPCProgramDescription>" +
                "<Output Type='Long'/>" +
                "<Output Type='Boolean'/>" +
                "<Output Type='Array'><Array Dimension='2' Type='Double'/></Output>" +
                "</RPCProgramDescription></ProgramDescription>";

            object[] values;
            Error errorOut;
            WebHelpers.ParseWebService(response, description, null, out values, out errorOut);

            Assert.False(errorOut.Status);
            Assert.Equal(42, values[0]);
            Assert.Equal(true, values[1]);
            var matrix = (double[,])values[2];
            Assert.Equal(3.5, matrix[1, 0]);
        }

        [Fact]
        public void ParseWebService_RefusesMismatchedOrUnknownOutputs()
        {
            object[] values;
            Error errorOut;
            // One terminal against two outputs is refused as a count mismatch, and values is left
            // null.
            WebHelpers.ParseWebService("<R><T><Value>1</Value></T></R>", "<D><Output Type='Long'/><Output Type='Long'/></D>", null, out values, out errorOut);
            Assert.Equal("element counts are not equal", errorOut.Source);
            Assert.Null(values);

            // An output type that the parser does not know is refused.
            WebHelpers.ParseWebService("<R><T><Value>1</Value></T></R>", "<D><Output Type='Fixed Point'/></D>", null, out values, out errorOut);
            Assert.Equal("Parser cannot parse type", errorOut.Source);

            // A null response is reported as invalid input.
            WebHelpers.ParseWebService(null, "<D/>", null, out values, out errorOut);
            Assert.Equal("Invalid or null inputs passed to the function.", errorOut.Source);
        }
    }
}
