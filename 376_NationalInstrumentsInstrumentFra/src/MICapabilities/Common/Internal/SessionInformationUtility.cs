/*
 * Fetches the driver's JSON description of open sessions through a native callback and answers
 * questions about it. GetSessionInformationFromDriver makes a size query and then a fill call,
 * retrying until both agree. The other public methods take that JSON, return false or nothing when
 * it is null or empty, and otherwise parse its sessions array into SessionInformation objects. A
 * resource name with a channel part narrows a check to the first session using that channel, while
 * a bare device name checks every session. High priority means a HighPriority token together with
 * a reported priority above SfpSessionPriority.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal static class SessionInformationUtility
    {
        /// <summary>
        /// Shape of the native call: it writes session JSON for resourceName into json within
        /// bufferSize, reports the size it needs in bufferSizeNeeded, and returns a status code.
        /// </summary>
        public delegate int GetSessionInfoDelegate(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded);

        public static string GetSessionInformationFromDriver(string deviceName, GetSessionInfoDelegate nativeSessionInfoDelegate)
        {
            if (nativeSessionInfoDelegate == null)
            {
                return string.Empty;
            }

            // Makes up to ten attempts. Each attempt allocates a buffer of the size just reported
            // and accepts the text only when the fill call reports that same size and a
            // non-negative status. If the size changes between the two calls, for example from 400
            // to 520, the attempt is repeated. After ten failures the result is an empty string,
            // as it is for a missing callback.
            for (int i = 0; i < 10; ++i)
            {
                var sessionInformation = new StringBuilder();
                uint requiredSize;

                // The status of this probe is discarded, so the insufficient-buffer status it may
                // return does not stop the loop.
                TestForErrorAndWarnings(nativeSessionInfoDelegate(deviceName, sessionInformation, 0, out requiredSize));

                sessionInformation = new StringBuilder((int)requiredSize);
                uint actualSize;
                var hasWarning = TestForErrorAndWarnings(nativeSessionInfoDelegate(deviceName, sessionInformation, requiredSize, out actualSize));

                if (requiredSize == actualSize && !hasWarning)
                {
                    return sessionInformation.ToString();
                }
            }

            return string.Empty;
        }

        public static bool DoesHighPrioritySessionExistForSource(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any(DoesHighPrioritySessionExist);
        }

        public static bool IsSessionReservedByCurrentTask(string sessionInformationJson, string resourceName, int currentTaskSessionIdentifier)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            // True when any matching session's token carries currentTaskSessionIdentifier; only
            // the token's identifier field is compared, and its priority and format are ignored.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any(sessionInfo => IsSessionReservedByCurrentTask(sessionInfo, currentTaskSessionIdentifier));
        }

        public static bool IsSessionMonitorable(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any(IsSessionMonitorable);
        }

        // We need to monitor the device for an exported task even if it is exported for a source.
        public static bool CanMonitorDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            // Looks at every session regardless of channel. The first condition is also part of
            // IsSessionMonitorable, so this is true exactly when some session is monitorable.
            return GetSessionInformationForAllSessions(sessionInformationJson).Any(sessionInformation => DoesHighPrioritySessionExist(sessionInformation) && IsSessionMonitorable(sessionInformation));
        }

        public static bool IsSessionReservedForSource(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            // Presence alone counts as a reservation: for a channel, a session that lists it or
            // uses all channels; for a device, any session at all.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any();
        }

        public static IEnumerable<string> GetReservedChannelsForDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return Enumerable.Empty<string>();
            }

            IEnumerable<SessionInformation> sessionInformationList = GetSessionInformationForAllSessions(sessionInformationJson);
            var reservedChannelsForEachSession = new List<string>();
            foreach (SessionInformation sessionInformation in sessionInformationList)
            {
                // Adds one string per session, for example channels 0 and 3 give "0,3"; a session
                // that only sets usesAllChannels contributes an empty string.
                reservedChannelsForEachSession.Add(string.Join(SessionInformation.ChannelSeparator, sessionInformation.ChannelNumbers));
            }

            return reservedChannelsForEachSession;
        }

        /// <summary>
        /// Throws NotSupportedException when the driver writes a format this code cannot read,
        /// instead of misreading it; a newer format that is still compatible is read as the current
        /// one.
        /// </summary>
        private static bool CanParseSessionInformation(string sessionInformationJson, out IJsonParser parser, out uint formatVersion)
        {
            parser = null;
            formatVersion = 0;

            if (string.IsNullOrEmpty(sessionInformationJson))
            {
                return false;
            }

            parser = new JsonParser(sessionInformationJson);
            formatVersion = parser.GetValueForKey<uint>(SessionInformation.FormatVersionProperty);

            var minimumCompatibleFormatVersion = parser.GetValueForKey<uint>(SessionInformation.OldestCompatibleFormatVersionProperty);
            if (minimumCompatibleFormatVersion > SessionInformation.CurrentFormatVersion)
            {
                throw new NotSupportedException(NationalInstruments.InstrumentFramework.Resources.Strings.NewDriverVersionErrorMessage);
            }

            // For example, formatVersion 3 with oldest compatible version 2 is parsed as 2, while
            // 1 stays 1.
            formatVersion = Math.Min(formatVersion, SessionInformation.CurrentFormatVersion);
            return true;
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForAllSessions(string sessionInformationJson)
        {
            IJsonParser parser = null;
            uint formatVersion = 0;
            var sessionInformationList = new List<SessionInformation>();

            if (!CanParseSessionInformation(sessionInformationJson, out parser, out formatVersion))
            {
                return sessionInformationList;
            }

            // Each array element is fetched by its qualified key, turned back into JSON text with
            // ToString and parsed again by SessionInformation. Null elements are skipped, so the
            // result can be shorter than the array.
            var sessionsCount = parser.GetArrayLength(SessionInformation.SessionsProperty);

            for (int i = 0; i < sessionsCount; ++i)
            {
                string key = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, i);

                object sessionValue = parser.TryGetValueForKeyOrDefault(key, (object)null);
                if (sessionValue != null)
                {
                    sessionInformationList.Add(new SessionInformation(sessionValue.ToString(), formatVersion));
                }
            }

            return sessionInformationList;
        }

        /// <summary>
        /// Stops at the first session that uses all channels or lists channelNumber, so a source
        /// matches at most one session even if several cover it. Channel names are compared by
        /// exact string equality.
        /// </summary>
        private static bool TryGetSessionInformationForSession(string sessionInformationJson, string channelNumber, out SessionInformation sessionInformation)
        {
            IJsonParser parser = null;
            uint formatVersion;
            sessionInformation = null;

            if (!CanParseSessionInformation(sessionInformationJson, out parser, out formatVersion))
            {
                return false;
            }

            var numberOfSessions = parser.GetArrayLength(SessionInformation.SessionsProperty);

            for (int i = 0; i < numberOfSessions; ++i)
            {
                var key = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, i);
                var session = parser.TryGetValueForKeyOrDefault<object>(key, null);
                if (session != null)
                {
                    var sessionParser = new JsonParser(session.ToString());
                    var usesAllChannels = sessionParser.TryGetValueForKeyOrDefault<bool>(SessionInformation.UsesAllChannelsProperty, false);
                    var usedChannels = sessionParser.TryGetValueForKeyOrDefault<List<string>>(SessionInformation.ChannelsProperty, new List<string>());
                    if (usesAllChannels || usedChannels.Contains(channelNumber))
                    {
                        sessionInformation = new SessionInformation(session.ToString(), formatVersion);
                        return true;
                    }
                }
            }

            return false;
        }

        private static IEnumerable<SessionInformation> GetAppropriateSessionInformationBasedOnResourceName(string sessionInformationJson, string resourceName)
        {
            // GetChannelNameFromChannelSource decides the scope: an empty result means the name is
            // a device, and every session is returned.
            var channelName = resourceName.GetChannelNameFromChannelSource();
            var sessionInformationList = new List<SessionInformation>();

            sessionInformationList.AddRange(string.IsNullOrEmpty(channelName) ? GetSessionInformationForDevice(sessionInformationJson) : GetSessionInformationForSource(sessionInformationJson, channelName));
            return sessionInformationList;
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForSource(string sessionInformationJson, string channelName)
        {
            SessionInformation sessionInformation = null;
            if (TryGetSessionInformationForSession(sessionInformationJson, channelName, out sessionInformation))
            {
                return new List<SessionInformation> { sessionInformation };
            }

            return Enumerable.Empty<SessionInformation>();
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForDevice(string sessionInformationJson)
        {
            return GetSessionInformationForAllSessions(sessionInformationJson);
        }

        /// <summary>
        /// Returns true for the insufficient-buffer status and for any negative error status; every
        /// other status returns false.
        /// </summary>
        private static bool TestForErrorAndWarnings(int status)
        {
            // Not treating insufficient buffer size error as an actual error since we use it to make nested calls to get the actual data.
            if (status == SessionInformation.InsufficientBufferSizeErrorCode || status < 0)
            {
                return true;
            }

            return false;
        }

        private static bool IsSessionMonitorable(SessionInformation sessionInformation)
        {
            // A session with AutoCloseBehavior.Never is never monitorable, even when it is high
            // priority.
            return sessionInformation.AutoCloseBehavior != AutoCloseBehavior.Never && DoesHighPrioritySessionExist(sessionInformation);
        }

        private static bool DoesHighPrioritySessionExist(SessionInformation sessionInformation)
        {
            // Both conditions are needed. A HighPriority token alone fails when the reported
            // priority is SfpSessionPriority or lower, while the default priority of 0 passes the
            // second test.
            return (int)sessionInformation.UserDefinedToken.SessionPriority == (int)SessionPriority.HighPriority && sessionInformation.SessionPriority > SessionInformation.SfpSessionPriority;
        }

        private static bool IsSessionReservedByCurrentTask(SessionInformation sessionInformation, int currentTaskSessionIdentifier)
        {
            return sessionInformation.UserDefinedToken.SessionIdentifier == currentTaskSessionIdentifier;
        }
    }
}
