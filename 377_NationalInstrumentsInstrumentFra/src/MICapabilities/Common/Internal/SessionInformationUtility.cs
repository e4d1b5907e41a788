using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal static class SessionInformationUtility
    {
        public delegate int GetSessionInfoDelegate(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded);

        /// <summary>
        /// Gets the session information JSON string from the driver.
        /// </summary>
        public static string GetSessionInformationFromDriver(string deviceName, GetSessionInfoDelegate nativeSessionInfoDelegate)
        {
            // A missing native call is treated like having no session information, and every query
            // on empty text answers false or empty.
            if (nativeSessionInfoDelegate == null)
            {
                return string.Empty;
            }

            // We will do 10 attempts in case the buffer size is not enough since data can change in between calls
            const int bufferRetryCount = 10;
            for (var i = 0; i < bufferRetryCount; i++)
            {
                StringBuilder jsonWrapper = new StringBuilder();
                uint bufferSizeNeeded;
                // The first call passes a zero-size buffer only to learn the required size; its
                // status is ignored.
                TestForErrorAndWarnings(nativeSessionInfoDelegate(deviceName, jsonWrapper, 0, out bufferSizeNeeded));
                // unchecked keeps a size above int.MaxValue from throwing here; the resulting
                // negative capacity would make the constructor throw instead.
                jsonWrapper = new StringBuilder(unchecked((int)bufferSizeNeeded));
                uint actualBufferSizeInBytes;
                var retry = TestForErrorAndWarnings(nativeSessionInfoDelegate(deviceName, jsonWrapper, bufferSizeNeeded, out actualBufferSizeInBytes));
                // The sizes must agree because sessions can open or close between the two calls; a
                // mismatch or a too-small status retries with a fresh size.
                if (bufferSizeNeeded == actualBufferSizeInBytes && !retry)
                {
                    return jsonWrapper.ToString();
                }
            }

            // After ten failed attempts the caller sees no session information rather than an
            // exception.
            return string.Empty;
        }

        /// <summary>
        /// Gets whether high priority session is present for the source in the given session information
        /// </summary>
        public static bool DoesHighPrioritySessionExistForSource(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any(DoesHighPrioritySessionExist);
        }

        /// <summary>
        /// Gets whether the source has been reserved by the current task.
        /// </summary>
        /// <param name="sessionInformationJson">Driver-specific JSON string representing session information.</param>
        /// <param name="resourceName">Resource name of the source.</param>
        /// <param name="currentTaskSessionIdentifier">Identifier for current session.</param>
        public static bool IsSessionReservedByCurrentTask(string sessionInformationJson, string resourceName, int currentTaskSessionIdentifier)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any(sessionInfo => IsSessionReservedByCurrentTask(sessionInfo, currentTaskSessionIdentifier));
        }

        /// <summary>
        /// Gets whether a session for the given resource can be monitored.
        /// </summary>
        /// <param name="sessionInformationJson">JSON that contains information about the current sessions being used.</param>
        /// <param name="resourceName">Resource name of the source.</param>
        public static bool IsSessionMonitorable(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any(IsSessionMonitorable);
        }

        /// <summary>
        /// Returns whether device is monitorable or not.
        /// </summary>
        /// <param name="sessionInformationJson">Json Session info string</param>
        public static bool CanMonitorDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            // Unlike the resource-specific checks, this looks at every session on the device
            // regardless of channel.
            return GetSessionInformationForAllSessions(sessionInformationJson).Any(sessionInformation => DoesHighPrioritySessionExist(sessionInformation) && IsSessionMonitorable(sessionInformation));
        }

        /// <summary>
        /// Gets the Session Information about given resource
        /// </summary>
        /// <param name="sessionInformationJson">Json Session info string</param>
        /// <param name="resourceName">Resource name of the source</param>
        public static bool IsSessionReservedForSource(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            // True when any session covers the resource: for a channel source, a session using
            // that channel or all channels; for a device, any session at all.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any();
        }

        /// <summary>
        /// Gets the channels reserved on the device
        /// </summary>
        /// <param name="sessionInformationJson">Json Session info string</param>
        public static IEnumerable<string> GetReservedChannelsForDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return Enumerable.Empty<string>();
            }

            var allSessionInformation = GetSessionInformationForAllSessions(sessionInformationJson);
            var reservedSessionChannels = new List<string>();
            foreach (var sessionInformation in allSessionInformation)
            {
                // Each session contributes one comma-joined entry, so two sessions give two
                // strings such as "0,1" and "2", and a session with no channel list gives an empty
                // string.
                reservedSessionChannels.Add(string.Join(SessionInformation.ChannelSeparator, sessionInformation.ChannelNumbers));
            }

            return reservedSessionChannels;
        }

        private static bool CanParseSessionInformation(string sessionInformationJson, out IJsonParser parser, out uint formatVersion)
        {
            parser = null;
            formatVersion = 0;
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            parser = new JsonParser(sessionInformationJson);
            // Both version keys are read without defaults, so a record missing either throws
            // instead of returning false.
            formatVersion = parser.GetValueForKey<uint>(SessionInformation.FormatVersionProperty);
            var oldestCompatibleFormatVersion = parser.GetValueForKey<uint>(SessionInformation.OldestCompatibleFormatVersionProperty);

            // Data whose oldest compatible format is newer than this code understands is refused
            // outright rather than being misread field by field.
            if (oldestCompatibleFormatVersion > SessionInformation.CurrentFormatVersion)
            {
                throw new NotSupportedException(Strings.NewDriverVersionErrorMessage);
            }

            // A newer format that is still compatible is read as the current one.
            formatVersion = Math.Min(formatVersion, SessionInformation.CurrentFormatVersion);
            return true;
        }

        /// <summary>
        /// Gets all session information in a given json string
        /// </summary>
        /// <param name="sessionInformationJson">Json Session info string</param>
        private static IEnumerable<SessionInformation> GetSessionInformationForAllSessions(string sessionInformationJson)
        {
            IJsonParser parser;
            uint sessionFormatVersion;
            var allSessionInformation = new List<SessionInformation>();
            if (!CanParseSessionInformation(sessionInformationJson, out parser, out sessionFormatVersion))
            {
                return allSessionInformation;
            }

            var numberOfSessions = parser.GetArrayLength(SessionInformation.SessionsProperty);
            for (var i = 0; i < numberOfSessions; i++)
            {
                var sessionQualifiedPath = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, i);
                // Null entries in the sessions array are skipped rather than producing an empty
                // record.
                var sessionInfo = parser.TryGetValueForKeyOrDefault<object>(sessionQualifiedPath, null);
                if (sessionInfo != null)
                {
                    allSessionInformation.Add(new SessionInformation(sessionInfo.ToString(), sessionFormatVersion));
                }
            }

            return allSessionInformation;
        }

        private static bool TryGetSessionInformationForSession(string sessionInformationJson, string channelNumber, out SessionInformation sessionInformation)
        {
            IJsonParser parser;
            uint sessionFormatVersion;
            sessionInformation = null;
            if (!CanParseSessionInformation(sessionInformationJson, out parser, out sessionFormatVersion))
            {
                return false;
            }

            var numberOfSessions = parser.GetArrayLength(SessionInformation.SessionsProperty);
            for (var i = 0; i < numberOfSessions; i++)
            {
                var sessionQualifiedPath = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, i);
                var sessionInfo = parser.TryGetValueForKeyOrDefault<object>(sessionQualifiedPath, null);
                if (sessionInfo != null)
                {
                    var sessionInformationParser = new JsonParser(sessionInfo.ToString());
                    var usesAllChannels = sessionInformationParser.TryGetValueForKeyOrDefault(SessionInformation.UsesAllChannelsProperty, false);
                    var channels = sessionInformationParser
                        .TryGetValueForKeyOrDefault(SessionInformation.ChannelsProperty, new List<string>());
                    // Only the first matching session is returned even if several cover the
                    // channel.
                    if (usesAllChannels || channels.Contains(channelNumber))
                    {
                        sessionInformation = new SessionInformation(sessionInfo.ToString(), sessionFormatVersion);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets appropriate session information based on the resource name.
        /// </summary>
        /// <param name="sessionInformationJson">Driver-specific JSON string representing session information.</param>
        /// <param name="resourceName">Resource name of the source.</param>
        /// <exception cref="NotSupportedException">
        /// The session information format of the driver is newer than the supported format.
        /// </exception>
        private static IEnumerable<SessionInformation> GetAppropriateSessionInformationBasedOnResourceName(string sessionInformationJson, string resourceName)
        {
            // A resource name without a channel part means the whole device, so every session is
            // considered.
            var channelName = resourceName.GetChannelNameFromChannelSource();
            var returnValue = new List<SessionInformation>();
            returnValue.AddRange(string.IsNullOrEmpty(channelName) ? GetSessionInformationForDevice(sessionInformationJson) :
                GetSessionInformationForSource(sessionInformationJson, channelName));

            return returnValue;
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForSource(string sessionInformationJson, string channelName)
        {
            SessionInformation sessionInformation = null;
            if (TryGetSessionInformationForSession(sessionInformationJson, channelName, out sessionInformation))
            {
                return new List<SessionInformation>() { sessionInformation };
            }

            return Enumerable.Empty<SessionInformation>();
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForDevice(string sessionInformationJson)
        {
            return GetSessionInformationForAllSessions(sessionInformationJson);
        }

        /// <summary>
        /// Tests whether the status reports an insufficient buffer size or another error.
        /// </summary>
        /// <param name="status">Status returned from the driver.</param>
        private static bool TestForErrorAndWarnings(int status)
        {
            if (status == SessionInformation.InsufficientBufferSizeErrorCode || status < 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets whether the session described by the given session information can be monitored.
        /// </summary>
        /// <param name="sessionInformation">SessionInformation instance </param>
        private static bool IsSessionMonitorable(SessionInformation sessionInformation)
        {
            // When a device is reserved by a task using the SFP the autoclosebehaviour is set to NEVER
            // in addition it does not require a monitoring token since it always only uses 1
            // token which is SFP. And in this case there should not be a monitoring token.
            return sessionInformation.AutoCloseBehavior != AutoCloseBehavior.Never && DoesHighPrioritySessionExist(sessionInformation);
        }

        /// <summary>
        /// Gets whether high priority session is present for the source in the given session information.
        /// </summary>
        /// <param name="sessionInformation">SessionInformation instance.</param>
        private static bool DoesHighPrioritySessionExist(SessionInformation sessionInformation)
        {
            // Both the token's priority field and the recorded priority must agree; a session at
            // the plug-in's own priority is never treated as high priority.
            return sessionInformation.UserDefinedToken.SessionPriority == SessionPriority.HighPriority &&
                sessionInformation.SessionPriority > SessionInformation.SfpSessionPriority;
        }

        /// <summary>
        /// Gets whether the source has been reserved by the current task.
        /// </summary>
        /// <param name="sessionInformation">SessionInformation instance.</param>
        /// <param name="currentTaskSessionIdentifier">Identifier for current session.</param>
        private static bool IsSessionReservedByCurrentTask(SessionInformation sessionInformation, int currentTaskSessionIdentifier)
        {
            // Only the identifier bits are compared, so identifiers that differ only above the
            // six-bit field compare equal.
            return sessionInformation.UserDefinedToken.SessionIdentifier == currentTaskSessionIdentifier;
        }
    }
}
