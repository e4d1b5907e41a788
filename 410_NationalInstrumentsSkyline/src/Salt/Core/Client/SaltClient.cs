/*
 * Connects to a salt-api server, logs in once to get a token, then keeps a server-sent-events
 * stream open and turns incoming Salt events into nine typed .NET events. The constructor builds
 * the base URL from settings, fetches the token with retries, and starts an EventSourceReader.
 * After that, the reader's MessageReceived and Disconnected handlers are the only entry points.
 * Each message is parsed on a thread-pool task and routed by its tag to one On... method, which
 * pulls fields out of the payload with the Value extensions at the bottom and raises the event.
 * Job results pass through overloaded helpers chosen at run time by the payload's type, so single
 * values, lists and keyed dictionaries all become lists. The _disposed flag is shared by Dispose
 * and the reconnect handler, so a disposed client stops restarting the stream.
 */
using EvtSource;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.Salt.Errors;
using NationalInstruments.Skyline.Shared.Service;
using NationalInstruments.Skyline.SkylineUtilities.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.Salt.Core.Client
{
    /// <summary>
    /// The node classes implements this interface to be part of the salt client API.
    /// </summary>
    public class SaltClient : ISaltClient
    {
        // Salt-api sends messages we subscribe for it with the SSE protocol and we read it with the EvtSource.EventSourceReader class
        // The EvtSource.EventSourceReader after an error or is millisecond waits to reconnect so it is posible that we miss salt-api messages in a short period of time
        private const int MaxReconnectAttempts = 5;
        /// <summary>
        /// Base wait in milliseconds between login attempts. GetSseToken shifts it left by the
        /// attempt number, so the five attempts wait 1000, 2000, 4000, 8000 and 16000 ms.
        /// </summary>
        private const int InitialReconnectDelay = 1000;

        private readonly ITraceLogger _logger;
        private readonly TracePoint _tracePoint;
        private readonly IServiceSettings _configuration;
        /// <summary>
        /// Volatile because the reader raises MessageReceived and Disconnected on its own threads
        /// while Dispose may run elsewhere. It is assigned only in the constructor, and the same
        /// reader is restarted on every reconnect.
        /// </summary>
        private volatile EventSourceReader _sseClient;
        /// <summary>
        /// Written once by Dispose and read by Reconnect; volatile so the disconnect thread sees
        /// the change without a lock.
        /// </summary>
        private volatile bool _disposed;

        // -1 is an unknown job return code
        private const int DefaultStatusCode = -1;

        #region Events

        /// <summary>
        /// Salt job is completed
        /// </summary>
        public event EventHandler<JobCompletedEventArgs> JobCompleted;

        /// <summary>
        /// Salt job is in progress
        /// </summary>
        public event EventHandler<JobProgressEventArgs> JobProgress;

        /// <summary>
        /// Salt minion is connected event
        /// </summary>
        public event EventHandler<MinionConnectedEventArgs> MinionConnected;

        /// <summary>
        /// Salt minion is disconnected event
        /// </summary>
        public event EventHandler<MinionsDisconnectedEventArgs> MinionsDisconnected;

        /// <summary>
        /// Salt minion package database changed event
        /// </summary>
        public event EventHandler<PackagesChangedEventArgs> PackagesChanged;

        /// <summary>
        /// Salt minion pkg.install feeds reach the minion management package database's event
        /// </summary>
        public event EventHandler<FeedsChangedEventArgs> FeedsChanged;

        /// <summary>
        /// Grains changed event
        /// </summary>
        public event EventHandler<GrainsChangedEventArgs> GrainsChanged;

        /// <summary>
        /// Sysapi info changed event
        /// </summary>
        public event EventHandler<SysapiInfoChangedEventArgs> SysapiInfoChanged;

        /// <summary>
        /// Network settings changed event
        /// </summary>
        public event EventHandler<NetworkSettingsChangedEventArgs> NetworkSettingsChanged;

        #endregion Events

        /// <summary>
        /// Constructs an object of type <see cref="ISaltClient"/>
        /// </summary>
        /// <param name="logger">The <see cref="ITraceLogger"/> object to be used for logging</param>
        /// <param name="configuration"></param>
        public SaltClient(ITraceLogger logger, IServiceSettings configuration)
        {
            _logger = logger;
            _tracePoint = _logger.MakeTracePoint(nameof(SaltClient));
            _configuration = configuration;

            // Login runs synchronously here, so construction can block for about 31 seconds of
            // retry sleeps and throws SaltConnectionException if no token is obtained. The token
            // is fetched only once, and later reconnects reuse the URL built from it.
            var token = GetSseToken();
            var saltApiUrl = GetSaltApiUrl();
            saltApiUrl.Append("/events/?token=").Append(token);
            _sseClient = new EventSourceReader(new Uri(saltApiUrl.ToString()));

            // Both handlers are attached before Start so nothing raised by the first connection is
            // missed.
            _sseClient.MessageReceived += MessageReceived;
            _sseClient.Disconnected += Reconnect;
            _sseClient.Start();
        }

        /// <summary>
        /// Returns the salt-api url according to config (User, Host and Port) 
        /// </summary>
        /// <returns>A StringBuilder object with the SaltClient settings</returns>
        private StringBuilder GetSaltApiUrl()
        {
            var saltApiUrl = new StringBuilder();
            saltApiUrl.Append(_configuration.GetSetting<bool>("Salt.Secure") ? "https" : "http").Append("://");
            saltApiUrl.Append(_configuration.GetSetting<string>("Salt.Host"));
            saltApiUrl.Append(":");
            saltApiUrl.Append(_configuration.GetSetting<ushort>("Salt.Port"));

            return saltApiUrl;
        }

        /// <summary>
        /// Gets the salt-api token for the SSE communication
        /// </summary>
        private string GetSseToken()
        {
            var client = new HttpClient();
            var parameters = new Dictionary<string, string>
            {
                { "username", _configuration.GetSetting<string>("Salt.User") },
                { "password", _configuration.GetSetting<string>("Salt.Password") },
                { "eauth", _configuration.GetSetting<string>("Salt.EAuth") },
            };

            // GetSaltApiUrl returns a new builder on every call, so appending /login here does not
            // change the URL used for events.
            var saltApiUrl = GetSaltApiUrl();
            saltApiUrl.Append("/login");

            // Only HttpRequestException is retried. A reply with a non-success status throws
            // straight out of the loop on its first attempt, and so does a reply body of the wrong
            // shape.
            for (var reconnectAttempt = 0; reconnectAttempt < MaxReconnectAttempts; reconnectAttempt++)
            {
                try
                {
                    var res = client.PostAsync(new Uri(saltApiUrl.ToString()), new FormUrlEncodedContent(parameters)).GetAwaiter().GetResult();

                    if (!res.IsSuccessStatusCode)
                    {
                        throw new SaltConnectionException(-254002);
                    }

                    // Expects a body like {"return":[{"token":...}]}, with the token in the first
                    // element of the return array. A missing key or an empty array throws instead
                    // of retrying.
                    return HttpUtility.DeserializeObject<Dictionary<string, JArray>>(res.Content.ReadAsStringAsync().Result)
                        ["return"][0]["token"].ToString();
                }
                catch (HttpRequestException)
                {
                    // Also sleeps after the last failed attempt, before falling through to the
                    // final throw.
                    Thread.Sleep(InitialReconnectDelay << reconnectAttempt);
                }
            }
            // Reached only when every attempt failed with HttpRequestException. It uses a
            // different code from the non-success status case.
            throw new SaltConnectionException(-254001);
        }

        /// <summary>
        /// Reconnect to salt-api after a disconnection
        /// </summary>
        private void Reconnect(object sender, DisconnectEventArgs args)
        {
            // Once disposed the stream is left closed. Otherwise the same reader is restarted
            // against the URL holding the original token.
            if (!_disposed)
            {
                _sseClient.Start();
            }
        }

        /// <summary>
        /// Gets the event messages form salt
        /// </summary>
        private void MessageReceived(object sender, EventSourceMessageEventArgs args)
        {
            // Work is moved to the thread pool so subscribers do not hold up the reader. As a
            // result, several messages can be handled at once, events may be raised out of arrival
            // order, and subscribers run on pool threads.
            Task.Run(() =>
            {
                try
                {
                    // The "data" entry must itself deserialize as a string-keyed dictionary. A
                    // message with no "tag" makes StartsWith throw, which lands in the catch
                    // below.
                    var message = JsonExtensions.DeserializeObjectUsingJsonObjectConverter<Dictionary<string,object>>(args.Message);
                    var data = message.Value<IDictionary<string, object>>("data");
                    var tag = message.Value<string>("tag");

                    // Branches are tested in this order and only the first match is handled. Tags
                    // that match none are ignored without logging.
                    if (tag.StartsWith("salt/job/", StringComparison.Ordinal) && tag.Contains("/ret"))
                    {
                        // Message is a job result
                        var jobId = data.Value<string>("jid");
                        var minionId = data.Value<string>("id");
                        // Messages lacking either id are dropped without an event.
                        if (jobId != null && minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Job: '{1}' on minion: '{2}' is completed.", Thread.CurrentThread.ManagedThreadId, jobId, minionId);
                            OnJobCompleted(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Job: '{1}' on minion: '{2}' is completed.", Thread.CurrentThread.ManagedThreadId, jobId, minionId);
                        }
                    }
                    else if (tag.StartsWith("salt/minion/", StringComparison.Ordinal) && tag.EndsWith("/start", StringComparison.Ordinal))
                    {
                        // Message is a minion connected notification
                        var minionId = data.Value<string>("id");
                        if (minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Minion: '{1}' is connected.", Thread.CurrentThread.ManagedThreadId, minionId);
                            OnMinionConnected(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Minion: '{1}' is connected.", Thread.CurrentThread.ManagedThreadId, minionId);
                        }
                    }
                    else if (tag == "salt/presence/change")
                    {
                        // Message is a minion disconnected notification
                        var lostMinions = data.Value<List<object>>("lost");
                        // The "lost" entry must be a List<object>. A presence change with no lost
                        // minions gives an empty list and raises nothing.
                        if (lostMinions.Count > 0)
                        {
                            // The stamp must already be a boxed DateTime. A missing or differently
                            // typed value throws here, and the message is only logged.
                            var stamp = data.Value<DateTime>("_stamp");
                            // Ids are turned into strings so subscribers get an IList<string>.
                            var convertedLostMinions = lostMinions.ConvertAll(item => item.ToString());
                            _logger.Log(_tracePoint, "Thread: '{0}' Minions: '{1}' disconnected.", Thread.CurrentThread.ManagedThreadId, convertedLostMinions);
                            OnMinionsDisconnected(convertedLostMinions, stamp);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Minions: '{1}' disconnected.", Thread.CurrentThread.ManagedThreadId, convertedLostMinions);
                        }
                    }
                    else if (tag.StartsWith("nisysmgmt/package/change/", StringComparison.Ordinal) || (tag.EndsWith("/inotify//var/lib/opkg/status", StringComparison.Ordinal) && tag.StartsWith("salt/beacon/", StringComparison.Ordinal)))
                    {
                        // Message is a package change
                        var minionId = data.Value<string>("id");
                        // Package changes arrive either under the nisysmgmt package tag or from a
                        // beacon watching the opkg status file. Both forms need an "id" in data.
                        if (minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Packages changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                            OnPackagesChanged(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Packages changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                        }
                    }
                    else if (tag.StartsWith("nisysmgmt/feed/change/", StringComparison.Ordinal) || (tag.EndsWith("/inotify//etc/opkg", StringComparison.Ordinal) && tag.StartsWith("salt/beacon/", StringComparison.Ordinal)))
                    {
                        // Message is a feed change
                        var minionId = data.Value<string>("id");
                        // As with packages, feed changes come from the nisysmgmt tag or from a
                        // beacon watching the opkg directory, and both need an "id".
                        if (minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Feeds changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                            OnFeedsChanged(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Feeds changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                        }
                    }
                    else if (tag.StartsWith("nisysmgmt/grains/update/", StringComparison.Ordinal)) 
                    {
                        // Message is a grains change
                        var minionId = data.Value<string>("id");
                        if (minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Grains changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                            OnGrainsChanged(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Grains changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                        }
                    }
                    else if (tag.StartsWith("nisysmgmt/sysapi/update/", StringComparison.Ordinal))
                    {
                        // Message is a sysapi info change
                        var minionId = data.Value<string>("id");
                        if (minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Sysapi info changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                            OnSysapiInfoChanged(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Sysapi info changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                        }
                    }
                    else if (tag.StartsWith("salt/beacon/", StringComparison.Ordinal) && tag.EndsWith("/network_settings/result", StringComparison.Ordinal))
                    {
                        // Message is a network settings change
                        var minionId = data.Value<string>("id");
                        if (minionId != null)
                        {
                            _logger.Log(_tracePoint, "Thread: '{0}' Network settings changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                            OnNetworkSettingsChanged(data);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Network settings changed on minion: '{1}'.", Thread.CurrentThread.ManagedThreadId, minionId);
                        }
                    }
                    else if (tag.StartsWith("salt/minion/pkg_progress", StringComparison.Ordinal))
                    {
                        // Progress messages nest the job fields: the outer data carries the minion
                        // "id", while an inner "data" dictionary holds "jid" and "progress_info".
                        // A missing inner dictionary makes the jid lookup throw. The connect
                        // branch above does not take this tag because that branch requires the tag
                        // to end in /start.
                        var jobData = data.Value<IDictionary<string, object>>("data");
                        var minionId = data.Value<string>("id");
                        var jobId = jobData.Value<string>("jid");
                        if (jobId != null && minionId != null)
                        {
                            // Message is a job progress
                            _logger.Log(_tracePoint, "Thread: '{0}' Job: '{1}' on minion: '{2}' is in progress.", Thread.CurrentThread.ManagedThreadId, jobId, minionId);
                            OnJobProgress(minionId, jobData);
                            _logger.Log(_tracePoint, "Thread: '{0}' COMPLETED Job: '{1}' on minion: '{2}' is in progress.", Thread.CurrentThread.ManagedThreadId, jobId, minionId);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged, then rethrown into the Task.Run task. This method
                    // does not await that task, so the exception does not reach the reader.
                    _logger.Error("Error while receiving a message from salt-api: '{0}'", ex);
                    throw;
                }
            });
        }

        /// <summary>
        /// Raises the NetworkSettingsChanged event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnNetworkSettingsChanged(IDictionary<string, object> data)
        {
            // changes is passed on as is and is null when the key is absent.
            var minionId = data.Value<string>("id");
            var changes = data.Value<IDictionary<string, object>>("changes");
            NetworkSettingsChanged?.Invoke(this, new NetworkSettingsChangedEventArgs()
            {
                MinionId = minionId,
                Changes = changes
            });
        }

        /// <summary>
        /// Raises the SysapiInfosChanged event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnSysapiInfoChanged(IDictionary<string, object> data)
        {
            var minionId = data.Value<string>("id");
            // The sysapi list sits two levels down at data.data. The null-conditional gives a null
            // Data when the inner dictionary is missing.
            var sysapiData = data.Value<IDictionary<string, object>>("data")?.Value<IList<object>>("data");
            SysapiInfoChanged?.Invoke(this, new SysapiInfoChangedEventArgs()
            {
                MinionId = minionId,
                Data = sysapiData
            });
        }

        /// <summary>
        /// Raises the GrainsChanged event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnGrainsChanged(IDictionary<string, object> data)
        {
            var minionId = data.Value<string>("id");
            // There is no null-conditional here, so a grains message without an inner "data"
            // dictionary throws and is only logged by MessageReceived.
            var grainsData = data.Value<IDictionary<string, object>>("data").Value<IDictionary<string, object>>("data");
            GrainsChanged?.Invoke(this, new GrainsChangedEventArgs()
            {
                MinionId = minionId,
                Data = grainsData
            });
        }

        /// <summary>
        /// Raises the FeedsChanged event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnFeedsChanged(IDictionary<string, object> data)
        {
            var minionId = data.Value<string>("id");
            // path and change are copied as strings and are null when absent.
            var path = data.Value<string>("path");
            var change = data.Value<string>("change");
            FeedsChanged?.Invoke(this, new FeedsChangedEventArgs()
            {
                MinionId = minionId,
                Change = change,
                Path = path
            });
        }

        /// <summary>
        /// Raises the PackagesChanged event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnPackagesChanged(IDictionary<string, object> data)
        {
            // Same extraction as OnFeedsChanged, but it raises PackagesChanged.
            var minionId = data.Value<string>("id");
            var path = data.Value<string>("path");
            var change = data.Value<string>("change");
            PackagesChanged?.Invoke(this, new PackagesChangedEventArgs()
            {
                MinionId = minionId,
                Change = change,
                Path = path
            });
        }

        /// <summary>
        /// Raise the MinionsDisconnected event.
        /// </summary>
        /// <param name="lostMinions"></param>
        /// <param name="stamp"></param>
        protected virtual void OnMinionsDisconnected(IList<string> lostMinions, DateTime stamp)
        {
            // One event carries every minion lost in a single presence message.
            MinionsDisconnected?.Invoke(this, new MinionsDisconnectedEventArgs()
            {
                LostMinions = lostMinions,
                Stamp = stamp
            });
        }

        /// <summary>
        /// Raise the MinionConnected event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnMinionConnected(IDictionary<string, object> data)
        {
            var minionId = data.Value<string>("id");
            // Throws before any event is raised when "_stamp" is missing or is not a boxed
            // DateTime.
            var stamp = data.Value<DateTime>("_stamp");

            MinionConnected?.Invoke(this, new MinionConnectedEventArgs()
                                                {
                                                    MinionId = minionId,
                                                    Stamp = stamp
                                                });
        }

        /// <summary>
        /// Raise the JobCompleted event.
        /// </summary>
        /// <param name="data"></param>
        protected virtual void OnJobCompleted(IDictionary<string, object> data)
        {
            var jid = data.Value<string>("jid");
            var id = data.Value<string>("id");
            var success = data.Value("success");
            // The as-cast yields null unless metadata deserialized as a concrete
            // Dictionary<string, object>.
            var metadata = data.Value("metadata") as Dictionary<string,object>;
            // Results without "success" raise no event, so subscribers never see them.
            if (success == null)
            {
                // In case of execution module, salt does not send a success param
                return;
            }

            // The dynamic casts make each helper's overload be chosen at run time from the value's
            // actual type: a dictionary, a list, or anything else as a single entry. For example,
            // a bool true becomes Success [true], and a retcode boxed as long 0 becomes RetCode
            // [0].
            var jobResult = new JobResultData
            {
                Jid = jid,
                Id = id,
                Metadata = metadata,
                Success = GetJobSuccess((dynamic)data.Value("success")),
                RetCode = GetJobReturnCode((dynamic)data.Value("retcode")),
                Return = GetJobReturnData((dynamic)data.Value("return"))
            };

            JobCompleted?.Invoke(this, new JobCompletedEventArgs
            {
                JobResult = jobResult
            });
        }

        /// <summary>
        /// Raise the JobProgress event.
        /// </summary>
        /// <param name="minionId"></param>
        /// <param name="data"></param>
        protected virtual void OnJobProgress(string minionId, IDictionary<string, object> data)
        {
            var jid = data.Value<string>("jid");
            // progress_info is null unless it deserialized as a concrete Dictionary<string,
            // object>.
            Dictionary<string, object> progressInfo = data.Value("progress_info") as Dictionary<string, object>;

            var jobProgress = new JobProgressData
            {
                Jid = jid,
                Id = minionId,
                ProgressInfo = progressInfo
            };

            JobProgress?.Invoke(this, new JobProgressEventArgs
            {
                JobProgress = jobProgress
            });
        }

        /// <summary>
        /// This method Disposes the Instance of ISaltClient.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose the service instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Only the reader is released; with disposing false only the flag is set.
                _sseClient.Dispose();
            }

            // Set after the reader is disposed; Reconnect checks it before restarting.
            _disposed = true;
        }

        #region Helper Functions

        /// <summary>
        /// Fallback when the value is neither a dictionary nor a list. A value that is not a bool
        /// throws InvalidCastException, which leaves OnJobCompleted and is logged by
        /// MessageReceived.
        /// </summary>
        private List<bool> GetJobSuccess(object data)
        {
            // single entry case - convert Object to List<bool>
            return new List<bool> { (bool)data };
        }

        private List<bool> GetJobSuccess(IDictionary<string, object> data)
        {
            if (data == null)
            {
                return null;
            }

            // Keys are dropped and only the values are kept, in the dictionary's enumeration
            // order. Every value must be a boxed bool.
            return data.Select(pair => (bool)pair.Value).ToList();
        }

        private List<bool> GetJobSuccess(IList<object> data)
        {
            if (data == null)
            {
                return null;
            }

            // Cast throws InvalidCastException when any element is not a boxed bool.
            return data.Cast<bool>().ToList();
        }

        private List<int> GetJobReturnCode(IDictionary<string, object> data)
        {
            if (data == null)
            {
                return null;
            }

            // Each value is converted on its own, so one bad entry becomes -1 without affecting
            // the others.
            return data.Select(pair => GetJobReturnCodeAsInteger(pair.Value)).ToList();
        }

        /// <summary>
        /// Fallback for a value that is neither a dictionary nor a list; it becomes a one-element
        /// list through the same conversion.
        /// </summary>
        private List<int> GetJobReturnCode(object data)
        {
            // single entry case - convert Object to List<int>
            return new List<int> { GetJobReturnCodeAsInteger(data) };
        }

        private List<int> GetJobReturnCode(IList<object> data)
        {
            if (data == null)
            {
                return null;
            }

            return data.Select(o => GetJobReturnCodeAsInteger(o)).ToList();
        }

        /// <summary>
        /// Expects the code boxed as long, so a boxed long 2 gives 2. Null makes Value throw
        /// InvalidOperationException, and a boxed int or a string throws InvalidCastException. Both
        /// cases give -1.
        /// </summary>
        private int GetJobReturnCodeAsInteger(object returnCode)
        {
            // null return code is set in the event of a local call
            try
            {
                return (int)((long?)returnCode).Value;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is InvalidOperationException)
            {
                // Set the return code to -1 when an exception occurs for granularity
                return DefaultStatusCode;
            }
        }

        /// <summary>
        /// Fallback for any other value: it is wrapped in a one-element list unchanged.
        /// </summary>
        private List<object> GetJobReturnData(object data)
        {
            // single entry case - convert Object to List<object>
            return new List<object> { data };
        }

        private List<object> GetJobReturnData(IDictionary<string, object> data)
        {
            if (data == null)
            {
                return null;
            }

            // Keys are dropped; only the values are kept, in enumeration order.
            return data.Select(pair => pair.Value).ToList();
        }

        private List<object> GetJobReturnData(IList<object> data)
        {
            if (data == null)
            {
                return null;
            }

            // ToList builds a new list, so the event data does not share the payload's list
            // instance.
            return data.ToList();
        }

        #endregion Helper Functions
    }

    /// <summary>
    /// Lookup helpers used on every deserialized payload in this file.
    /// </summary>
    internal static class StringObjectDictionaryExtensions
    {
        /// <summary>
        /// A missing key leaves value null, which casts to null for reference types but throws
        /// NullReferenceException for value types such as DateTime. A present value of another type
        /// throws InvalidCastException. Calling this on a null dictionary also throws.
        /// </summary>
        internal static TValue Value<TValue>(this IDictionary<string, object> data, string key)
        {
            data.TryGetValue(key, out var value);
            return (TValue)value;
        }

        /// <summary>
        /// Untyped form for callers that inspect or cast the value themselves.
        /// </summary>
        internal static object Value(this IDictionary<string, object> data, string key)
        {
            return Value<object>(data, key);
        }
    }
}
