/*
 * Stands in for the systems-management service on the message bus for state.high jobs. The static
 * constructor sets the connection variables before any instance, and so any _bus, is built. The
 * constructor then binds two request handlers. CreateJob looks up the target minion, runs the job
 * at once through Run, stores the job record in _jobs, and then publishes the creation response
 * and a completion broadcast. The get-jobs handler answers from _jobs by jid, so a client that
 * reads the job after the broadcast finds the stored result. The test fixture fills Minions before
 * the client sends anything.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.SystemsManagement.State.Tests
{
    /// <summary>
    /// Plays Systems Management Server on the RabbitMQ broker on this machine (SYSTEMLINK_AMQP_HOST, default
    /// localhost, as guest, on an exchange of these tests' own) for the state module's job: applies the high state
    /// a state.high job carries on a minion (its cmd.run states run echo), broadcasts the job's completion and
    /// answers the client's read of the job. A busy minion refuses a state that is not queued, as salt does.
    /// </summary>
    public sealed class StateMinionServer : IDisposable
    {
        private readonly MessageService _bus = new MessageService("SystemsManagement346");
        /// <summary>
        /// Keyed by jid. It is written by the create handler and read by the get-jobs handler,
        /// which run as separate bus callbacks.
        /// </summary>
        private readonly ConcurrentDictionary<string, JObject> _jobs = new ConcurrentDictionary<string, JObject>();

        static StateMinionServer()
        {
            // A host already set in the environment is kept. The port, exchange and credentials
            // are always overwritten.
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, "5672");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, "SystemsManagementTests346");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, "guest");
        }

        public StateMinionServer()
        {
            Answer(SystemsManagementCreateJobRequest.Name, message => CreateJob(new SystemsManagementCreateJobRequest(message)));
            Answer(SystemsManagementGetJobsRequest.Name, message =>
            {
                var request = new SystemsManagementGetJobsRequest(message);
                // Filtering instead of indexing means an unknown jid yields an empty array rather
                // than an exception.
                var jobs = _jobs.Values.Where(job => (string)job["jid"] == request.Jid);
                return new SystemsManagementGetJobsResponse(request, 0, MethodResult(new JArray(jobs)));
            });
        }

        /// <summary>The minions by id: whether one is busy running a state, or null for a minion without the state module.</summary>
        public ConcurrentDictionary<string, bool?> Minions { get; } = new ConcurrentDictionary<string, bool?>();

        public void Dispose() => _bus.Dispose();

        private void Answer(string requestName, Func<GenericMessage, ResponseMessage> answer)
        {
            _bus.Subscriber.RegisterBinding("SystemsManagement", requestName);
            // A handler that returns null has already published its own response, as CreateJob
            // does, so nothing more is sent.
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
        /// Wraps a result in an envelope with status_code 0, serialized without indentation to
        /// UTF-8 bytes. For example, {"status_code":0,"result":{"jid":"..."}}.
        /// </summary>
        private static byte[] MethodResult(JToken result) =>
            Encoding.UTF8.GetBytes(new JObject { ["status_code"] = 0, ["result"] = result }.ToString(Formatting.None));

        private SystemsManagementCreateJobResponse CreateJob(SystemsManagementCreateJobRequest request)
        {
            var creation = JObject.Parse(Encoding.UTF8.GetString(request.Body));
            // Only the first entry of tgt is used as the target.
            var minionId = (string)creation["tgt"][0];
            // An unknown minion gets a SystemNotFound response, and no job is recorded.
            if (!Minions.TryGetValue(minionId, out var busy))
            {
                return new SystemsManagementCreateJobResponse(request, (int)ErrorCode.SystemNotFound, null);
            }

            // The arg array is serialized again and read inside Run by the module's own argument
            // parser, so the server reads the arguments the way the module does.
            var (value, retcode, status) = Run((string)creation["fun"], new Arguments(creation["arg"].ToString(Formatting.None)), busy);
            // A UTC timestamp with six fractional-second digits followed by the minion id. Jobs
            // for different minions created at the same instant still get distinct keys.
            var jid = DateTime.UtcNow.ToString("yyyyMMddHHmmssffffff", CultureInfo.InvariantCulture) + minionId;
            // Run's status 0 means success. Any other status, such as the busy refusal or an
            // unavailable function, is recorded as failed.
            var state = status == 0 ? JobState.Succeeded : JobState.Failed;
            var now = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            _jobs[jid] = new JObject
            {
                ["id"] = minionId, ["jid"] = jid, ["fun"] = creation["fun"], ["state"] = (int)state,
                ["created_timestamp"] = now, ["last_updated_timestamp"] = now,
                ["conf"] = new JObject { ["arg"] = creation["arg"], ["user"] = "admin", ["kwargs"] = new JObject { ["metadata"] = creation["metadata"] } },
                ["result"] = new JObject { ["return"] = value, ["retcode"] = retcode, ["status_code"] = status, ["success"] = status == 0 },
            };

            // The record is stored before either message goes out, so a client that reacts to the
            // broadcast can already read the job.
            _bus.PublishResponse(new SystemsManagementCreateJobResponse(request, 0, MethodResult(new JObject { ["jid"] = jid })));
            _bus.PublishBroadcast(new SystemsManagementJobCompletedBroadcast(minionId, jid, (int)state));
            // Null tells Answer that both messages have already been published.
            return null;
        }

        /// <summary>
        /// Applies each state of the high data, read with the module's own parser: a cmd.run state answers under
        /// salt's key (module_|-id_|-name_|-function) with the command's output in its changes.
        /// </summary>
        private static (JToken value, int retcode, int status) Run(string name, IFunctionArgs args, bool? busy)
        {
            // A minion with no state module, or any function other than state.high, gets a plain
            // string with retcode 254 and Fail.
            if (busy == null || name != ApplyStateStringFunctionRequest.FunctionName)
            {
                return ($"'{name}' is not available.", 254, (int)ErrorCode.Fail);
            }

            var stateArgs = ApplyStateStringFunctionArgs.GetSpecificFunctionArgs(args);
            // A busy minion runs the state only when the arguments ask to queue. Otherwise the
            // reply is an array of messages rather than an object of states.
            if (busy == true && !stateArgs.Queue)
            {
                return (new JArray("The function \"state.high\" is running as PID 4242"), 1, (int)ErrorCode.Fail);
            }

            var states = new JObject();
            foreach (var declaration in JObject.Parse(stateArgs.JsonStateString).Properties())
            {
                // Keys starting with __, such as __sls__, are passed over. The first remaining key
                // names the module, and its array begins with the function. For EchoHello that is
                // cmd and run.
                var module = ((JObject)declaration.Value).Properties().First(each => !each.Name.StartsWith("__", StringComparison.Ordinal));
                var function = (string)module.Value[0];
                // The command is the first name found in the module's objects, falling back to the
                // declaration id. For EchoHello it is "echo hello".
                var command = (string)module.Value.Children<JObject>().Select(each => each["name"]).FirstOrDefault(each => each != null) ?? declaration.Name;
                // Only cmd.run commands that start with "echo " succeed. Substring(5) drops that
                // prefix, so "echo hello" gives stdout "hello".
                var echoes = module.Name == "cmd" && function == "run" && command.StartsWith("echo ", StringComparison.Ordinal);
                // For EchoHello the key is cmd_|-hello_|-echo hello_|-run.
                states[$"{module.Name}_|-{declaration.Name}_|-{command}_|-{function}"] = new JObject
                {
                    ["result"] = echoes,
                    ["changes"] = echoes ? new JObject { ["stdout"] = command.Substring(5), ["stderr"] = "", ["retcode"] = 0 } : new JObject(),
                };
            }

            // Any state that is not an echo still gives status 0; only its result field is false.
            return (states, 0, 0);
        }

        private sealed class Arguments : IFunctionArgs
        {
            public Arguments(string serializedArgs) => SerializedArgs = serializedArgs;

            public string SerializedArgs { get; }
        }
    }
}
