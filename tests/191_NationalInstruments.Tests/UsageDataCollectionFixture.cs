using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace NationalInstruments.UsageDataLogging.Tests
{
    /// <summary>One upload the loopback server received.</summary>
    public sealed class Upload
    {
        public string Path;
        public string ClientId;
        public byte[] Body;

        public string Text => System.Text.Encoding.UTF8.GetString(Body);
    }

    /// <summary>
    /// Points the usage-data collection at a fresh settings folder and at a loopback server that answers its uploads.
    /// The loggers keep process-wide state (started, stopped, the cached opt-in), so each scenario runs in an
    /// application domain of its own; the environment the collection reads is the process's.
    /// </summary>
    public sealed class UsageDataCollectionFixture : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Upload> _uploads = new List<Upload>();
        private readonly Thread _thread;

        public UsageDataCollectionFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
            Environment.SetEnvironmentVariable("NI_UDC_UPLOAD_URL", "http://127.0.0.1:" + port + "/udc");
        }

        public IList<Upload> Uploads
        {
            get
            {
                lock (_uploads)
                {
                    return _uploads.ToArray();
                }
            }
        }

        /// <summary>Starts a scenario: a fresh settings folder and no uploads yet.</summary>
        public string Reset()
        {
            lock (_uploads)
            {
                _uploads.Clear();
            }
            var directory = Path.Combine(Path.GetTempPath(), "udc-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("NI_UDC_DATA_DIR", directory);
            return directory;
        }

        /// <summary>Runs <paramref name="scenario"/> (a static method) in a new application domain and returns what it set.</summary>
        public IDictionary<string, object> RunIsolated(CrossAppDomainDelegate scenario, IDictionary<string, object> inputs = null)
        {
            var domain = AppDomain.CreateDomain("scenario-" + Guid.NewGuid().ToString("N"), null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                foreach (var input in inputs ?? new Dictionary<string, object>())
                {
                    domain.SetData(input.Key, input.Value);
                }
                domain.DoCallBack(scenario);
                var results = new Dictionary<string, object>();
                foreach (var name in (string[])domain.GetData("results") ?? new string[0])
                {
                    results[name] = domain.GetData(name);
                }
                return results;
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        /// <summary>Called inside a scenario: hands <paramref name="value"/> back under <paramref name="name"/>.</summary>
        public static void Result(string name, object value)
        {
            var domain = AppDomain.CurrentDomain;
            var names = new List<string>((string[])domain.GetData("results") ?? new string[0]) { name };
            domain.SetData("results", names.ToArray());
            domain.SetData(name, value);
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                using (var body = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(body);
                    lock (_uploads)
                    {
                        _uploads.Add(new Upload { Path = context.Request.Url.AbsolutePath, ClientId = context.Request.Headers["X-Client-Id"], Body = body.ToArray() });
                    }
                }
                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("NI_UDC_UPLOAD_URL", null);
            Environment.SetEnvironmentVariable("NI_UDC_DATA_DIR", null);
            _listener.Close();
        }
    }

    [CollectionDefinition(Name)]
    public sealed class UsageDataCollectionGroup : ICollectionFixture<UsageDataCollectionFixture>
    {
        public const string Name = "usage data collection";
    }
}
