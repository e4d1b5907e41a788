/*
 * Answers systems-management job requests for ip.* functions over the message bus, running each
 * function against interface JSON kept in memory per minion. The static constructor sets the bus
 * settings before any instance exists, and the instance constructor hooks create-job and get-jobs
 * through Answer. Run executes a created job at once and edits the minion's JSON in place. The job
 * is then stored in _jobs before its reply and its completion broadcast go out.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.Ip;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.SystemsManagement.Ip.Tests
{
    /// <summary>
    /// Plays Systems Management Server on the RabbitMQ broker on this machine (SYSTEMLINK_AMQP_HOST, default
    /// localhost, as guest, on an exchange of these tests' own) for the IP module's jobs: runs each job's ip.*
    /// function on the network interfaces a minion holds (in the minion's JSON form), broadcasts the job's
    /// completion and answers the client's read of the job. A minion without the interfaces lacks the ip module.
    /// </summary>
    public sealed class IpMinionServer : IDisposable
    {
        private readonly MessageService _bus = new MessageService("SystemsManagement344");
        /// <summary>
        /// Finished jobs by jid. No entry is ever removed, so every job stays readable while the
        /// server lives.
        /// </summary>
        private readonly ConcurrentDictionary<string, JObject> _jobs = new ConcurrentDictionary<string, JObject>();

        /// <summary>
        /// Runs once, before the first instance. The host keeps a value already set and otherwise
        /// becomes localhost; the other settings are always overwritten.
        /// </summary>
        static IpMinionServer()
        {
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, "5672");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, "SystemsManagementTests344");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, "guest");
        }

        public IpMinionServer()
        {
            // CreateJob replies itself and returns null, so Answer sends nothing more.
            Answer(SystemsManagementCreateJobRequest.Name, message => CreateJob(new SystemsManagementCreateJobRequest(message)));
            Answer(SystemsManagementGetJobsRequest.Name, message =>
            {
                var request = new SystemsManagementGetJobsRequest(message);
                // An unknown jid gets an empty array with status 0, not an error.
                var jobs = _jobs.Values.Where(job => (string)job["jid"] == request.Jid);
                return new SystemsManagementGetJobsResponse(request, 0, MethodResult(new JArray(jobs)));
            });
        }

        /// <summary>The minions by id: their interfaces array, or null for a minion without the ip module.</summary>
        public ConcurrentDictionary<string, JArray> Minions { get; } = new ConcurrentDictionary<string, JArray>();

        public void Dispose() => _bus.Dispose();

        /// <summary>
        /// Each message for requestName goes to answer. A non-null response is published; null
        /// means the handler has already replied.
        /// </summary>
        private void Answer(string requestName, Func<GenericMessage, ResponseMessage> answer)
        {
            _bus.Subscriber.RegisterBinding("SystemsManagement", requestName);
            _bus.Subscriber.RegisterMessageNameCallback(requestName, message =>
            {
                var response = answer(message);
                if (response != null)
                {
                    _bus.PublishResponse(response);
                }
            });
        }

        /// <summary>
        /// Produces compact UTF-8 JSON such as {"status_code":0,"result":{"jid":...}}. Failures
        /// travel in the result or in the response's own code.
        /// </summary>
        private static byte[] MethodResult(JToken result) =>
            Encoding.UTF8.GetBytes(new JObject { ["status_code"] = 0, ["result"] = result }.ToString(Formatting.None));

        private SystemsManagementCreateJobResponse CreateJob(SystemsManagementCreateJobRequest request)
        {
            var creation = JObject.Parse(Encoding.UTF8.GetString(request.Body));
            var minionId = (string)creation["tgt"][0];
            // An unknown id gets SystemNotFound, no body and no stored job. An id present with a
            // null array passes here, and Run then refuses the function.
            if (!Minions.TryGetValue(minionId, out var interfaces))
            {
                return new SystemsManagementCreateJobResponse(request, (int)ErrorCode.SystemNotFound, null);
            }

            var (value, retcode, status) = Run((string)creation["fun"], new Arguments(creation["arg"].ToString(Formatting.None)), interfaces);
            // UTC time to millionths of a second plus the minion id. Two jobs for one minion in
            // one tick would share a jid, and the later would replace the earlier.
            var jid = DateTime.UtcNow.ToString("yyyyMMddHHmmssffffff", CultureInfo.InvariantCulture) + minionId;
            // Only status decides the state; retcode is stored but doesn't change it.
            var state = status == 0 ? JobState.Succeeded : JobState.Failed;
            var now = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            // Stored before any message goes out, so a get-jobs request sent on the reply or the
            // broadcast finds the job.
            _jobs[jid] = new JObject
            {
                ["id"] = minionId, ["jid"] = jid, ["fun"] = creation["fun"], ["state"] = (int)state,
                ["created_timestamp"] = now, ["last_updated_timestamp"] = now,
                ["conf"] = new JObject { ["arg"] = creation["arg"], ["user"] = "admin", ["kwargs"] = new JObject { ["metadata"] = creation["metadata"] } },
                ["result"] = new JObject { ["return"] = value, ["retcode"] = retcode, ["status_code"] = status, ["success"] = status == 0 },
            };

            _bus.PublishResponse(new SystemsManagementCreateJobResponse(request, 0, MethodResult(new JObject { ["jid"] = jid })));
            _bus.PublishBroadcast(new SystemsManagementJobCompletedBroadcast(minionId, jid, (int)state));
            return null;
        }

        /// <summary>Runs one ip.* function as the minion's ip module does; the arguments are read with the module's own parsers.</summary>
        private static (JToken value, int retcode, int status) Run(string name, IFunctionArgs args, JArray interfaces)
        {
            // A minion without the module, or any function outside ip.*, gets a message string
            // with retcode 254 and status Fail.
            if (interfaces == null || !name.StartsWith("ip.", StringComparison.Ordinal))
            {
                return ($"'{name}' is not available.", 254, (int)ErrorCode.Fail);
            }

            // The live array is returned, so a read shows every earlier change on that minion.
            if (name == GetInterfacesDetailsFunctionRequest.FunctionName)
            {
                return (new JObject { ["interfaces"] = interfaces }, 0, 0);
            }

            // Only set_static_all has its own argument type; other functions are read as
            // InterfaceFunctionArgs for the interface name.
            var staticArgs = name == SetStaticAllFunctionRequest.FunctionName ? SetStaticAllFunctionArgs.GetSpecificFunctionArgs(args) : null;
            var label = staticArgs?.InterfaceToModify ?? InterfaceFunctionArgs.GetSpecificFunctionArgs(args).InterfaceToModify;
            // Matches on label, or on name where there is no label, so older entries like { name:
            // 'wlan0' } are found too.
            var found = interfaces.Children<JObject>().FirstOrDefault(each => (string)(each["label"] ?? each["name"]) == label);
            if (found == null)
            {
                return ($"No interface named '{label}'.", 1, (int)ErrorCode.Fail);
            }

            var ipv4 = (JObject)found["ipv4"];
            switch (name)
            {
                case "ip.enable":
                case "ip.disable":
                    found["up"] = name == "ip.enable";
                    break;
                case "ip.set_static_all":
                    ipv4["address"] = staticArgs.IpAddress;
                    ipv4["netmask"] = staticArgs.SubnetMask;
                    ipv4["gateway"] = staticArgs.Gateway;
                    ipv4["dns"] = new JArray(staticArgs.DnsServers.Where(server => server.Length > 0));
                    ipv4["requestmode"] = "static";
                    break;
                default:
                    // Other names are taken as ip.set_<mode>_all. For example,
                    // 'ip.set_dhcp_only_all' has 20 characters, so Substring(7, 20 - 7 - 4) gives
                    // 'dhcp_only'.
                    ipv4["requestmode"] = name.Substring("ip.set_".Length, name.Length - "ip.set_".Length - "_all".Length);
                    break;
            }

            return (true, 0, 0);
        }

        private sealed class Arguments : IFunctionArgs
        {
            public Arguments(string serializedArgs) => SerializedArgs = serializedArgs;

            public string SerializedArgs { get; }
        }
    }
}
