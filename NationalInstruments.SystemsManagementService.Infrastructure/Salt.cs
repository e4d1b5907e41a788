// Written new (service infrastructure library, not in the tree): the client of the salt master's REST API (the
// master is an outside server that commands the systems; this is its client, at the configured host and port), and
// the listeners that turn the master's events into the service's events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.SystemLink.Logging;
using NationalInstruments.SystemsManagementService.Infrastructure.Events;
using NationalInstruments.SystemsManagementService.Infrastructure.Extensions;
using NationalInstruments.SystemsManagementService.Infrastructure.Jobs;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Salt
{
    /// <summary>
    /// Connection and sign-in settings for the master's REST API: SaltApiSession sends User,
    /// Password and ExternalAuth in its login request and uses BaseUri as the base address of its
    /// HttpClient.
    /// </summary>
    public interface ISaltSettings
    {
        /// <summary>
        /// Sent as "username" in the login request.
        /// </summary>
        string User { get; }

        /// <summary>
        /// Sent as "password" in the login request.
        /// </summary>
        string Password { get; }

        /// <summary>
        /// The master's authentication backend the user signs in with ("pam", "auto", ...).
        /// </summary>
        string ExternalAuth { get; }

        /// <summary>
        /// In SaltSettings, true makes BaseUri use https, and false makes it use http.
        /// </summary>
        bool Secure { get; }

        string Host { get; }

        int Port { get; }

        /// <summary>
        /// Whether reconnecting waits longer after each failed attempt.
        /// </summary>
        bool ExponentialBackOffRetry { get; }

        /// <summary>
        /// Every API path ("login", "events" and the empty path that commands are posted to) is
        /// resolved against this root.
        /// </summary>
        Uri BaseUri { get; }
    }

    /// <summary>
    /// Holds the settings exactly as they are passed in, with no checks; the values cannot change
    /// after construction.
    /// </summary>
    public class SaltSettings : ISaltSettings
    {
        public SaltSettings(string user, string password, string externalAuth, bool secure, string host, int port, bool exponentialBackOffRetry)
        {
            User = user;
            Password = password;
            ExternalAuth = externalAuth;
            Secure = secure;
            Host = host;
            Port = port;
            ExponentialBackOffRetry = exponentialBackOffRetry;
        }

        public string User { get; }

        public string Password { get; }

        public string ExternalAuth { get; }

        public bool Secure { get; }

        public string Host { get; }

        public int Port { get; }

        public bool ExponentialBackOffRetry { get; }

        public Uri BaseUri => new Uri($"{(Secure ? "https" : "http")}://{Host}:{Port}/");
    }

    /// <summary>
    /// Tells ManageKeysAsync what to do with a system's key. Accept maps to the wheel function
    /// key.accept and Reject to key.reject; any other value except Pending maps to key.delete, and
    /// Pending sends no command.
    /// </summary>
    public enum ManageKeysAction
    {
        /// <summary>
        /// Leaves the key waiting for approval.
        /// </summary>
        Pending,
        Accept,
        Reject,
        Delete
    }

    /// <summary>
    /// One requested key action; ManageKeysAsync sends Id as the "match" argument of the wheel
    /// command.
    /// </summary>
    public class MinionKeyActionRequestModel
    {
        public string Id { get; set; }

        public string Workspace { get; set; }

        public ManageKeysAction Action { get; set; }
    }

    /// <summary>
    /// Filled by ManageKeysAsync. Pending actions, and Reject or Delete actions that succeed, show
    /// up in neither list.
    /// </summary>
    public class MinionKeyActionResponseModel
    {
        /// <summary>
        /// Ids for which the wheel command's return did not list the id under any key state.
        /// </summary>
        public IEnumerable<string> FailedIds { get; set; } = new List<string>();

        /// <summary>
        /// The systems whose key is now accepted by an Accept action.
        /// </summary>
        public IEnumerable<string> ActivateAcceptSucceededIds { get; set; } = new List<string>();
    }

    /// <summary>
    /// Counts only, computed by GetSaltKeysAsync from the sizes of the dictionaries in
    /// SaltKeysResultDetailed.
    /// </summary>
    public class SaltKeysResult
    {
        public int AcceptedCount { get; set; }

        public int PendingCount { get; set; }

        public int RejectedCount { get; set; }

        /// <summary>
        /// Taken from the "minions_denied" section of the key.finger result.
        /// </summary>
        public int DeniedCount { get; set; }
    }

    /// <summary>
    /// The keys the master holds, by state: system id to key fingerprint.
    /// </summary>
    public class SaltKeysResultDetailed
    {
        /// <summary>
        /// Comes from the "minions" section of key.finger. Each dictionary starts out empty, so a
        /// missing section gives a count of zero rather than a null.
        /// </summary>
        public Dictionary<string, string> MinionsAccepted { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Comes from the "minions_pre" section, which holds keys still waiting for approval.
        /// </summary>
        public Dictionary<string, string> MinionsPending { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Comes from the "minions_rejected" section.
        /// </summary>
        public Dictionary<string, string> MinionsRejected { get; set; } = new Dictionary<string, string>();

        public Dictionary<string, string> MinionsDenied { get; set; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// The keys of the systems, by state (system id to key fingerprint).
    /// </summary>
    public class KeysResult
    {
        /// <summary>
        /// Unlike SaltKeysResultDetailed, these dictionaries have no initializer, so they are null
        /// until they are set.
        /// </summary>
        public Dictionary<string, string> MinionsApproved { get; set; }

        public Dictionary<string, string> MinionsPending { get; set; }

        public Dictionary<string, string> MinionsRejected { get; set; }

        public Dictionary<string, string> MinionsDenied { get; set; }
    }

    /// <summary>
    /// Success is true only when the runner's result is the JSON literal true.
    /// </summary>
    public class RabbitMQCredentialsResult
    {
        public bool Success { get; set; }
    }

    /// <summary>
    /// Commands sent to the master over its REST API. Each call ends up as a single low-state
    /// command sent through SaltApiSession.Run.
    /// </summary>
    public interface ISaltClient : IDisposable
    {
        /// <summary>
        /// Sends the job (its functions with their arguments) to its system; the result comes back as an event.
        /// </summary>
        Task ExecuteJobAsync(JobEntry job);

        /// <summary>
        /// Only counts; see GetSaltKeysDetailedAsync for the single wheel call behind it.
        /// </summary>
        Task<SaltKeysResult> GetSaltKeysAsync(string orgId);

        Task<SaltKeysResultDetailed> GetSaltKeysDetailedAsync(string orgId);

        /// <summary>
        /// Actions are carried out one after another, in input order, with one command per action.
        /// </summary>
        Task<MinionKeyActionResponseModel> ManageKeysAsync(string orgId, IEnumerable<MinionKeyActionRequestModel> keyActions);

        /// <summary>
        /// A new key pair for the system, already accepted by the master.
        /// </summary>
        Task<(string PublicKey, string PrivateKey)> GenerateApprovedKeys(string orgId, string minionId);

        /// <summary>
        /// The fingerprint of the master's own public key.
        /// </summary>
        Task<string> GetSaltMasterFingerprint(string orgId);

        /// <summary>
        /// Makes sure the system has message-bus credentials on the master.
        /// </summary>
        Task<RabbitMQCredentialsResult> ValidateOrCreateRabbitMQCredentials(string orgId, string minionId);

        /// <summary>
        /// Forgets what the master cached about the systems.
        /// </summary>
        Task DeleteMinionsSaltData(string orgId, IEnumerable<string> minionIds);

        /// <summary>
        /// Signs in to the master's API; the events themselves are read by the <see cref="ISaltListener"/>.
        /// </summary>
        Task ListenForEvents();
    }

    /// <summary>
    /// Raised for the tag "salt/presence/present".
    /// </summary>
    public class MinionsPresentEventArgs : EventArgs
    {
        public string OrgId { get; set; }

        /// <summary>
        /// Filled from the event's "present" list. Items that are not strings become null entries.
        /// </summary>
        public IEnumerable<string> PresentMinions { get; set; } = new List<string>();

        /// <summary>
        /// The event's "_stamp" read as UTC, or the current UTC time when the stamp is missing or
        /// cannot be parsed.
        /// </summary>
        public DateTime Stamp { get; set; }
    }

    public class MinionConnectedEventArgs : EventArgs
    {
        public string OrgId { get; set; }

        public string MinionId { get; set; }

        public DateTime Stamp { get; set; }
    }

    /// <summary>
    /// Raised for the tag "salt/presence/change" with the event's "lost" list; it is read-only
    /// after construction.
    /// </summary>
    public class MinionsDisconnectedEventArgs : EventArgs
    {
        public MinionsDisconnectedEventArgs(IEnumerable<string> lostMinions, DateTime stamp, string orgId)
        {
            LostMinions = lostMinions;
            Stamp = stamp;
            OrgId = orgId;
        }

        public IEnumerable<string> LostMinions { get; }

        public DateTime Stamp { get; }

        public string OrgId { get; }
    }

    /// <summary>
    /// A system's own event about part of its data.
    /// </summary>
    public abstract class MinionDataEventArgs : EventArgs
    {
        /// <summary>
        /// Taken from the event data's "orgId" field; it is null when that field is missing or is
        /// not a string.
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        /// The second segment of a "nisysmgmt/&lt;system&gt;/&lt;kind&gt;" tag.
        /// </summary>
        public string MinionId { get; set; }
    }

    /// <summary>
    /// Data is the event's "data" object, or null when it is missing or is not an object.
    /// </summary>
    public class GrainsChangedEventArgs : MinionDataEventArgs
    {
        public Dictionary<string, object> Data { get; set; }
    }

    /// <summary>
    /// Data is never null: OnMinionEvent also falls back to an empty dictionary.
    /// </summary>
    public class StatusChangedEventArgs : MinionDataEventArgs
    {
        public Dictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
    }

    public class FeedsChangedEventArgs : MinionDataEventArgs
    {
        /// <summary>
        /// What changed in the feed configuration (the file-system change the system saw).
        /// </summary>
        public string Change { get; set; }
    }

    /// <summary>
    /// Carries only the organization and the system; nothing from the event's data is passed along.
    /// </summary>
    public class PackagesChangedEventArgs : MinionDataEventArgs
    {
    }

    public class SysapiInfoChangedEventArgs : MinionDataEventArgs
    {
        /// <summary>
        /// The system's new properties, or null when they have to be asked for.
        /// </summary>
        public object Data { get; set; }
    }

    /// <summary>
    /// Turns the master's events into typed .NET events. Subscribers run one at a time, in the
    /// order the events arrive.
    /// </summary>
    public interface ISaltListener : IDisposable
    {
        /// <summary>
        /// Raised on every successful connection to the event source, including each reconnection,
        /// not just the first.
        /// </summary>
        event AsyncEventHandler<EventArgs> Connected;

        event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        event AsyncEventHandler<JobProgressEventArgs> JobProgress;

        event AsyncEventHandler<MinionsPresentEventArgs> MinionsPresent;

        event AsyncEventHandler<MinionsDisconnectedEventArgs> MinionsDisconnected;

        event AsyncEventHandler<GrainsChangedEventArgs> GrainsChanged;

        event AsyncEventHandler<StatusChangedEventArgs> StatusChanged;

        event AsyncEventHandler<FeedsChangedEventArgs> FeedsChanged;

        event AsyncEventHandler<PackagesChangedEventArgs> PackagesChanged;

        event AsyncEventHandler<SysapiInfoChangedEventArgs> SysapiInfoChanged;

        /// <summary>
        /// True from OnConnected until the source ends or fails, or until Dispose is called.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Starts reading the master's events (and reconnects when the stream ends); completes once connected.
        /// </summary>
        Task ListenForEvents();
    }

    /// <summary>
    /// Bundles what the job and system code needs in order to talk to the master.
    /// </summary>
    public interface ISaltClientContext : IDisposable
    {
        ILogger Logger { get; }

        ISaltClient Client { get; }

        ISaltListener Listener { get; }

        /// <summary>
        /// The unit the retry delays are counted in.
        /// </summary>
        TimeSpan SecondUnit { get; }

        /// <summary>
        /// The master's user that jobs run as.
        /// </summary>
        string SaltUser { get; }
    }

    /// <summary>
    /// Signs in to the master's REST API and sends it low-state commands (a list of {client, fun, ...}).
    /// </summary>
    public class SaltApiSession : IDisposable
    {
        /// <summary>
        /// The header that carries the session token, both on each command and on the event-stream
        /// request.
        /// </summary>
        public const string TokenHeader = "X-Auth-Token";

        private readonly ISaltSettings _settings;
        /// <summary>
        /// Lets only one caller into GetToken at a time, so concurrent callers never sign in at the
        /// same moment and all of them read the same _token.
        /// </summary>
        private readonly SemaphoreSlim _loginLock = new SemaphoreSlim(1, 1);
        /// <summary>
        /// The cached session token; it stays null until the first successful login.
        /// </summary>
        private string _token;

        public SaltApiSession(ISaltSettings settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
            // Client-side timeouts are turned off, so a request waits as long as the master takes
            // to answer; SSESaltListener sends its long-lived "events" request through this same
            // HttpClient.
            HttpClient = new HttpClient { BaseAddress = settings.BaseUri, Timeout = Timeout.InfiniteTimeSpan };
        }

        public HttpClient HttpClient { get; }

        /// <summary>
        /// Returns the cached token unless there is none yet or renew is true; otherwise it signs
        /// in again. A failed login throws from EnsureSuccessStatusCode, leaves the previous token
        /// cached and still releases the lock.
        /// </summary>
        public async Task<string> GetToken(bool renew = false)
        {
            await _loginLock.WaitAsync().ConfigureAwait(false);
            try
            {
                if (_token == null || renew)
                {
                    // Posts {"username", "password", "eauth"} as JSON to "login" beneath BaseUri.
                    using var response = await HttpClient.PostAsJsonAsync("login", new { username = _settings.User, password = _settings.Password, eauth = _settings.ExternalAuth }).ConfigureAwait(false);
                    response.EnsureSuccessStatusCode();
                    using var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                    // Reads the token from the first element of the reply's "return" array. If a
                    // property is missing, GetProperty throws, and no token is stored.
                    _token = body.RootElement.GetProperty("return")[0].GetProperty("token").GetString();
                }

                return _token;
            }
            finally
            {
                _loginLock.Release();
            }
        }

        /// <summary>
        /// Runs one command and returns its result (the first element of "return"); a refused token is renewed once.
        /// </summary>
        public async Task<JsonElement> Run(object lowState)
        {
            // Attempt 0 uses the cached token. If the master answers 401, the loop runs once more
            // with renew set, which signs in again. A second 401 reaches EnsureSuccessStatusCode
            // and throws, so the loop runs at most twice.
            for (var attempt = 0; ; attempt++)
            {
                // A new request is built on every attempt because an HttpRequestMessage cannot be
                // sent twice. The body is a one-element JSON array, since the API takes a list of
                // commands; only the first result is read back.
                using var request = new HttpRequestMessage(HttpMethod.Post, string.Empty) { Content = JsonContent.Create(new[] { lowState }) };
                request.Headers.Add(TokenHeader, await GetToken(renew: attempt > 0).ConfigureAwait(false));
                using var response = await HttpClient.SendAsync(request).ConfigureAwait(false);
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && attempt == 0)
                {
                    continue;
                }

                response.EnsureSuccessStatusCode();
                using var body = JsonDocument.Parse(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                // Clone keeps the element valid after the JsonDocument that owns it is disposed at
                // the end of this scope.
                return body.RootElement.GetProperty("return")[0].Clone();
            }
        }

        /// <summary>
        /// After this, both GetToken and Run fail, because the HttpClient and the lock are gone.
        /// </summary>
        public void Dispose()
        {
            HttpClient.Dispose();
            _loginLock.Dispose();
        }
    }

    /// <summary>
    /// Builds a low-state dictionary for each operation and sends it through its own
    /// SaltApiSession. Key operations go through the wheel client by way of Wheel, and WheelReturn
    /// unwraps their results.
    /// </summary>
    public class SaltClient : ISaltClient
    {
        private readonly SaltApiSession _session;
        private readonly ILogger _logger;

        public SaltClient(ISaltSettings settings, ILogger logger)
        {
            _session = new SaltApiSession(settings);
            _logger = logger;
        }

        /// <summary>
        /// local_async returns at once, before the job runs. The results come back later as
        /// "salt/job/&lt;jid&gt;/ret/&lt;system&gt;" events, which SaltListenerBase turns into
        /// JobCompleted; sending the job's own Jid lets those events be matched to it.
        /// </summary>
        public async Task ExecuteJobAsync(JobEntry job)
        {
            // When Arg is null, an empty argument list is sent for each function. For example, Fun
            // ["a","b"] gives arg [[],[]], so there is one list per function.
            var result = await _session.Run(new Dictionary<string, object>
            {
                ["client"] = "local_async",
                ["tgt"] = job.Config.Tgt,
                ["tgt_type"] = "list",
                ["fun"] = job.Config.Fun,
                ["arg"] = job.Config.Arg ?? job.Config.Fun.Select(_ => new List<object>()).ToList(),
                ["jid"] = job.Jid,
                ["metadata"] = job.Metadata,
            }).ConfigureAwait(false);
            // A JsonElement's ToString gives its JSON text, so the master's immediate reply is
            // logged as it came back.
            _logger.LogDebug($"[Salt] Job {job.Jid} sent to {string.Join(",", job.Config.Tgt)}: {result}");
        }

        /// <summary>
        /// Makes a single wheel call through GetSaltKeysDetailedAsync and keeps only the sizes of
        /// its four sections.
        /// </summary>
        public async Task<SaltKeysResult> GetSaltKeysAsync(string orgId)
        {
            var keys = await GetSaltKeysDetailedAsync(orgId).ConfigureAwait(false);
            return new SaltKeysResult
            {
                AcceptedCount = keys.MinionsAccepted.Count,
                PendingCount = keys.MinionsPending.Count,
                RejectedCount = keys.MinionsRejected.Count,
                DeniedCount = keys.MinionsDenied.Count,
            };
        }

        public async Task<SaltKeysResultDetailed> GetSaltKeysDetailedAsync(string orgId)
        {
            // key.finger with match "*" asks for every key. The result is grouped by state, and
            // each state maps a system id to its fingerprint.
            var keys = WheelReturn(await _session.Run(Wheel("key.finger", new Dictionary<string, object> { ["match"] = "*" })).ConfigureAwait(false));
            return new SaltKeysResultDetailed
            {
                MinionsAccepted = Fingerprints(keys, "minions"),
                MinionsPending = Fingerprints(keys, "minions_pre"),
                MinionsRejected = Fingerprints(keys, "minions_rejected"),
                MinionsDenied = Fingerprints(keys, "minions_denied"),
            };
        }

        /// <summary>
        /// Accept, Reject and Delete act on the key on the master; Pending leaves it as it is. An action fails when
        /// the master has no key of that system to act on.
        /// </summary>
        public async Task<MinionKeyActionResponseModel> ManageKeysAsync(string orgId, IEnumerable<MinionKeyActionRequestModel> keyActions)
        {
            // Results are collected across all actions. An exception from Run ends the whole call,
            // so the caller gets no partial result for the actions already done.
            var failed = new List<string>();
            var accepted = new List<string>();
            foreach (var keyAction in keyActions)
            {
                if (keyAction.Action == ManageKeysAction.Pending)
                {
                    continue;
                }

                // Delete, like any value other than Accept or Reject, falls through to key.delete.
                var fun = keyAction.Action switch
                {
                    ManageKeysAction.Accept => "key.accept",
                    ManageKeysAction.Reject => "key.reject",
                    _ => "key.delete",
                };
                var changed = WheelReturn(await _session.Run(Wheel(fun, new Dictionary<string, object> { ["match"] = keyAction.Id })).ConfigureAwait(false));
                // The return is treated as an object whose values are lists of ids. The action
                // counts as done only when one of those lists contains exactly this id. For
                // example, accepting sys1 and getting {"minions":["sys1"]} means done, while an
                // empty object means failed.
                var done = changed.ValueKind == JsonValueKind.Object
                    && changed.EnumerateObject().Any(state => state.Value.ValueKind == JsonValueKind.Array
                        && state.Value.EnumerateArray().Any(id => id.GetString() == keyAction.Id));
                if (!done)
                {
                    failed.Add(keyAction.Id);
                }
                else if (keyAction.Action == ManageKeysAction.Accept)
                {
                    accepted.Add(keyAction.Id);
                }
            }

            return new MinionKeyActionResponseModel { FailedIds = failed, ActivateAcceptSucceededIds = accepted };
        }

        /// <summary>
        /// The wheel's key.gen_accept creates a key pair and stores the public key as accepted
        /// under id_. Setting force makes it overwrite a key that was already accepted for that id
        /// instead of returning nothing.
        /// </summary>
        public async Task<(string PublicKey, string PrivateKey)> GenerateApprovedKeys(string orgId, string minionId)
        {
            var keys = WheelReturn(await _session.Run(Wheel("key.gen_accept", new Dictionary<string, object> { ["id_"] = minionId, ["force"] = true })).ConfigureAwait(false));
            // Reads the "pub" and "priv" key text; GetProperty throws if either one is missing.
            return (keys.GetProperty("pub").GetString(), keys.GetProperty("priv").GetString());
        }

        public async Task<string> GetSaltMasterFingerprint(string orgId)
        {
            // Takes the value of the first entry under "local". If "local" has no entries, First
            // throws.
            var fingers = WheelReturn(await _session.Run(Wheel("key.finger_master", new Dictionary<string, object>())).ConfigureAwait(false));
            return fingers.GetProperty("local").EnumerateObject().First().Value.GetString();
        }

        public async Task<RabbitMQCredentialsResult> ValidateOrCreateRabbitMQCredentials(string orgId, string minionId)
        {
            // The runner client runs this function on the master itself, not on the systems. Any
            // result other than the literal true, including a string or an object, gives Success
            // false.
            var result = await _session.Run(new Dictionary<string, object>
            {
                ["client"] = "runner",
                ["fun"] = "nisysmgmt.ensure_amqp_credentials",
                ["minion_id"] = minionId,
            }).ConfigureAwait(false);
            return new RabbitMQCredentialsResult { Success = result.ValueKind == JsonValueKind.True };
        }

        public async Task DeleteMinionsSaltData(string orgId, IEnumerable<string> minionIds)
        {
            // Clears the master's cache for the listed ids. The result is not read, so only an
            // exception from Run signals a failure.
            await _session.Run(new Dictionary<string, object>
            {
                ["client"] = "runner",
                ["fun"] = "cache.clear_all",
                ["tgt"] = minionIds.ToList(),
                ["tgt_type"] = "list",
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Only signs in, which warms the cached token; a login failure throws here. The events
        /// themselves come from the ISaltListener.
        /// </summary>
        public async Task ListenForEvents()
        {
            await _session.GetToken().ConfigureAwait(false);
            _logger.LogInfo("[Salt] Signed in to the salt API.");
        }

        public void Dispose() => _session.Dispose();

        /// <summary>
        /// Adds client and fun to the given dictionary and returns that same dictionary, which is
        /// why each caller passes in a newly made one.
        /// </summary>
        private static Dictionary<string, object> Wheel(string fun, Dictionary<string, object> arguments)
        {
            arguments["client"] = "wheel";
            arguments["fun"] = fun;
            return arguments;
        }

        /// <summary>
        /// A wheel command answers {data: {return: ..., success: ...}}.
        /// </summary>
        private static JsonElement WheelReturn(JsonElement result)
            => result.GetProperty("data").GetProperty("return");

        /// <summary>
        /// A missing section, or one that is not an object, gives an empty dictionary; otherwise
        /// each key name maps to its fingerprint string.
        /// </summary>
        private static Dictionary<string, string> Fingerprints(JsonElement keys, string state)
            => keys.TryGetProperty(state, out var entries) && entries.ValueKind == JsonValueKind.Object
                ? entries.EnumerateObject().ToDictionary(entry => entry.Name, entry => entry.Value.GetString())
                : new Dictionary<string, string>();
    }

    /// <summary>
    /// Turns the master's events (a tag and its data) into the listener's events; the sources of the events are the
    /// subclasses'.
    /// </summary>
    public abstract class SaltListenerBase : ISaltListener
    {
        /// <summary>
        /// Cancelled by Dispose. This ends the reconnect loop, any pending retry delay, and the
        /// reads and sends that subclasses pass Stopping to.
        /// </summary>
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        /// <summary>
        /// Completed only by the first OnConnected; later reconnections do not change it.
        /// RunContinuationsAsynchronously keeps the code waiting on ListenForEvents from running
        /// inline inside OnConnected on the listener's thread.
        /// </summary>
        private readonly TaskCompletionSource<bool> _firstConnected = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        /// <summary>
        /// The running Listen loop, started once.
        /// </summary>
        private Task _listening;

        protected SaltListenerBase(ILogger logger)
        {
            Logger = logger;
        }

        public event AsyncEventHandler<EventArgs> Connected;

        public event AsyncEventHandler<JobCompletedEventArgs> JobCompleted;

        public event AsyncEventHandler<JobProgressEventArgs> JobProgress;

        public event AsyncEventHandler<MinionsPresentEventArgs> MinionsPresent;

        public event AsyncEventHandler<MinionsDisconnectedEventArgs> MinionsDisconnected;

        public event AsyncEventHandler<GrainsChangedEventArgs> GrainsChanged;

        public event AsyncEventHandler<StatusChangedEventArgs> StatusChanged;

        public event AsyncEventHandler<FeedsChangedEventArgs> FeedsChanged;

        public event AsyncEventHandler<PackagesChangedEventArgs> PackagesChanged;

        public event AsyncEventHandler<SysapiInfoChangedEventArgs> SysapiInfoChanged;

        public bool IsConnected { get; private set; }

        protected ILogger Logger { get; }

        protected CancellationToken Stopping => _stop.Token;

        /// <summary>
        /// The first call starts Listen on the thread pool, and later calls reuse it. The returned
        /// task completes on the first successful connection and stays pending while connection
        /// attempts keep failing.
        /// </summary>
        public Task ListenForEvents()
        {
            _listening ??= Task.Run(Listen);
            return _firstConnected.Task;
        }

        /// <summary>
        /// Reads events until the source ends or fails; each one goes to <see cref="OnEvent"/>.
        /// </summary>
        protected abstract Task ReadEvents();

        /// <summary>
        /// The delay before the given reconnection attempt (1, 2, ...).
        /// </summary>
        protected abstract TimeSpan RetryDelay(int attempt);

        /// <summary>
        /// Subclasses call this once their source is open, before they pass any event to OnEvent.
        /// </summary>
        protected async Task OnConnected()
        {
            IsConnected = true;
            _firstConnected.TrySetResult(true);
            await Raise(Connected, EventArgs.Empty).ConfigureAwait(false);
        }

        /// <summary>
        /// Dispatches one event by its tag: job returns and progress, presence, and the systems' own data events
        /// ("nisysmgmt/&lt;system&gt;/grains", ".../status", ".../feeds", ".../packages", ".../sysapi").
        /// </summary>
        protected async Task OnEvent(string tag, JsonElement data)
        {
            // For example, "salt/job/123/ret/sys1" splits into five parts: parts[2] "123" is the
            // jid and parts[4] "sys1" is the system.
            var parts = tag.Split('/');
            // An object payload is converted with ToObject. Any other kind, such as a default
            // JsonElement passed for missing data, gives an empty dictionary, so the lookups below
            // do not need a null check.
            var values = data.ValueKind == JsonValueKind.Object ? ToObject(data) as Dictionary<string, object> : new Dictionary<string, object>();
            var orgId = values.TryGetValue("orgId", out var org) ? org as string : null;
            if (parts.Length >= 5 && parts[0] == "salt" && parts[1] == "job" && parts[3] == "ret")
            {
                await Raise(JobCompleted, new JobCompletedEventArgs { JobResult = ToJobResult(parts[2], parts[4], values) }).ConfigureAwait(false);
            }
            else if (parts.Length >= 5 && parts[0] == "salt" && parts[1] == "job" && parts[3] == "prog")
            {
                // ProgressInfo carries the whole payload unchanged.
                await Raise(JobProgress, new JobProgressEventArgs { JobProgress = new JobProgressData { Jid = parts[2], Id = parts[4], ProgressInfo = values } }).ConfigureAwait(false);
            }
            else if (tag == "salt/presence/present")
            {
                await Raise(MinionsPresent, new MinionsPresentEventArgs { OrgId = orgId, PresentMinions = Strings(values, "present"), Stamp = Stamp(values) }).ConfigureAwait(false);
            }
            else if (tag == "salt/presence/change")
            {
                await Raise(MinionsDisconnected, new MinionsDisconnectedEventArgs(Strings(values, "lost"), Stamp(values), orgId)).ConfigureAwait(false);
            }
            else if (parts.Length == 3 && parts[0] == "nisysmgmt")
            {
                await OnMinionEvent(parts[1], parts[2], orgId, values).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Takes the payload's "data" field and hands it on as-is, or cast, depending on the kind;
        /// unknown kinds raise nothing.
        /// </summary>
        private Task OnMinionEvent(string minionId, string kind, string orgId, Dictionary<string, object> values)
        {
            values.TryGetValue("data", out var payload);
            return kind switch
            {
                "grains" => Raise(GrainsChanged, new GrainsChangedEventArgs { OrgId = orgId, MinionId = minionId, Data = payload as Dictionary<string, object> }),
                "status" => Raise(StatusChanged, new StatusChangedEventArgs { OrgId = orgId, MinionId = minionId, Data = payload as Dictionary<string, object> ?? new Dictionary<string, object>() }),
                "feeds" => Raise(FeedsChanged, new FeedsChangedEventArgs { OrgId = orgId, MinionId = minionId, Change = values.TryGetValue("change", out var change) ? change as string : null }),
                "packages" => Raise(PackagesChanged, new PackagesChangedEventArgs { OrgId = orgId, MinionId = minionId }),
                "sysapi" => Raise(SysapiInfoChanged, new SysapiInfoChangedEventArgs { OrgId = orgId, MinionId = minionId, Data = payload }),
                _ => Task.CompletedTask,
            };
        }

        /// <summary>
        /// A job's return on one system: per function its return value, return code and success. A single function's
        /// plain values count as lists of one.
        /// </summary>
        private static JobResultData ToJobResult(string jid, string minionId, Dictionary<string, object> values)
        {
            // A return that is not a list becomes a list of one item, and a missing return gives
            // [null].
            var returns = AsList(values.TryGetValue("return", out var ret) ? ret : null);
            // Each return code is converted with Convert.ToInt32, with null counted as 0, so a
            // missing retcode gives [0] and retcode 2 gives [2].
            var retcodes = AsList(values.TryGetValue("retcode", out var code) ? code : null).Select(c => Convert.ToInt32(c ?? 0)).ToList();
            // When "success" is present, only a real boolean true counts as success. Otherwise
            // success is derived from the codes, so retcode [0,1] gives [true,false].
            var success = values.TryGetValue("success", out var ok)
                ? AsList(ok).Select(s => s is bool b && b).ToList()
                : retcodes.Select(c => c == 0).ToList();
            // Metadata is the "metadata" object that ExecuteJobAsync sent with the job, or null
            // when it is missing or is not an object.
            return new JobResultData
            {
                Jid = jid,
                Id = minionId,
                Metadata = values.TryGetValue("metadata", out var metadata) ? metadata as Dictionary<string, object> : null,
                Return = returns,
                RetCode = retcodes,
                Success = success,
            };
        }

        /// <summary>
        /// A null value becomes [null], not an empty list.
        /// </summary>
        private static List<object> AsList(object value) => value is List<object> list ? list : new List<object> { value };

        /// <summary>
        /// A missing key, or a value that is not a list, gives an empty list; list items that are
        /// not strings become nulls.
        /// </summary>
        private static IEnumerable<string> Strings(Dictionary<string, object> values, string key)
            => values.TryGetValue(key, out var list) && list is List<object> items ? items.Select(item => item as string).ToList() : new List<string>();

        /// <summary>
        /// A stamp with no offset is taken as UTC, and one with an offset is converted to UTC; the
        /// Kind is then set to Utc.
        /// </summary>
        private static DateTime Stamp(Dictionary<string, object> values)
            => values.TryGetValue("_stamp", out var stamp) && stamp is string text && DateTime.TryParse(text, null, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal, out var time)
                ? DateTime.SpecifyKind(time, DateTimeKind.Utc)
                : DateTime.UtcNow;

        /// <summary>
        /// The raw JSON is deserialized again using the shared options from JsonUtilities.
        /// </summary>
        private static object ToObject(JsonElement element) => JsonSerializer.Deserialize<object>(element.GetRawText(), JsonUtilities.SerializerOptions);

        /// <summary>
        /// A subscriber's exception is logged and swallowed, so one failing handler does not stop
        /// the stream or make it reconnect.
        /// </summary>
        private async Task Raise<TArgs>(AsyncEventHandler<TArgs> handler, TArgs args)
        {
            try
            {
                await handler.InvokeAsync(this, args).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Logger.LogError($"[Salt] Handling a {typeof(TArgs).Name} failed: {ex}");
            }
        }

        /// <summary>
        /// When ReadEvents returns normally, attempt resets to 0, so the next delay is the
        /// first-attempt delay; each failure increases it. Once a stop is requested, an exception
        /// is no longer caught and ends the loop.
        /// </summary>
        private async Task Listen()
        {
            var attempt = 0;
            while (!_stop.IsCancellationRequested)
            {
                try
                {
                    await ReadEvents().ConfigureAwait(false);
                    attempt = 0;
                }
                catch (Exception ex) when (!_stop.IsCancellationRequested)
                {
                    Logger.LogError($"[Salt] Reading the master's events failed: {ex.Message}");
                }

                // Cleared whether the source ended normally or failed, before the wait.
                IsConnected = false;
                try
                {
                    // With exponential back-off and three failures in a row, this waits 1s, then
                    // 2s, then 4s. A cancellation from Dispose ends the loop quietly.
                    await Task.Delay(RetryDelay(++attempt), _stop.Token).ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Cancels first, so the loop does not reconnect while the subclass's source is being
        /// released.
        /// </summary>
        public void Dispose()
        {
            _stop.Cancel();
            IsConnected = false;
            DisposeSource();
        }

        /// <summary>
        /// A hook for subclasses to release their source; the default has nothing to release.
        /// </summary>
        protected virtual void DisposeSource()
        {
        }
    }

    /// <summary>
    /// Reads the master's event stream (server-sent events on "events": "data: {tag, data}" lines).
    /// </summary>
    public class SSESaltListener : SaltListenerBase
    {
        private readonly ISaltSettings _settings;
        /// <summary>
        /// A session separate from SaltClient's, with its own token and HttpClient.
        /// </summary>
        private readonly SaltApiSession _session;

        public SSESaltListener(ISaltSettings settings, ILogger logger)
            : base(logger)
        {
            _settings = settings;
            _session = new SaltApiSession(settings);
        }

        protected override async Task ReadEvents()
        {
            using var request = new HttpRequestMessage(HttpMethod.Get, "events");
            // The token is renewed on every connection, so one that expired while the stream was
            // open is replaced before reconnecting.
            request.Headers.Add(SaltApiSession.TokenHeader, await _session.GetToken(renew: true).ConfigureAwait(false));
            // ResponseHeadersRead returns as soon as the headers arrive, instead of buffering a
            // body that never ends.
            using var response = await _session.HttpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, Stopping).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            using var reader = new StreamReader(await response.Content.ReadAsStreamAsync(Stopping).ConfigureAwait(false));
            Logger.LogInfo($"[Salt] Listening to the events of {_settings.BaseUri}");
            // Called only after a success status and once the stream is open, before the first
            // line is read.
            await OnConnected().ConfigureAwait(false);
            string line;
            // ReadLineAsync returns null when the server closes the stream; ReadEvents then
            // returns normally, and Listen waits and reconnects.
            while ((line = await reader.ReadLineAsync(Stopping).ConfigureAwait(false)) != null)
            {
                // Only "data:" lines carry events; blank lines and other SSE fields are skipped.
                if (!line.StartsWith("data:", StringComparison.Ordinal))
                {
                    continue;
                }

                // Drops the five characters of "data:", and the JSON parser tolerates the leading
                // space. Malformed JSON throws, which ends this connection.
                using var saltEvent = JsonDocument.Parse(line.Substring(5));
                var root = saltEvent.RootElement;
                // Missing data is passed as a default JsonElement, which OnEvent treats as an
                // empty payload.
                await OnEvent(root.GetProperty("tag").GetString(), root.TryGetProperty("data", out var data) ? data : default).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// With back-off, attempt n waits 2^(n-1) seconds, capped at 60: attempt 7 would be 64s, so
        /// it waits 60s. Without back-off, every attempt waits 1s.
        /// </summary>
        protected override TimeSpan RetryDelay(int attempt)
            => _settings.ExponentialBackOffRetry ? TimeSpan.FromSeconds(Math.Min(60, Math.Pow(2, attempt - 1))) : TimeSpan.FromSeconds(1);

        protected override void DisposeSource() => _session.Dispose();
    }

    /// <summary>
    /// Reads the master's events as the events service keeps them, polling it at the configured interval.
    /// </summary>
    public class EventsSaltListener : SaltListenerBase
    {
        private readonly IEventsServiceClient _eventsServiceClient;
        private readonly ISettingsProvider _settingsProvider;
        /// <summary>
        /// The highest sequence seen so far, passed to each poll. It lives in a field, so it
        /// survives reconnections, and it starts at 0.
        /// </summary>
        private long _lastSequence;

        public EventsSaltListener(IEventsServiceClient eventsServiceClient, ISettingsProvider settingsProvider, ILogger logger)
            : base(logger)
        {
            _eventsServiceClient = eventsServiceClient;
            _settingsProvider = settingsProvider;
        }

        /// <summary>
        /// Polls until a stop is requested. The connection counts as made after the first GetEvents
        /// call that succeeds, and an exception from GetEvents ends this connection.
        /// </summary>
        protected override async Task ReadEvents()
        {
            var connected = false;
            while (!Stopping.IsCancellationRequested)
            {
                var events = await _eventsServiceClient.GetEvents(_lastSequence).ConfigureAwait(false);
                if (!connected)
                {
                    connected = true;
                    await OnConnected().ConfigureAwait(false);
                }

                foreach (var saltEvent in events)
                {
                    // Max keeps an event that arrives with a lower sequence from moving the mark
                    // back.
                    _lastSequence = Math.Max(_lastSequence, saltEvent.Sequence);
                    await OnEvent(saltEvent.Tag, saltEvent.Data).ConfigureAwait(false);
                }

                // Dispose cancels this delay, and the exception then ends the loop.
                await Task.Delay(_settingsProvider.EventsRetrievalPollingIntervalMs, Stopping).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A fixed delay that does not depend on attempt, so polling reconnects at a steady rate.
        /// </summary>
        protected override TimeSpan RetryDelay(int attempt) => TimeSpan.FromMilliseconds(_settingsProvider.SaltApiConnectionCheckerPollingIntervalMs);
    }
}
