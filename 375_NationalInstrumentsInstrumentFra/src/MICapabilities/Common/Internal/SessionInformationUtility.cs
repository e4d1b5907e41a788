using Newtonsoft.Json;
using NationalInstruments.ModularInstruments.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class that defines utilities functions to parse the Open Sessions Information from driver.
    /// </summary>
    internal static class SessionInformationUtility
    {
        /// <summary>
        /// Method signature of the native method that gets the open sessions information.
        /// </summary>
        /// <param name="resourceName">resourceName or logical session name.</param>
        /// <param name="json">The JSON.</param>
        /// <param name="bufferSize">Size of the buffer.</param>
        /// <param name="bufferSizeNeeded">The buffer size needed.</param>
        /// <returns>The error/warning status code that is returned from the driver.</returns>
        public delegate int GetSessionInfoDelegate(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded);

        /// <summary>
        /// Gets the session information from driver and returns a JSON string.
        /// </summary>
        /// <param name="deviceName">resourceName or the logical session name of the device.</param>
        /// <param name="nativeSessionInfoDelegate">The delegate to invoke.</param>
        /// <returns> The JSON as string that is returned from driver.</returns>
        public static string GetSessionInformationFromDriver(string deviceName, GetSessionInfoDelegate nativeSessionInfoDelegate)
        {
            // A missing delegate is treated the same as "no session information": callers test for
            // an empty string and report false or an empty list.
            if (nativeSessionInfoDelegate == null)
            {
                return string.Empty;
            }

            // Caps the size-query/fetch pair so a driver whose required size keeps changing cannot
            // loop forever; after ten failed rounds the result is empty.
            const int maxCallCount = 10;

            for (int i = 0; i < maxCallCount; i++)
            {
                // The first call passes a zero-size buffer only to learn how many characters the
                // driver needs; its status is checked but its result ignored.
                var emptyJson = new StringBuilder();
                uint bufferSize;
                TestForErrorAndWarnings(nativeSessionInfoDelegate(deviceName, emptyJson, 0, out bufferSize));

                // The buffer is sized from the first call, so a session opened between the two
                // calls can make it too small; that case is retried below.
                var json = new StringBuilder((int)bufferSize);
                uint returnedBufferSize;
                bool bufferDeficiency = TestForErrorAndWarnings(
                    nativeSessionInfoDelegate(deviceName, json, bufferSize, out returnedBufferSize));

                // Accept the text only when the size did not change between calls and the driver
                // did not report the resize warning.
                if (bufferSize == returnedBufferSize && !bufferDeficiency)
                {
                    return json.ToString();
                }
            }

            // Every attempt was short of space, so callers see the same empty result as for a
            // missing delegate.
            return string.Empty;
        }

        /// <summary>
        /// Determines whether [does high priority session exists for source] [the specified session information].
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns> True when high priority session exists for source and hence need to be reserved.</returns>
        public static bool DoesHighPrioritySessionExistForSource(string sessionInformationJson, string resourceName)
        {
            // Empty or null JSON means no sessions, so nothing can be high priority.
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // A resource name with a channel part checks only the session holding that channel; a
            // bare device name checks every session.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any(DoesHighPrioritySessionExist);
        }

        /// <summary>
        /// Determines whether [is session reserved by current task] [the specified session information json].
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <param name="currentTaskSessionIdentifier">current task session identifier.</param>
        /// <returns> True if session is reserved by current task.</returns>
        public static bool IsSessionReservedByCurrentTask(
            string sessionInformationJson, 
            string resourceName, 
            int currentTaskSessionIdentifier)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // True when any matching session carries a token whose identifier equals this task's
            // identifier.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any(sessionInfo => IsSessionReservedByCurrentTask(sessionInfo, currentTaskSessionIdentifier));
        }

        /// <summary>
        /// Determines whether [is session monitorable] [the specified session information json].
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns> True if session is monitorable.</returns>
        public static bool IsSessionMonitorable(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // Monitorable here also requires a high-priority session, so a never-auto-close
            // session is excluded.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any(IsSessionMonitorable);
        }

        /// <summary>
        /// Determines whether [can monitor device] [the specified session information json].
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <returns> True if device can be monitored.</returns>
        public static bool CanMonitorDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // Unlike the per-source checks, this looks at all sessions on the device regardless of
            // channel.
            return GetSessionInformationForAllSessions(sessionInformationJson)
                .Any(sessionInformation => DoesHighPrioritySessionExist(sessionInformation) && IsSessionMonitorable(sessionInformation));
        }

        /// <summary>
        /// Determines whether [is session reserved for source] [the specified session information json].
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns>True if session is reserved for source.</returns>
        public static bool IsSessionReservedForSource(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // Any session covering the resource counts as a reservation, whatever its priority or
            // token.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any();
        }

        /// <summary>
        ///  Gets the reserved channels (in NI-DCPower channel list format) in all sessions for a NI-DCPower device.
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <returns>Enumerable Collection of Reserved channels string for each session in NI-DCPower format.</returns>
        public static IEnumerable<string> GetReservedChannelsForDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return Enumerable.Empty<string>();
            }

            // Each session yields one comma-joined entry, so a session with channels "0" and "1"
            // gives "0,1"; a session with no channels list gives an empty string.
            IEnumerable<SessionInformation> sessionInformationEnumerable = GetSessionInformationForAllSessions(sessionInformationJson);            
            List<string> reservedChannels = new List<string>();
            foreach (var sessionInformation in sessionInformationEnumerable)
            {
                reservedChannels.Add(string.Join(",", sessionInformation.ChannelNumbers));
            }

            return reservedChannels;
        }

        /// <summary>
        /// Determines whether this instance [can parse session information] the specified session information string.
        /// </summary>
        /// <param name="sessionInformationJson">The session information string.</param>
        /// <param name="parser">JSON parser built from session information string.</param>
        /// <param name="formatVersion">The format version.</param>
        /// <returns> <c>true</c> if it can parse session information; otherwise, <c>false</c>.</returns>
        /// <exception cref="System.NotSupportedException">new driver version exception</exception>
        private static bool CanParseSessionInformation(string sessionInformationJson, out IJsonParser parser, out uint formatVersion)
        {
            // Outputs are set before the early return so callers always get defined values.
            parser = null;
            formatVersion = 0;

            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            parser = new JsonParser(sessionInformationJson);
            // A missing key's behavior depends on the parser's GetValueForKey, not on this method.
            formatVersion = parser.GetValueForKey<uint>(SessionInformation.FormatVersionProperty);
            var oldestCompatibleFormatVersion = 
                parser.GetValueForKey<uint>(SessionInformation.OldestCompatibleFormatVersionProperty);
            
            // A format whose oldest compatible version is newer than what this code reads is
            // rejected with an exception rather than parsed with the wrong layout.
            if (oldestCompatibleFormatVersion > SessionInformation.CurrentFormatVersion)
            {
                throw new NotSupportedException(Resources.Strings.NewDriverVersionErrorMessage);
            }

            // A newer format that is still compatible is read as the current one.
            formatVersion = Math.Min(formatVersion, SessionInformation.CurrentFormatVersion);
            return true;
        }

        /// <summary>
        /// Gets the session information for all sessions.
        /// </summary>
        /// <param name="sessionInformationJson">The session information string.</param>
        /// <returns>IEnumerable<SessionInformation>.</returns>
        private static IEnumerable<SessionInformation> GetSessionInformationForAllSessions(string sessionInformationJson)
        {
            IJsonParser parser;
            uint formatVersion;
            var allSessionInformation = new List<SessionInformation>();
            if (!CanParseSessionInformation(sessionInformationJson, out parser, out formatVersion))
            {
                return allSessionInformation;
            }

            // Sessions are read by index; an element that resolves to null is skipped rather than
            // failing the whole list.
            var sessionCount = parser.GetArrayLength(SessionInformation.SessionsProperty);

            for (int index = 0; index < sessionCount; ++index)
            {
                var qualifiedNameForArrayKey = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, index);
                object sessionInfoJson = parser.TryGetValueForKeyOrDefault<object>(qualifiedNameForArrayKey, null);
                if (sessionInfoJson != null)
                { 
                    // Each session gets the top-level format version, which decides how its token
                    // field is read.
                    allSessionInformation.Add(new SessionInformation(sessionInfoJson.ToString(), formatVersion));
                }
            }

            return allSessionInformation;
        }

        /// <summary>
        /// Determines whether [is session reserved for session] [the specified session information string].
        /// </summary>
        /// <param name="sessionInformationJson">The session information string.</param>
        /// <param name="channelNumber">The channel number.</param>
        /// <param name="sessionInformation">Output Session Information.</param>
        /// <returns>True if SessionInformation is successfully created else False.</returns>
        private static bool TryGetSessionInformationForSession(
            string sessionInformationJson,
            string channelNumber,
            out SessionInformation sessionInformation)
        {
            IJsonParser parser;
            uint formatVersion;
            sessionInformation = null;
            if (!CanParseSessionInformation(sessionInformationJson, out parser, out formatVersion))
            {
                return false;
            }
            
            // Only the first session that covers the channel is returned; later matches are
            // ignored.
            var sessionCount = parser.GetArrayLength(SessionInformation.SessionsProperty);

            for (int index = 0; index < sessionCount; ++index)
            {
                var qualifiedNameForArrayKey = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, index);
                object sessionInfoJson = parser.TryGetValueForKeyOrDefault<object>(qualifiedNameForArrayKey, null);
                if (sessionInfoJson != null)
                {
                    var jsonParser = new JsonParser(sessionInfoJson.ToString());
                    // Resolve the ambiguity of whether the task uses all channels or selected channels based on
                    // if the 'usesAllChannels' property is available in the JSON. if not, user has to rely on 
                    // an array of channels that he expects the task/driver used.
                    var usesAllChannels = jsonParser.TryGetValueForKeyOrDefault<bool>(
                        SessionInformation.UsesAllChannelsProperty, 
                        false);
                    
                    var channelNumbers = jsonParser.TryGetValueForKeyOrDefault(
                        SessionInformation.ChannelsProperty,
                        new List<string>());
                    // A session flagged as using all channels matches any channel name, even when
                    // its channel list is empty.
                    if (usesAllChannels || channelNumbers.Contains(channelNumber))
                    {
                        sessionInformation = new SessionInformation(sessionInfoJson.ToString(), formatVersion);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the appropriate session(s) information based type of resource name/logical name.
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns>Session information for appropriate sessions.</returns>
        private static IEnumerable<SessionInformation> GetAppropriateSessionInformationBasedOnResourceName(
            string sessionInformationJson, 
            string resourceName)
        {
            // An empty channel part means the name addresses a whole device.
            var channelName = resourceName.GetChannelNameFromChannelSource();

            var allSessionsInformation = new List<SessionInformation>();

            allSessionsInformation
                .AddRange(
                    string.IsNullOrEmpty(channelName)
                        ? GetSessionInformationForDevice(sessionInformationJson)
                        : GetSessionInformationForSource(sessionInformationJson, channelName));

            return allSessionsInformation;
        }

        /// <summary>
        /// Gets the Session Information for a Source.
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <param name="channelName">Name of the channel.</param>
        /// <returns>Returns Session Information if an active session is found with the specified channel name; Else returns Empty.</returns>
        private static IEnumerable<SessionInformation> GetSessionInformationForSource(string sessionInformationJson, string channelName)
        {
            SessionInformation sessionInformation;
            if (TryGetSessionInformationForSession(sessionInformationJson, channelName, out sessionInformation))
            {
                return new List<SessionInformation> {sessionInformation};
            }

            return Enumerable.Empty<SessionInformation>();
        }

        /// <summary>
        /// Gets the session information for device.
        /// </summary>
        /// <param name="sessionInformationJson">The session information json.</param>
        /// <returns>System.Collections.Generic.IEnumerable&lt;NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.SessionInformation&gt;.</returns>
        private static IEnumerable<SessionInformation> GetSessionInformationForDevice(string sessionInformationJson)
        {
                return GetSessionInformationForAllSessions(sessionInformationJson);
        }

        /// <summary>
        /// Tests for warnings or errors returned from driver.
        /// </summary>
        /// <param name="status">The status returned from driver.</param>
        /// <returns>Returns True if we require the caller to try again; false otherwise.</returns>
        private static bool TestForErrorAndWarnings(int status)
        {
            // If buffer is not adequate to receive all the sessions information,
            // driver function returns a warning and we need to requery the sessions information again.
            const int requireToResizeBuffer = -1074134954; // 0xBFFA0056

            // This status and any other error status are reported as a retry, so a failed read is
            // not taken as the report.
            if (status == requireToResizeBuffer || status < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines whether session is monitorable. AutoCloseBehavior must not be set to never and
        /// the session must exist.
        /// </summary>
        /// <param name="sessionInformation">The session information.</param>
        /// <returns>True if the session is monitorable.</returns>
        private static bool IsSessionMonitorable(SessionInformation sessionInformation)
        {
            // Sessions whose auto-close behavior is Never are excluded, as are sessions that are
            // not high priority.
            return (sessionInformation.AutoCloseBehavior != AutoCloseBehavior.Never &&
                     DoesHighPrioritySessionExist(sessionInformation));
        }

        /// <summary>
        /// Determines whether session which has a priority of High [0] exists or not.
        /// </summary>
        /// <param name="sessionInformation">The session information.</param>
        /// <returns>True if the session exists which has a priority of High [0].</returns>
        private static bool DoesHighPrioritySessionExist(SessionInformation sessionInformation)
        {
            // Both the token's priority field and the driver priority must agree; a driver
            // priority of exactly SfpSessionPriority (-10001), as used by the standalone option
            // strings, does not qualify.
            return
                ((sessionInformation.UserDefinedToken.SessionPriority ==
                                         SessionPriority.HighPriority) &&
                 (sessionInformation.SessionPriority > SessionInformation.SfpSessionPriority));
        }

        /// <summary>
        /// Determines whether current task has reserved session or not by matching the user defined token.
        /// </summary>
        /// <param name="sessionInformation">The session information.</param>
        /// <param name="currentTaskSessionIdentifier">Session ID of the current task.</param>
        /// <returns>True if the session is reserved by current task.</returns>
        private static bool IsSessionReservedByCurrentTask(SessionInformation sessionInformation, int currentTaskSessionIdentifier)
        {
            // Only the identifier field of the token is compared; format and priority bits are
            // ignored.
            return sessionInformation.UserDefinedToken.SessionIdentifier == currentTaskSessionIdentifier;
        }
    }
}
