/*
 * Turns SystemApi resource reads and saves for a minion into jobs of remote function requests run
 * through a systems manager, and forwards delete, reset, restart, self-calibrate and self-test to
 * static SmsModule helpers. InitializeIfNeededAsync sets the manager from the provider and must
 * finish before any other call. A populate splits the date and time tags of the system resource
 * off into three separate minion functions, runs them in one job with a populate request for the
 * remaining tags, and merges the answers into one property bag. A save turns hostname, comment,
 * time zone and time changes into dedicated function requests, clears their changed flags, sends
 * whatever is still changed in a save-resources request, and widens the job's refresh properties
 * to match.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Skyline.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemsManagement;
using NationalInstruments.SystemsManagement.Sms;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SystemManagement
{
    [Export(typeof(ISmsExecutionModule))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class SmsExecutionModule : ISmsExecutionModule
    {
        #region Function Names

        /// <summary>
        /// Remote function names; three of them are also switch labels in
        /// TryGetDateTimeAndZoneFromFunctions, which matches results back to requests by name, so
        /// these must stay constants.
        /// </summary>
        public const string SetHostnameFunctionName = "system.set_computer_name";
        public const string SetCommentFunctionName = "system.set_computer_desc";
        public const string GetDateTimeFunctionName = "system.get_system_date_time";
        public const string SetDateTimeFunctionName = "system.set_system_date_time";
        public const string GetTimeOffsetFunctionName = "timezone.get_offset";
        public const string GetTimeZoneFunctionName = "timezone.get_zone";
        public const string SetTimeZoneFunctionName = "timezone.set_zone";
        public const string ListInstalledPackagesFunctionName = "pkg.list_pkgs";

        #endregion Function Names

        private readonly SystemsManagerProvider _systemsManagerProvider;
        /// <summary>
        /// Null until InitializeIfNeededAsync completes; every job and every SmsModule call reads
        /// it.
        /// </summary>
        private ISystemsManager _systemsManager;

        [ImportingConstructor]
        public SmsExecutionModule(SystemsManagerProvider systemsManagerProvider)
        {
            _systemsManagerProvider = systemsManagerProvider;
        }

        public async Task InitializeIfNeededAsync()
        {
            _systemsManager = await _systemsManagerProvider.InitializeLocalServerInstanceAsync();
        }

        /// <summary>
        /// Skips the job when there is nothing to request. Otherwise the date/time answers and the
        /// populate answer of the single job are merged into one result.
        /// </summary>
        public async Task<PopulateOrRefreshFunctionResult> PopulateOrRefreshAsync(string minionId, ResourceTags resourceTags, JobOptions options)
        {
            var functionRequests = GenerateFunctionRequestsForPopulate(resourceTags);
            // Empty only when no tags were asked for, since any date/time tag on the system
            // resource already adds three requests.
            if (!functionRequests.Any())
            {
                return new PopulateOrRefreshFunctionResult(ErrorCode.SuccessWithWarning, true, 0, Enumerable.Empty<PropertyBagWithResourceUri>());
            }

            IEnumerable<Function> functions = await ExecuteJobAsync(minionId, functionRequests, options);

            return CombinePopulateAndDateTimeFunctionResults(functions, resourceTags.ResourceUri);
        }

        /// <summary>
        /// Builds at most four requests. For 'system' with CurrentTime and a hostname tag, it adds
        /// the three date/time reads plus a populate request for only the hostname tag; for
        /// 'system' with only CurrentTime, no populate request is added; for any other resource
        /// URI, every tag, date/time or not, goes into the populate request.
        /// </summary>
        private IReadOnlyList<IFunctionRequest> GenerateFunctionRequestsForPopulate(ResourceTags resourceTags)
        {
            var functionRequests = new List<IFunctionRequest>(4);
            // Date/time tags get this handling only on the resource whose URI is exactly "system".
            var requestDateTime = resourceTags.ResourceUri == "system" &&
                                  resourceTags.TagsToPopulate.Any(IsDateTimeTag);
            ResourceTags tagsForPopulateFunction = null;
            if (requestDateTime)
            {
                // The time read is requested with a "+0000" offset argument; its text is later
                // parsed as UTC by appending " Z".
                functionRequests.Add(new SimpleFunctionRequest(GetDateTimeFunctionName, "+0000"));
                functionRequests.Add(new SimpleFunctionRequest(GetTimeOffsetFunctionName));
                functionRequests.Add(new SimpleFunctionRequest(GetTimeZoneFunctionName));

                // A deferred query: it is evaluated by Any below and again wherever ResourceTags
                // enumerates it.
                var nonDateTimeTags = resourceTags.TagsToPopulate.Where(t => !IsDateTimeTag(t));
                if (nonDateTimeTags.Any())
                {
                    tagsForPopulateFunction = new ResourceTags(resourceTags.ResourceUri, nonDateTimeTags);
                }
            }
            else
            {
                tagsForPopulateFunction = resourceTags;
            }

            // The null check covers a system request holding only date/time tags; the Any check
            // covers a non-system resource with an empty tag list.
            if (tagsForPopulateFunction != null && tagsForPopulateFunction.TagsToPopulate.Any())
            {
                var populateRequest = new PopulateOrRefreshFunctionRequest(tagsForPopulateFunction.ToEnumerable());
                functionRequests.Add(populateRequest);
            }

            return functionRequests;
        }

        /// <summary>
        /// Compares by equality against the three tags whose values come from dedicated minion
        /// functions rather than from the populate request.
        /// </summary>
        private bool IsDateTimeTag(AttributeTag tag)
        {
            return tag == SystemAttribute.CurrentTime || tag == SystemAttribute.CurrentTimeOffset ||
                   tag == SystemAttribute.TimeZoneOlson;
        }

        /// <summary>
        /// Converts the populate function's result only when it has serialized return data. If all
        /// three date/time values were obtained and parsed, they go into the first resource's bag,
        /// or into a new bag under resourceUri wrapped in a Success result when populate gave none.
        /// Returns an ErrorCode.Exception result with no resources only when neither source
        /// produced anything.
        /// </summary>
        private PopulateOrRefreshFunctionResult CombinePopulateAndDateTimeFunctionResults(
            IEnumerable<Function> functions, string resourceUri)
        {
            // Found by name rather than by position, because the date/time requests come first in
            // the job when present.
            var populateFunction = functions.FirstOrDefault(x => x.Name == PopulateOrRefreshFunctionRequest.FunctionName);
            var populateResult = populateFunction?.Result.SerializedReturnData != null ?
                PopulateOrRefreshFunctionResult.GetSpecificResult(populateFunction.Result): null;
            if (TryGetDateTimeAndZoneFromFunctions(functions, out DateTime systemTime, out int timeOffset, out string timeZone))
            {
                // Only the first resource's bag takes the date/time values; any further resources
                // are left as returned.
                var systemBag = populateResult?.Resources.FirstOrDefault()?.Bag;
                if (systemBag is null)
                {
                    systemBag = new PropertyBag();
                    var resources = new PropertyBagWithResourceUri(systemBag, resourceUri)
                        .ToEnumerable();
                    populateResult = new PopulateOrRefreshFunctionResult(ErrorCode.Success, true, 0, resources);
                }

                // Overwrites any values for these tags that the populate result already held.
                systemBag[SystemAttribute.CurrentTime] = systemTime;
                systemBag[SystemAttribute.CurrentTimeOffset] = timeOffset;
                systemBag[SystemAttribute.TimeZoneOlson] = timeZone;
            }

            return populateResult ?? new PopulateOrRefreshFunctionResult(ErrorCode.Exception, false, null, Enumerable.Empty<PropertyBagWithResourceUri>());
        }

        /// <summary>
        /// Collects the string results of the date/time functions that succeeded, by name, with a
        /// later function of the same name replacing an earlier one. Returns true only when all
        /// three strings are non-empty and both the offset and the date parse. On a false result
        /// the out values may be partly filled, for example olsonTimeZone set or utcOffsetSeconds
        /// assigned before DateTime.Parse fails.
        /// </summary>
        private bool TryGetDateTimeAndZoneFromFunctions(
            IEnumerable<Function> functions, out DateTime dateTimeUtc, out int utcOffsetSeconds, out string olsonTimeZone)
        {
            string dateTimeString = null;
            string timeOffsetString = null;
            utcOffsetSeconds = 0;
            dateTimeUtc = default;
            olsonTimeZone = null;
            // A failed read leaves its string null, which makes the method return false.
            var successfulFunctions = functions.Where(f => f.Result.Success);
            foreach (var function in successfulFunctions)
            {
                switch (function.Name)
                {
                    case GetDateTimeFunctionName:
                        dateTimeString = GetResultString(function);
                        break;
                    case GetTimeOffsetFunctionName:
                        timeOffsetString = GetResultString(function);
                        break;
                    case GetTimeZoneFunctionName:
                        olsonTimeZone = GetResultString(function);
                        break;
                }
            }

            try
            {
                var madeSystemUpdates = !string.IsNullOrEmpty(dateTimeString) && !string.IsNullOrEmpty(timeOffsetString) && !string.IsNullOrEmpty(olsonTimeZone);
                // Both parses run only when all three strings are present; the " Z" appended to
                // the date text marks it as UTC, and with AdjustToUniversal the parsed DateTime
                // has Utc kind.
                if (madeSystemUpdates)
                {
                    // ParseTimeOffset throws FormatException on malformed text, which the catch
                    // below turns into false; for "-0700" it yields -7 hours, stored as -25200
                    // seconds.
                    var offset = ParseTimeOffset(timeOffsetString);
                    utcOffsetSeconds = (int)offset.TotalSeconds;

                    // the date/time and time zone that the system reports by default is locale-based,
                    // but populate resource would like Olson zones & UTC times, so convert
                    dateTimeUtc = DateTime.Parse(dateTimeString + " Z", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
                }

                return madeSystemUpdates;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Strips one pair of surrounding double quotes from the serialized return data, so
        /// "\"UTC\"" becomes "UTC"; any other text is returned as is, with no JSON unescaping.
        /// </summary>
        private string GetResultString(Function function)
        {
            var result = function.Result.SerializedReturnData;

            if (result[0] == '"' && result[result.Length - 1] == '"')
            {
                return result.Substring(1, result.Length - 2);
            }

            return result;
        }

        /// <summary>
        /// Splits the signed number by integer division and remainder, which both keep the sign:
        /// "-1030" parses to -1030, giving hours -10 and minutes -30, so the result is -10:30. The
        /// length check rejects forms like "700". Hours of 24 or more or minutes of 60 or more
        /// throw FormatException; for example "+0060" gives 0 hours and 60 minutes.
        /// </summary>
        private static TimeSpan ParseTimeOffset(string offsetString)
        {
            // example offsets from the minion include: +0000, -0700, -1030
            int offsetInInt = int.Parse(offsetString, CultureInfo.InvariantCulture);
            int hours = offsetInInt / 100;
            int minutes = offsetInInt % 100;

            if (offsetString.Length != 5 || Math.Abs(hours) >= 24 || Math.Abs(minutes) >= 60)
            {
                throw new FormatException("Unexpected UTC time offset string: \"" + offsetString +
                    "\". The expected format is (+/-)hhmm, e.g., '+0000', '-0700', '-1130'");
            }

            return new TimeSpan(hours, minutes, 0);
        }

        /// <summary>
        /// Requests are built first because building them reports which minion properties the job
        /// changes. Building them also clears changed flags on the caller's system bag. Each
        /// function's outcome becomes one or more deployment results, and these are aggregated into
        /// the single return value.
        /// </summary>
        public async Task<DeploymentResult> SaveSystemApiResourcesAsync(string minionId, IEnumerable<PropertyBagWithResourceUri> resources, JobOptions options)
        {
            var functionRequests = GetFunctionRequestsForSave(resources, out RefreshableMinionProperties minionPropertiesToUpdate);
            if (minionPropertiesToUpdate != RefreshableMinionProperties.None)
            {
                // A new options object is built so the caller's instance isn't modified; it
                // carries over Timeout and UseQueue and adds the new refresh flags to the
                // caller's.
                options = new JobOptions
                {
                    Timeout = options.Timeout,
                    UseQueue = options.UseQueue,
                    RefreshProperties = options.RefreshProperties | minionPropertiesToUpdate,
                };
            }

            IEnumerable<Function> functions = await ExecuteJobAsync(minionId, functionRequests, options);
            return DeploymentResult.Aggregate(functions.SelectMany(GetDeploymentResultsForFunction));
        }

        /// <summary>
        /// Only the first resource with URI "system" gets dedicated requests. The save-resources
        /// request receives the whole resource list and is added only when a resource still has
        /// changed tags after those flags are cleared. Grains are marked for refresh when a
        /// hostname or comment changed, property bags whenever a save-resources request is sent.
        /// </summary>
        private IEnumerable<IFunctionRequest> GetFunctionRequestsForSave(
            IEnumerable<PropertyBagWithResourceUri> resources, out RefreshableMinionProperties minionPropertiesToRefresh)
        {
            minionPropertiesToRefresh = RefreshableMinionProperties.None;
            var functionRequests = new List<IFunctionRequest>(5);
            var systemResource = resources.FirstOrDefault(x => x.ResourceUri == "system");
            if (systemResource != null)
            {
                AddSpecialFunctionsForSystem(systemResource.Bag, functionRequests, out var refreshGrains);
                if (refreshGrains)
                {
                    minionPropertiesToRefresh |= RefreshableMinionProperties.Grains;
                }
            }

            // any(), not firstordefault(), because sometimes we'll get system requests back that don't have
            // any attributes because we've already sent requests for the only attributes changed (like
            // hostname and system desc)
            if (resources.Any(x => x.Bag.ChangedTags.Any()))
            {
                var saveResourcesRequest = new SaveResourcesFunctionRequest(resources);
                functionRequests.Add(saveResourcesRequest);
                minionPropertiesToRefresh |= RefreshableMinionProperties.PropertyBags;
            }

            return functionRequests;
        }

        /// <summary>
        /// Adds up to four requests in a fixed order (hostname, comment, time zone, then time) and
        /// clears each handled tag's changed flag. The changed tags are copied into a set first, so
        /// clearing flags during the method doesn't alter the later checks.
        /// </summary>
        private void AddSpecialFunctionsForSystem(PropertyBag bag, IList<IFunctionRequest> functionRequests, out bool affectsGrainsData)
        {
            affectsGrainsData = false;
            var changedTags = bag.ChangedTags.ToHashSet();
            // Only hostname and comment changes set affectsGrainsData; time zone and time changes
            // don't.
            if (changedTags.Contains(AttributeTag.DriverUserAlias0))
            {
                affectsGrainsData = true;
                string name = (string)bag[AttributeTag.DriverUserAlias0];
                functionRequests.Add(new SimpleFunctionRequest(SetHostnameFunctionName, name));
                bag.SetPropertyChanged(AttributeTag.DriverUserAlias0, false);
            }

            if (changedTags.Contains(AttributeTag.SystemUserComment))
            {
                affectsGrainsData = true;
                string description = (string)bag[AttributeTag.SystemUserComment];
                functionRequests.Add(new SimpleFunctionRequest(SetCommentFunctionName, description));
                bag.SetPropertyChanged(AttributeTag.SystemUserComment, false);
            }

            if (changedTags.Contains(SystemAttribute.TimeZoneOlson))
            {
                string timezone = (string)bag[SystemAttribute.TimeZoneOlson];
                functionRequests.Add(new SimpleFunctionRequest(SetTimeZoneFunctionName, timezone));
                bag.SetPropertyChanged(SystemAttribute.TimeZoneOlson, false);
            }

            // CurrentTime gets special handling because the minion doesn't understand timezones, it
            // lets you set the local time, and that's all. So we first need to set the time zone so
            // that the supplied local time is correct. When the minion reports the time back, it
            // manipulates the reported UTC+offset and supplies an Olson time zone string.
            if (changedTags.Contains(SystemAttribute.CurrentTime))
            {
                // The unboxing cast needs a DateTime value. Its parts are sent as year, month,
                // day, hour, minute and second with a "+0000" offset, and Kind is not consulted,
                // so 14:05:00 is sent as 14:05:00 whatever its kind.
                DateTime currentTime = (DateTime)bag[SystemAttribute.CurrentTime];
                functionRequests.Add(new SimpleFunctionRequest(SetDateTimeFunctionName,
                    currentTime.Year, currentTime.Month, currentTime.Day,
                    currentTime.Hour, currentTime.Minute, currentTime.Second,
                    "+0000".NotLocalized()));
                bag.SetPropertyChanged(SystemAttribute.CurrentTime, false);
            }
        }

        /// <summary>
        /// A successful save-resources function yields one deployment result per resource detail,
        /// taken from its status and detailed result. Any other function, a failed save, or a save
        /// whose details are null yields a single result from the function's status code with no
        /// details.
        /// </summary>
        private IEnumerable<DeploymentResult> GetDeploymentResultsForFunction(Function function)
        {
            FunctionResult functionResult = function.Result;
            if (functionResult.Success && function.Name == SaveResourcesFunctionRequest.FunctionName)
            {
                var specific = SaveResourcesFunctionResult.GetSpecificResult(functionResult);
                if (specific.ResourceDetails != null)
                {
                    return specific.ResourceDetails.Select(d => new DeploymentResult((int)d.Status, d.DetailedResult));
                }
            }

            return new DeploymentResult((int)functionResult.StatusCode, null).ToEnumerable();
        }

        /// <summary>
        /// This and the following pass-throughs hand the stored manager to SmsModule unchanged and
        /// return its task directly.
        /// </summary>
        public Task<DeleteResourceFunctionResult> DeleteResourceAsync(string minionId, string resourceToDelete, DeleteMode mode, JobOptions options)
        {
            return SmsModule.DeleteResourceAsync(_systemsManager, minionId, resourceToDelete, mode, options);
        }

        public Task<ResetResourceFunctionResult> ResetResourceAsync(string minionId, string resourceToReset, ResetMode mode, JobOptions options)
        {
            return SmsModule.ResetResourceAsync(_systemsManager, minionId, resourceToReset, mode, options);
        }

        public Task<FunctionResult> RestartSystemAsync(string minionId, JobOptions options)
        {
            return SmsModule.RestartSystemAsync(_systemsManager, minionId, options);
        }

        public Task<SelfCalibrateResourceFunctionResult> SelfCalibrateResourceAsync(
            string minionId, string resourceToSelfCalibrate, JobOptions options)
        {
            return SmsModule.SelfCalibrateResourceAsync(_systemsManager, minionId, resourceToSelfCalibrate, options);
        }

        public Task<SelfTestResourceFunctionResult> SelfTestResourceAsync(
            string minionId, string resourceToSelfTest, SelfTestMode mode, JobOptions options)
        {
            return SmsModule.SelfTestResourceAsync(_systemsManager, minionId, resourceToSelfTest, mode, options);
        }

        /// <summary>
        /// Calls the manager directly; a null job result is reported as a timeout
        /// exception here.
        /// </summary>
        async Task<InstalledSoftwareFunctionResult> ISmsExecutionModule.GetInstalledSoftwareAsync(string minionId, JobOptions options)
        {
            // An explicit interface implementation, so it is reachable only through
            // ISmsExecutionModule; it sends one request, so the manager's single-function overload
            // is used instead of ExecuteJobAsync below.
            var functionRequest = new SimpleFunctionRequest(ListInstalledPackagesFunctionName);
            var function = await _systemsManager.ExecuteJobAsync(minionId, functionRequest, options);
            if (function is null)
            {
                throw new SystemsManagementException(ErrorCode.RemoteJobExecutionTimeoutWithRetry);
            }

            // The function's result is wrapped whether it succeeded or not; no success check is
            // made here.
            return new InstalledSoftwareFunctionResult(function.Result);
        }

        /// <summary>
        /// Shared by populate and save. A null job result becomes a SystemsManagementException with
        /// RemoteJobExecutionTimeoutWithRetry, so callers only ever receive a non-null list of
        /// functions.
        /// </summary>
        private async Task<IEnumerable<Function>> ExecuteJobAsync(
            string minionId, IEnumerable<IFunctionRequest> requests, JobOptions options)
        {
            var functions = await _systemsManager.ExecuteJobAsync(minionId, requests, options);
            if (functions is null)
            {
                throw new SystemsManagementException(ErrorCode.RemoteJobExecutionTimeoutWithRetry);
            }

            return functions;
        }
    }
}
