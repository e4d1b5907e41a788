/*
 * Answers systems-management job requests for norvolin.* and the restart function over the message
 * bus, on an exchange apart from the IP tests' server. Each function runs against SystemAPI
 * resource JSON kept in memory per minion, and Run, called under a lock on Minions, may add,
 * replace or remove that JSON in place. A job's status comes from the status_code of an object
 * result, otherwise from retcode. The job is stored in _jobs before its jid reply and completion
 * broadcast are published.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.SystemsManagement.Sms.Tests
{
    /// <summary>
    /// Plays Systems Management Server on the RabbitMQ broker on this machine (SYSTEMLINK_AMQP_HOST, default
    /// localhost, as guest, on an exchange of these tests' own) for the SMS module's jobs: runs each job's norvolin.*
    /// or restart function on the SystemAPI resources a minion holds (in the JSON form of sysapi data), broadcasts
    /// the job's completion and answers the client's read of the job. A minion without resources lacks the module.
    /// </summary>
    public sealed class SmsMinionServer : IDisposable
    {
        private readonly MessageService _bus = new MessageService("SystemsManagement345");
        private readonly ConcurrentDictionary<string, JObject> _jobs = new ConcurrentDictionary<string, JObject>();

        /// <summary>
        /// Runs once before the first instance; only the exchange name differs from the IP server's
        /// settings.
        /// </summary>
        static SmsMinionServer()
        {
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Host, Environment.GetEnvironmentVariable(SystemLinkEnvironmentConstants.Host) ?? "localhost");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Port, "5672");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Exchange, "SystemsManagementTests345");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.User, "guest");
            Environment.SetEnvironmentVariable(SystemLinkEnvironmentConstants.Password, "guest");
        }

        public SmsMinionServer()
        {
            Answer(SystemsManagementCreateJobRequest.Name, message => CreateJob(new SystemsManagementCreateJobRequest(message)));
            Answer(SystemsManagementGetJobsRequest.Name, message =>
            {
                var request = new SystemsManagementGetJobsRequest(message);
                var jobs = _jobs.Values.Where(job => (string)job["jid"] == request.Jid);
                return new SystemsManagementGetJobsResponse(request, 0, MethodResult(new JArray(jobs)));
            });
        }

        /// <summary>The minions by id: their resources array, or null for a minion without the SMS module.</summary>
        public ConcurrentDictionary<string, JArray> Minions { get; } = new ConcurrentDictionary<string, JArray>();

        public void Dispose() => _bus.Dispose();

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

        private static byte[] MethodResult(JToken result) =>
            Encoding.UTF8.GetBytes(new JObject { ["status_code"] = 0, ["result"] = result }.ToString(Formatting.None));

        private SystemsManagementCreateJobResponse CreateJob(SystemsManagementCreateJobRequest request)
        {
            var creation = JObject.Parse(Encoding.UTF8.GetString(request.Body));
            var minionId = (string)creation["tgt"][0];
            // An unknown id gets SystemNotFound, no body and no stored job. An id present with
            // null resources passes, and Run refuses everything but restart.
            if (!Minions.TryGetValue(minionId, out var resources))
            {
                return new SystemsManagementCreateJobResponse(request, (int)ErrorCode.SystemNotFound, null);
            }

            JToken value;
            int retcode = 0;
            // Run changes the shared resource arrays, and every job takes this one lock, so only
            // one Run changes them at a time, even across minions.
            lock (Minions)
            {
                // The raw arg array goes in because set_props and create_resource read resources
                // from it directly, beside the module's parsers.
                value = Run((string)creation["fun"], (JArray)creation["arg"], resources, ref retcode);
            }

            // An object result brings its own status_code. A plain value, such as true from
            // restart or an unavailable message, gets 0 if retcode is 0 and Fail otherwise.
            var status = value is JObject result ? (int)result["status_code"] : retcode == 0 ? 0 : (int)ErrorCode.Fail;
            // UTC time to millionths of a second plus the minion id. A second job for the same
            // minion in the same tick would replace the first in _jobs.
            var jid = DateTime.UtcNow.ToString("yyyyMMddHHmmssffffff", CultureInfo.InvariantCulture) + minionId;
            var state = status == 0 ? JobState.Succeeded : JobState.Failed;
            var now = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture);
            // Stored before the reply and the broadcast, so a get-jobs request sent on either
            // finds the job.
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

        /// <summary>
        /// Runs one function as the minion's SystemAPI module does. Resources travel in the JSON form of sysapi data;
        /// the other arguments are read with the module's own parsers.
        /// </summary>
        private static JToken Run(string name, JArray arg, JArray resources, ref int retcode)
        {
            // Checked before the module test, so restart succeeds even on a minion with null
            // resources.
            if (name == RestartFunctionRequest.FunctionName)
            {
                return true;
            }

            if (resources == null || !name.StartsWith("norvolin.", StringComparison.Ordinal))
            {
                retcode = 254;
                return $"'{name}' is not available.";
            }

            var args = new Arguments(arg.ToString(Formatting.None));
            // Returns the stored object itself, so edits through it change the minion's list; it
            // gives null for an unknown URI.
            JObject Find(string uri) => resources.Children<JObject>().FirstOrDefault(each => (string)each["resource_uri"] == uri);
            JObject Result(ErrorCode status, string details = null) => new JObject { ["status_code"] = (int)status, ["details"] = details };
            switch (name)
            {
                case "norvolin.get_props":
                    // A deep copy, so later changes to the list don't alter this job's stored
                    // return.
                    return new JObject { ["status_code"] = 0, ["resources"] = resources.DeepClone() };

                case "norvolin.populate_props":
                    // Each requested URI yields its properties kept to the requested tags; for
                    // example, tags [SerialNumber] keep only that entry and an empty list keeps
                    // none. An unknown URI throws, since Find gives null.
                    var populated = PopulateOrRefreshFunctionArgs.GetSpecificFunctionArgs(args).ResourceTags.Select(wanted =>
                    {
                        var tags = wanted.TagsToPopulate.Select(tag => (int)tag).ToList();
                        var properties = Find(wanted.ResourceUri)["properties"].Where(property => tags.Contains((int)property["tag"]));
                        return new JObject { ["resource_uri"] = wanted.ResourceUri, ["properties"] = new JArray(properties) };
                    });
                    return new JObject { ["status_code"] = 0, ["resources"] = new JArray(populated) };

                case "norvolin.set_props":
                    var requiresRestart = false;
                    // One detail per saved resource, in request order; requiresRestart is shared
                    // across them all.
                    var details = new JArray(arg[0]["resources"].Select(saved =>
                    {
                        var uri = (string)saved["resource_uri"];
                        var stored = Find(uri);
                        if (stored == null)
                        {
                            // This resource gets ItemDoesNotExist in its detail while the others
                            // are still saved, and the call's status stays 0.
                            return new JObject { ["original_resource_uri"] = uri, ["status"] = (int)ErrorCode.ItemDoesNotExist, ["details"] = "No such resource." };
                        }

                        // Only what the client marked to persist is written; a changed value needs a restart.
                        var properties = (JArray)stored["properties"];
                        foreach (var property in saved["properties"].Where(property => (bool)property["persist"]))
                        {
                            // Same tag means replace: the old entry is removed and the new one
                            // appended, so it moves to the end. An unchanged value is still
                            // rewritten but doesn't set requiresRestart; a new tag or a different
                            // value does.
                            var old = properties.FirstOrDefault(each => (int)each["tag"] == (int)property["tag"]);
                            requiresRestart |= old == null || !JToken.DeepEquals(old["value"], property["value"]);
                            old?.Remove();
                            properties.Add(property);
                        }

                        // A copy, so later saves don't change this job's stored return.
                        return new JObject { ["original_resource_uri"] = uri, ["updated_resource_uri"] = uri, ["status"] = 0, ["properties"] = properties.DeepClone() };
                    }));
                    return new JObject { ["status_code"] = 0, ["requires_restart"] = requiresRestart, ["resource_details"] = details };

                case "norvolin.create_resource":
                    // Parsed only for ValidateOnly. The resource itself is the first one in the
                    // raw arguments, and any further ones are ignored.
                    var creation = CreateResourceFunctionArgs.GetSpecificFunctionArgs(args);
                    var created = (JObject)arg[0]["resources"][0];
                    // An existing URI fails the job and adds nothing, in validate-only mode too.
                    if (Find((string)created["resource_uri"]) != null)
                    {
                        return Result(ErrorCode.Fail, "The resource exists.");
                    }

                    if (!creation.ValidateOnly)
                    {
                        // The request's own JSON object joins the list. Validate-only runs the
                        // same duplicate check but leaves the list alone.
                        resources.Add(created);
                    }

                    var answer = Result(ErrorCode.Success, creation.ValidateOnly ? "Valid." : "Created.");
                    answer["resources"] = new JArray(created);
                    return answer;

                case "norvolin.delete_resource":
                    var deletion = DeleteResourceFunctionArgs.GetSpecificFunctionArgs(args);
                    var target = Find(deletion.ResourceUri);
                    if (target == null)
                    {
                        return Result(ErrorCode.ItemDoesNotExist, "No such resource.");
                    }

                    // The target goes first, then dependents are searched among what is left.
                    target.Remove();
                    // Dependents are resources whose URI starts with the deleted URI plus '/'. For
                    // example, deleting 'daq//Dev1' takes 'daq//Dev1/ai0' but not 'daq//Dev10'.
                    // Only modes holding the DeleteDependents flag do this.
                    var dependents = deletion.Mode.HasFlag(DeleteMode.DeleteDependents)
                        ? resources.Children<JObject>().Where(each => ((string)each["resource_uri"]).StartsWith(deletion.ResourceUri + "/", StringComparison.Ordinal)).ToList()
                        : new System.Collections.Generic.List<JObject>();
                    // Matches are collected by ToList first and removed afterwards, so the array
                    // isn't changed while being searched.
                    dependents.ForEach(dependent => dependent.Remove());
                    var deleted = Result(ErrorCode.Success, "Deleted.");
                    // True only when at least one dependent was removed.
                    deleted["dependent_resources_deleted"] = dependents.Any();
                    return deleted;

                case "norvolin.reset_device":
                    var reset = ResetResourceFunctionArgs.GetSpecificFunctionArgs(args);
                    var device = Find(reset.ResourceUri);
                    if (device == null)
                    {
                        return Result(ErrorCode.ItemDoesNotExist, "No such resource.");
                    }

                    // Clearing the software settings drops what the user gave the device (its alias).
                    if (reset.Mode == ResetMode.ClearSoftwareSettings)
                    {
                        // Every alias property is removed; other reset modes change nothing.
                        device["properties"].Where(property => (int)property["tag"] == (int)AttributeTag.DriverUserAlias0).ToList().ForEach(property => property.Remove());
                    }

                    // The details are the mode's enum name.
                    return Result(ErrorCode.Success, reset.Mode.ToString());

                case "norvolin.self_cal":
                    var calibrated = SelfCalibrateResourceFunctionArgs.GetSpecificFunctionArgs(args).ResourceUri;
                    // Only existence is checked; nothing in the resource changes.
                    return Find(calibrated) == null ? Result(ErrorCode.ItemDoesNotExist, "No such resource.") : Result(ErrorCode.Success, "Calibrated " + calibrated);

                case "norvolin.self_test":
                    var test = SelfTestResourceFunctionArgs.GetSpecificFunctionArgs(args);
                    // Details read like 'Intermediate self test passed' for that mode.
                    return Find(test.ResourceUri) == null ? Result(ErrorCode.ItemDoesNotExist, "No such resource.") : Result(ErrorCode.Success, test.Mode + " self test passed");

                default:
                    // Any other norvolin.* name is refused the same way as a minion without the
                    // module.
                    retcode = 254;
                    return $"'{name}' is not available.";
            }
        }

        private sealed class Arguments : IFunctionArgs
        {
            public Arguments(string serializedArgs) => SerializedArgs = serializedArgs;

            public string SerializedArgs { get; }
        }
    }
}
