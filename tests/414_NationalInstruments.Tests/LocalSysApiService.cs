/*
 * A test double of the System API web service. An HttpListener on a free port records each
 * request's path, content type and body, and answers from a queue of replies the test fills
 * beforehand through Answer. Framework hands out an mxSysFramework aimed at that port. Call turns
 * a framework call with a completion callback into a blocking call with a timeout. A single
 * background thread serves the requests in order, taking the queued replies one by one and reusing
 * the last reply for every later request. TestAuthenticator and TestAuthenticator2 grant a
 * configurable set of permissions and use a reversible XOR transform, so tests can read back what
 * was sent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.SystemApi;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// A System API web service on the loopback interface: it records each POST and answers with
    /// the reply the test queued for it (one reply per request, the last one repeats).
    /// </summary>
    internal sealed class LocalSysApiService : IDisposable
    {
        /// <summary>
        /// One recorded request, where Field treats Body as a form-encoded string.
        /// </summary>
        internal sealed class Request
        {
            public string Path;
            public string ContentType;
            public string Body;

            /// <summary>The URL-decoded value of one form field of the body.</summary>
            public string Field(string name)
            {
                // Splits the body on '&' and returns the URL-decoded value of the first pair whose
                // name matches exactly. Pairs with no '=' or an empty name are skipped, and null
                // means there was no match. For example,
                // "Function=BeginFirmwareChange&StopTasks=1" gives "1" for StopTasks.
                foreach (string pair in Body.Split('&'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0 && pair.Substring(0, eq) == name)
                    {
                        return WebUtility.UrlDecode(pair.Substring(eq + 1));
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A queued reply. DelayMs stalls the one serving thread before it answers, so every later
        /// request waits as well.
        /// </summary>
        internal sealed class Reply
        {
            public int Status = 200;
            public string Body = "";
            public int DelayMs;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Reply> _replies = new List<Reply>();
        private readonly List<Request> _requests = new List<Request>();

        public LocalSysApiService()
        {
            // Port 0 lets the operating system pick a free port, which is read, released and then
            // used for the HttpListener.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The "+" host accepts any host name on that port.
            _listener.Prefixes.Add(string.Format("http://+:{0}/", Port));
            _listener.Start();
            // The background flag stops the serving thread from keeping the test process alive.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get; private set; }

        public IList<Request> Requests
        {
            // Returns a copy taken under the lock, so callers can enumerate it while the serving
            // thread adds more.
            get { lock (_requests) { return _requests.ToArray(); } }
        }

        /// <summary>
        /// Queues a reply with status 200 whose body is Results(hr, elements), and returns this so
        /// calls can be chained.
        /// </summary>
        public LocalSysApiService Answer(string hr, params string[] elements)
        {
            return Answer(new Reply { Body = Results(hr, elements) });
        }

        public LocalSysApiService Answer(Reply reply)
        {
            lock (_replies) { _replies.Add(reply); }
            return this;
        }

        /// <summary>
        /// Builds the result envelope with hr as an attribute and the elements joined inside it.
        /// For example, Results("0", "&lt;a/&gt;") gives &lt;NorvoLin_Results
        /// hr="0"&gt;&lt;a/&gt;&lt;/NorvoLin_Results&gt;.
        /// </summary>
        public static string Results(string hr, params string[] elements)
        {
            return "<NorvoLin_Results hr=\"" + hr + "\">" + string.Concat(elements) + "</NorvoLin_Results>";
        }

        /// <summary>A framework that talks to this service with the given authenticator.</summary>
        public mxSysFramework Framework(IAuthenticator authenticator = null)
        {
            // When no authenticator is given, each framework gets a fresh TestAuthenticator, which
            // grants nothing by default.
            return new mxSysFramework { ServerPort = Port, Authenticator = authenticator ?? new TestAuthenticator() };
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // GetContext blocks for the next request and throws once Dispose closes the
                    // listener, which ends the thread.
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                try
                {
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        body = reader.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    // If the body cannot be read, the request is dropped without being recorded or
                    // answered.
                    continue;
                }
                Reply reply;
                lock (_requests)
                {
                    // The request is recorded before a reply is chosen, so Requests also lists
                    // requests whose answer is still delayed.
                    _requests.Add(new Request { Path = context.Request.Url.AbsolutePath, ContentType = context.Request.ContentType, Body = body });
                }
                lock (_replies)
                {
                    // With nothing queued, the answer is a 500 with an empty body. A reply is
                    // removed only while another follows it, so the last reply answers every later
                    // request.
                    reply = _replies.Count == 0 ? new Reply { Status = 500 } : _replies[0];
                    if (_replies.Count > 1)
                    {
                        _replies.RemoveAt(0);
                    }
                }
                // The delay runs outside both locks, so the test can still read Requests and queue
                // replies meanwhile.
                Thread.Sleep(reply.DelayMs);
                try
                {
                    context.Response.StatusCode = reply.Status;
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception)
                {
                    // The client gave up (a timeout test) or the service was disposed.
                }
            }
        }

        public void Dispose()
        {
            // Closing the listener makes the waiting GetContext throw and so stops Serve.
            _listener.Close();
        }

        /// <summary>
        /// Starts a call of the framework and waits for its callback. The test thread's
        /// synchronization context is cleared, so the callback runs where the reply completes.
        /// </summary>
        public static T Call<T>(Action<Action<T>> start)
        {
            // The task completes only through the callback passed to start, and only TrySetResult
            // is ever called on it, so a second callback is ignored.
            var done = new TaskCompletionSource<T>();
            SynchronizationContext saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                start(value => done.TrySetResult(value));
            }
            finally
            {
                // The saved context is restored even if start throws.
                SynchronizationContext.SetSynchronizationContext(saved);
            }
            // Waits at most 20 seconds for the callback.
            if (!done.Task.Wait(TimeSpan.FromSeconds(20)))
            {
                throw new TimeoutException("The framework did not call back.");
            }
            return done.Task.Result;
        }
    }

    /// <summary>
    /// An authenticator of the test's own: plain web requests, a fixed set of granted permissions,
    /// and a XOR "cipher" so the encrypted body can be read back.
    /// </summary>
    internal class TestAuthenticator : IAuthenticator
    {
        public bool IsReadyForUse { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// The permissions HasPermission grants. The set starts empty, so every check is denied
        /// until a test adds a permission.
        /// </summary>
        public HashSet<string> Granted = new HashSet<string>();
        public byte[] EncryptKey { get; set; }
        /// <summary>
        /// The key that EndOpenEncryptKey installs as EncryptKey.
        /// </summary>
        public byte[] KeyFromServer = { 0x5A };
        /// <summary>
        /// When this is set, EndOpenEncryptKey throws it instead of producing a key.
        /// </summary>
        public Exception OpenKeyFailure;

        public bool HasPermission(string permissionString)
        {
            return Granted.Contains(permissionString);
        }

        public WebRequest CreateWebRequest(Uri uri)
        {
            return WebRequest.Create(uri);
        }

        public void BeginOpenEncryptKey(AsyncCallback callback, object state)
        {
            // An empty task runs on the task scheduler, and its continuation calls back with the
            // finished task as the IAsyncResult, with state as its AsyncState.
            Task task = Task.Factory.StartNew(s => { }, state);
            task.ContinueWith(t => callback(t));
        }

        public byte[] EndOpenEncryptKey(IAsyncResult result)
        {
            if (OpenKeyFailure != null)
            {
                throw OpenKeyFailure;
            }
            EncryptKey = KeyFromServer;
            return EncryptKey;
        }

        public void BeginCloseEncryptKey(AsyncCallback callback, object state)
        {
            throw new NotSupportedException();
        }

        public void EndCloseEncryptKey(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        public byte[] Encrypt(byte[] key, byte[] data)
        {
            var result = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte is XORed with the key byte at the same index modulo the key length.
                // With the key {0x5A}, the byte 0x41 becomes 0x1B.
                result[i] = (byte)(data[i] ^ key[i % key.Length]);
            }
            return result;
        }

        public byte[] Decrypt(byte[] key, byte[] cipherText)
        {
            // XOR is its own inverse, so decryption applies the same transform.
            return Encrypt(key, cipherText);
        }
    }

    /// <summary>A test authenticator that also reroutes requests and may not know its permissions.</summary>
    internal sealed class TestAuthenticator2 : TestAuthenticator, IAuthenticator2
    {
        public Uri RequiredBaseUri { get; set; }
        public bool PermissionsAreKnown { get; set; }
    }
}
