/*
 * Stands in for the systems-management service on the message bus. The constructor registers one
 * callback per request name through Answer; each callback builds its reply from the fixed systems
 * passed in and from two in-memory tables, minions keyed by id and jobs keyed by jid. Register,
 * Unregister and CreateJob publish their own response, then the broadcasts that follow it, and
 * return null so that Answer publishes nothing more. The static constructor runs before the _bus
 * field initializer, so the bus settings are in the environment before the MessageService is
 * built.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemsManagement.MessageObjects;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.SystemsManagement.Tests
{
    /// <summary>
    /// Plays Systems Management Server on the RabbitMQ broker on this machine (SYSTEMLINK_AMQP_HOST, default
    /// localhost, as guest, on an exchange of these tests' own): answers the client's requests from the systems
    /// it knows, registers and unregisters their minions, runs jobs of a few test functions and broadcasts what
    /// follows, as the service does.
    /// </summary>
    public sealed class SystemsManagementServer : IDisposable
    {
        /// <summary>
        /// The only password Register accepts; any other password gets a failure broadcast with
        /// ERR_InvalidLogin and stores no minion.
        /// </summary>
        public const string Password = "secret";

        private readonly MessageService _bus = new MessageService("SystemsManagement343");
        /// <summary>
        /// Keyed by hostname and fixed after construction; Register and GetSystemInfo look systems
        /// up here.
        /// </summary>
        private readonly Dictionary<string, SystemData> _systems;
        /// <summary>
        /// Minions keyed by id: Register adds or replaces an entry, Unregister removes entries, and
        /// the GetMinions callback reads them.
        /// </summary>
        private readonly ConcurrentDictionary<string, JObject> _minions = new ConcurrentDictionary<string, JObject>();
        /// <summary>
        /// Jobs keyed by jid, added by CreateJob and filtered by the GetJobs callback.
        /// </summary>
        private readonly ConcurrentDictionary<string, JObject> _jobs = new ConcurrentDictionary<string, JObject>();

        static SystemsManagementServer()
        {
            // A host already set in the environment is kept, and the fallback is used only when
            // none is set; the remaining settings are always overwritten.
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, "5672");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, "SystemsManagementTests343");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, "guest");
        }

        public SystemsManagementServer(params SystemData[] systems)
        {
            // ToDictionary throws on two systems with the same hostname.
            _systems = systems.ToDictionary(system => system.Hostname);
            Answer(SystemsManagementGetDiscoveredSystemsRequest.Name, message =>
                new SystemsManagementGetDiscoveredSystemsResponse(new SystemsManagementGetDiscoveredSystemsRequest(message), 0, _systems.Values.ToList()));
            Answer(SystemsManagementGetSystemInfoRequest.Name, message => GetSystemInfo(new SystemsManagementGetSystemInfoRequest(message)));
            Answer(SystemsManagementRegisterMinionRequest.Name, message => Register(new SystemsManagementRegisterMinionRequest(message)));
            Answer(SystemsManagementUnregisterMinionRequest.Name, message => Unregister(new SystemsManagementUnregisterMinionRequest(message)));
            Answer(SystemsManagementGetMinionsRequest.Name, message =>
            {
                var request = new SystemsManagementGetMinionsRequest(message);
                // A null or empty Id returns every minion; otherwise only an exact id match is
                // returned.
                var minions = _minions.Values.Where(minion => string.IsNullOrEmpty(request.Id) || (string)minion["id"] == request.Id);
                return new SystemsManagementGetMinionsResponse(request, 0, MethodResult(new JArray(minions)));
            });
            Answer(SystemsManagementCreateJobRequest.Name, message => CreateJob(new SystemsManagementCreateJobRequest(message)));
            Answer(SystemsManagementGetJobsRequest.Name, message =>
            {
                var request = new SystemsManagementGetJobsRequest(message);
                // Each filter is a substring test on the job's compact JSON. For example, fun
                // "test.sum" matches a job whose fun is ["test.echo","test.sum"], because that
                // text contains it.
                var jobs = _jobs.Values.Where(job => Matches(request.Jid, job["jid"]) && Matches(request.Id, job["id"])
                    && Matches(request.State, job["state"]) && Matches(request.Fun, job["fun"]));
                return new SystemsManagementGetJobsResponse(request, 0, MethodResult(new JArray(jobs)));
            });
        }

        /// <summary>The server takes requests but answers none while this is set.</summary>
        public bool Silent { get; set; }

        /// <summary>The job creation requests received, as their JSON.</summary>
        public ConcurrentQueue<JObject> JobRequests { get; } = new ConcurrentQueue<JObject>();

        public void Dispose() => _bus.Dispose();

        private void Answer(string requestName, Func<GenericMessage, ResponseMessage> answer)
        {
            // The binding is registered before the callback, so requests under this name are
            // routed to this subscriber.
            _bus.Subscriber.RegisterBinding("SystemsManagement", requestName);
            _bus.Subscriber.RegisterMessageNameCallback(requestName, message =>
            {
                // While Silent is set, the handler is not called at all, so no state changes and
                // no broadcast is sent either.
                var response = Silent ? null : answer(message);
                // A null response means the handler has already published its own response.
                if (response != null)
                {
                    _bus.PublishResponse(response);
                }
            });
        }

        /// <summary>
        /// Wraps a result as compact UTF-8 JSON of the form {"status_code":0,"result":...}, the
        /// body the GetMinions, GetJobs and CreateJob responses carry.
        /// </summary>
        private static byte[] MethodResult(JToken result) =>
            Encoding.UTF8.GetBytes(new JObject { ["status_code"] = 0, ["result"] = result }.ToString(Formatting.None));

        /// <summary>
        /// A null or empty filter matches anything; a string value is compared with its quotes,
        /// which Contains ignores for a filter inside the text.
        /// </summary>
        private static bool Matches(string filter, JToken value) =>
            string.IsNullOrEmpty(filter) || value.ToString(Formatting.None).Contains(filter);

        private SystemsManagementGetSystemInfoResponse GetSystemInfo(SystemsManagementGetSystemInfoRequest request)
        {
            // Each credential is answered on its own: a known hostname gets its system with status
            // 0, an unknown one gets SystemNotFound and no Result, while the response as a whole
            // keeps status 0.
            var infos = request.SystemsCredentials.Select(credentials => _systems.TryGetValue(credentials.Hostname, out var system)
                ? new SystemInfoResponseData { Request = credentials, Result = system, StatusCode = 0 }
                : new SystemInfoResponseData { Request = credentials, StatusCode = (int)ErrorCode.SystemNotFound });
            return new SystemsManagementGetSystemInfoResponse(request, 0, infos.ToList());
        }

        /// <summary>Answers, then broadcasts how the registration went (itself: null).</summary>
        private SystemsManagementRegisterMinionResponse Register(SystemsManagementRegisterMinionRequest request)
        {
            // Single requires exactly one credential in the request.
            var credentials = request.SystemsCredentials.Single();
            var requestId = Guid.NewGuid().ToString();
            // The indexer requires a hostname among the systems passed to the constructor.
            var system = _systems[credentials.Hostname];
            var afterwards = new List<BroadcastMessage>();
            if (credentials.Password != Password)
            {
                afterwards.Add(new SystemsManagementRegistrationFailedBroadcast((int)ErrorCode.ERR_InvalidLogin, requestId, credentials));
            }
            else
            {
                // Progress is broadcast, then the minion is stored, then success is broadcast, so
                // a client that reads the minion after the success broadcast finds it.
                afterwards.Add(new SystemsManagementRegistrationProgressBroadcast(system.MinionId, 0, requestId, credentials));
                _minions[system.MinionId] = MinionOf(system);
                afterwards.Add(new SystemsManagementRegistrationSucceededBroadcast(system.MinionId, 0));
            }

            // The response carrying the request id is published before any broadcast that repeats
            // it; the minion id itself reaches the client only in those broadcasts.
            _bus.PublishResponse(new SystemsManagementRegisterMinionResponse(request, 0, new RegistrationResult { RequestId = requestId }));
            afterwards.ForEach(_bus.PublishBroadcast);
            return null;
        }

        private static JObject MinionOf(SystemData system)
        {
            // One timestamp serves as both the created and the last updated time.
            var now = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            return JObject.FromObject(new
            {
                id = system.MinionId,
                grains = new { data = new Dictionary<string, object> { ["host"] = system.Hostname, ["os_family"] = system.OsFamily } },
                packages = new { data = new Dictionary<string, object> { ["ni-sysapi"] = new { version = system.Version } } },
                connected = new { state = 2, last_connect_jid = "0" },
                sysapi = new
                {
                    data = new[]
                    {
                        new
                        {
                            // The resource URI and the serial number here are what the client
                            // reads back from the minion's sysapi bag.
                            resource_uri = "system//" + system.Hostname,
                            properties = new[] { new { tag = (int)AttributeTag.SerialNumber, type = "string", value = system.SerialNumber, persist = false } },
                        },
                    },
                },
                created_timestamp = now,
                last_updated_timestamp = now,
            });
        }

        private SystemsManagementUnregisterMinionResponse Unregister(SystemsManagementUnregisterMinionRequest request)
        {
            // Only ids that were actually removed are kept, so for an unknown id both the response
            // and the completion broadcast carry an empty list.
            var removed = request.Tgt.Where(id => _minions.TryRemove(id, out _)).ToList();
            _bus.PublishResponse(new SystemsManagementUnregisterMinionResponse(request, 0, new UnregisterMinionData { Jid = Guid.NewGuid().ToString(), RemovedIds = removed }));
            _bus.PublishBroadcast(new SystemsManagementUnregistrationCompletedBroadcast(removed, 0));
            return null;
        }

        /// <summary>
        /// Runs the job's functions on the minion at once: test.echo returns its argument, test.sum the sum of its
        /// arguments; a function the minion lacks fails as salt reports it. A job of several functions answers
        /// per function name.
        /// </summary>
        private SystemsManagementCreateJobResponse CreateJob(SystemsManagementCreateJobRequest request)
        {
            var creation = JObject.Parse(Encoding.UTF8.GetString(request.Body));
            // The request is recorded before any check, so refused jobs show up in JobRequests
            // too.
            JobRequests.Enqueue(creation);
            // Only the first target is used.
            var minionId = (string)creation["tgt"][0];
            if (!_minions.ContainsKey(minionId))
            {
                // For an unknown minion no job is stored and no broadcast is sent; the error
                // travels as the response's status.
                return new SystemsManagementCreateJobResponse(request, (int)ErrorCode.SystemNotFound, null);
            }

            // fun is either one name with one argument array, or an array of names with an array
            // of argument arrays. For example, ["test.echo","test.sum"] with [["hello"],[1,2,3]]
            // gives the outcomes ("hello",0,0) and (6,0,0).
            var several = creation["fun"] is JArray;
            var names = several ? creation["fun"].Values<string>().ToArray() : new[] { (string)creation["fun"] };
            var args = several ? creation["arg"].Children<JArray>().ToArray() : new[] { (JArray)creation["arg"] };
            var outcomes = names.Select((name, i) => Run(name, args[i])).ToArray();
            // Builds one part of the result, either as an object keyed by function name, such as
            // {"test.echo":0,"test.sum":0} for retcode, or as the bare value for a single
            // function; a JObject refuses a second property of the same name.
            JToken Result(Func<(JToken value, int retcode, int status), JToken> part) => several
                ? new JObject(names.Select((name, i) => new JProperty(name, part(outcomes[i]))))
                : part(outcomes[0]);

            // The jid is the current UTC time down to six fractional digits of a second.
            var jid = DateTime.UtcNow.ToString("yyyyMMddHHmmssffffff", CultureInfo.InvariantCulture);
            // The job succeeds only if every function's status is 0.
            var state = outcomes.All(outcome => outcome.status == 0) ? JobState.Succeeded : JobState.Failed;
            // The metadata is kept under conf.kwargs, which is where the job's options come back
            // from in GetJobs.
            var metadata = creation["metadata"];
            _jobs[jid] = new JObject
            {
                ["id"] = minionId,
                ["jid"] = jid,
                ["fun"] = creation["fun"],
                ["state"] = (int)state,
                ["created_timestamp"] = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture),
                ["last_updated_timestamp"] = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture),
                ["conf"] = new JObject { ["arg"] = creation["arg"], ["user"] = "admin", ["kwargs"] = new JObject { ["metadata"] = metadata } },
                ["result"] = new JObject
                {
                    ["return"] = Result(outcome => outcome.value),
                    ["retcode"] = Result(outcome => outcome.retcode),
                    ["status_code"] = Result(outcome => outcome.status),
                    ["success"] = Result(outcome => outcome.status == 0),
                },
            };

            _bus.PublishResponse(new SystemsManagementCreateJobResponse(request, 0, MethodResult(new JObject { ["jid"] = jid })));
            // Collects the names of the true flags. For example, {"grains":true,"all":false} gives
            // ["grains"]; the metadata and this object have to be present.
            var refreshed = ((JObject)metadata["refresh_minion_cache"]).Properties().Where(flag => (bool)flag.Value).Select(flag => flag.Name).ToList();
            if (refreshed.Any())
            {
                // A minion update is broadcast only when at least one refresh flag is set.
                _bus.PublishBroadcast(new SystemsManagementMinionUpdatedBroadcast(minionId, string.Empty, refreshed));
            }

            _bus.PublishBroadcast(new SystemsManagementJobCompletedBroadcast(minionId, jid, (int)state));
            return null;
        }

        private static (JToken value, int retcode, int status) Run(string name, JArray args)
        {
            switch (name)
            {
                case "test.echo":
                    // test.echo returns its first argument and test.sum the sum of its arguments
                    // as ints; any other name fails with retcode 254 and ErrorCode.Fail.
                    return (args[0], 0, 0);
                case "test.sum":
                    return (args.Values<int>().Sum(), 0, 0);
                default:
                    return ($"'{name}' is not available.", 254, (int)ErrorCode.Fail);
            }
        }
    }
}
