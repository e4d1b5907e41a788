/*
 * Fetches a device's open-session information as JSON through a native driver callback and answers
 * questions about it: whether sessions exist, whether one carries a given session identifier,
 * whether one is high priority, and whether one can be monitored. The query methods return false
 * or empty for null or empty JSON, then go through CanParseSessionInformation, which checks the
 * two format-version keys and clamps the version. After that check, SessionInformation objects are
 * built from the elements of the "sessions" array. A resource name with a channel part selects
 * only the first session covering that channel, while a plain device name selects every session.
 * Private predicates on SessionInformation decide each answer, combined with Any.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal static class SessionInformationUtility
    {
        /// <summary>Helper method for the native driver call to create an options string.</summary>
        public delegate int GetSessionInfoDelegate(string resourceName, StringBuilder json,
            uint bufferSize, out uint bufferSizeNeeded);

        /// <summary>Returns the session information for the specified device.</summary>
        public static string GetSessionInformationFromDriver(string deviceName, GetSessionInfoDelegate nativeSessionInfoDelegate)
        {
            // A null callback yields an empty string, which every query method below treats as
            // having no sessions.
            if (nativeSessionInfoDelegate == null)
            {
                return string.Empty;
            }
            // The loop repeats the size query and fill call until the second call reports using
            // exactly the size the first call asked for with no error status, giving up after ten
            // rounds.
            const int maximumAllocationCount = 10;
            for (var i = 0; i < maximumAllocationCount; i++)
            {
                var jsonStringBuilder = new StringBuilder();
                var bufferSizeNeeded = 0U;
                // The first call passes a zero-size buffer only to learn the size needed; its
                // status is tested but the result is discarded, so an insufficient-buffer status
                // here does not end the loop.
                var status = nativeSessionInfoDelegate(deviceName, jsonStringBuilder, 0U, out bufferSizeNeeded);
                TestForErrorAndWarnings(status);
                jsonStringBuilder = new StringBuilder((int)bufferSizeNeeded);
                uint bufferSizeUsed;
                // resizeRequired is true for the insufficient-buffer status or any other negative
                // status, so a failing fill also sends the loop round again.
                bool resizeRequired = TestForErrorAndWarnings(nativeSessionInfoDelegate(deviceName, jsonStringBuilder, bufferSizeNeeded, out bufferSizeUsed));
                // For example, needed 120 and used 120 with status 0 returns the text, while used
                // 150 or a negative status starts another round.
                if (bufferSizeNeeded == bufferSizeUsed && !resizeRequired)
                {
                    return jsonStringBuilder.ToString();
                }
            }
            // Reached only after ten rounds without an accepted fill.
            return string.Empty;
        }

        /// <summary>Returns whether a SFP session exists for the specified source.</summary>
        public static bool DoesHighPrioritySessionExistForSource(string sessionInformationJson,
            string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // Device names test all sessions and channel names test at most one; true if any
            // selected session passes DoesHighPrioritySessionExist.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any(DoesHighPrioritySessionExist);
        }

        /// <summary>
        /// Returns whether the session corresponding to given SessionID for the given taskname,
        /// reserves the resource specified.
        /// </summary>
        public static bool IsSessionReservedByCurrentTask(string sessionInformationJson, string resourceName,
            int currentTaskSessionIdentifier)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // The identifier in each session is decoded from a 6-bit token field, so only values 0
            // to 63 can ever match.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any((SessionInformation sessionInfo) => IsSessionReservedByCurrentTask(sessionInfo,
                    currentTaskSessionIdentifier));
        }

        /// <summary>
        /// Returns whether any session is monitorable for the specified source.
        /// </summary>
        /// <remarks>
        /// A source may have multiple sessions.  A session is monitorable if its
        /// <see cref="AutoCloseBehavior" /> property is not set to <value>Never</value>.
        /// </remarks>
        public static bool IsSessionMonitorable(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // The private IsSessionMonitorable also requires high priority, so a session with any
            // AutoCloseBehavior other than Never still fails unless it is high priority.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName)
                .Any(IsSessionMonitorable);
        }

        /// <summary>Returns whether any session can be monitored from the specified device.</summary>
        public static bool CanMonitorDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // Looks at every session regardless of channel; true when any session is high priority
            // and its AutoCloseBehavior is not Never.
            return GetSessionInformationForAllSessions(sessionInformationJson).Any((sessionInformation)
                => DoesHighPrioritySessionExist(sessionInformation) && IsSessionMonitorable(sessionInformation));
        }

        /// <summary>Returns whether any session exists for the specified source.</summary>
        public static bool IsSessionReservedForSource(string sessionInformationJson, string resourceName)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            // True when the device has at least one session, or when some session uses all
            // channels or lists the requested channel.
            return GetAppropriateSessionInformationBasedOnResourceName(sessionInformationJson, resourceName).Any();
        }

        /// <summary>Returns the list of channels reserved by the device.</summary>
        public static IEnumerable<string> GetReservedChannelsForDevice(string sessionInformationJson)
        {
            if (string.IsNullOrEmpty(sessionInformationJson))
                return Enumerable.Empty<string>();

            // Yields one entry per session, with that session's channels joined by commas; for
            // example, sessions listing "0","1" and "3" give "0,1" and "3", and a session with no
            // channels gives an empty entry.
            var sessionInformationList = GetSessionInformationForAllSessions(sessionInformationJson);
            var clusteredChannelNames = new List<string>();
            foreach (var sessionInfo in sessionInformationList)
                clusteredChannelNames.Add(string.Join(SessionInformation.ChannelSeparator, sessionInfo.ChannelNumbers));
            return clusteredChannelNames;
        }

        /// <summary>
        /// Returns false only for empty input; otherwise it either throws or hands back the parser
        /// and a format version no higher than CurrentFormatVersion.
        /// </summary>
        private static bool CanParseSessionInformation(string sessionInformationJson, out IJsonParser parser,
            out uint formatVersion)
        {
            parser = null;
            formatVersion = 0;
            if (string.IsNullOrEmpty(sessionInformationJson))
                return false;

            parser = new JsonParser(sessionInformationJson);
            // Both version keys are required; a newer oldest-compatible version throws
            // NotSupportedException instead of misreading fields, and a newer format that is
            // still compatible is read as the current one.
            formatVersion = parser.GetValueForKey<uint>(SessionInformation.FormatVersionProperty);
            var formatVersionOldestCompatible =
                parser.GetValueForKey<uint>(SessionInformation.OldestCompatibleFormatVersionProperty);
            if (formatVersionOldestCompatible > SessionInformation.CurrentFormatVersion)
                throw new NotSupportedException(Strings.NewDriverVersionErrorMessage);
            // For example, formatVersion 3 with oldestCompatibleFormatVersion 2 is read as 2,
            // while an oldest-compatible value of 3 throws above.
            formatVersion = Math.Min(formatVersion, SessionInformation.CurrentFormatVersion);
            return true;
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForAllSessions(
            string sessionInformationJson)
        {
            IJsonParser parser = null;
            var formatVersion = 0U;

            var sessionInformationList = new List<SessionInformation>();
            if (!CanParseSessionInformation(sessionInformationJson, out parser, out formatVersion))
                return sessionInformationList;

            // Each element is fetched by an indexed key built by CreateQualifiedStringForJson;
            // null elements are skipped, and the rest have their JSON text reparsed by the
            // SessionInformation constructor using the shared format version.
            var totalArrayLength = parser.GetArrayLength(SessionInformation.SessionsProperty);
            for (var count = 0; count < totalArrayLength; count++) // For each iteration, consider only one session.
            {
                var sessionInformationQualifiedString =
                    JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, count);
                var sessionInformation =
                    parser.TryGetValueForKeyOrDefault<object>(sessionInformationQualifiedString, null);
                if (sessionInformation != null)
                    sessionInformationList.Add(new SessionInformation(sessionInformation.ToString(), formatVersion));
            }
            return sessionInformationList;
        }

        /// <summary>
        /// Returns the first session, in array order, that uses all channels or lists the channel;
        /// later matching sessions are ignored.
        /// </summary>
        private static bool TryGetSessionInformationForSession(string sessionInformationJson,
            string channelNumber, out SessionInformation sessionInformation)
        {
            IJsonParser parser = null;
            var formatVersion = 0U;
            sessionInformation = null;
            if (!CanParseSessionInformation(sessionInformationJson, out parser, out formatVersion))
                return false;

            var totalArrayLength = parser.GetArrayLength(SessionInformation.SessionsProperty);
            for (var count = 0; count < totalArrayLength; count++) // For each iteration, consider only one session.
            {
                var sessionInformationQualifiedString
                    = JsonParser.CreateQualifiedStringForJson(SessionInformation.SessionsProperty, count);
                var sessionInformationObject
                    = parser.TryGetValueForKeyOrDefault<object>(sessionInformationQualifiedString, null);
                if (sessionInformationObject != null)
                {
                    var sessionInformationParser = new JsonParser(sessionInformationObject.ToString());
                    var usesAll
                        = sessionInformationParser.TryGetValueForKeyOrDefault(SessionInformation.UsesAllChannelsProperty, false);
                    var channelNumbers
                        = sessionInformationParser.TryGetValueForKeyOrDefault(SessionInformation.ChannelsProperty, new List<string>());

                    // List.Contains compares channel names exactly and case-sensitively, so "0"
                    // does not match " 0".
                    if (usesAll || channelNumbers.Contains(channelNumber))
                    {
                        sessionInformation = new SessionInformation(sessionInformationObject.ToString(), formatVersion);
                        return true;
                    }
                }
            }
            return false;
        }

        private static IEnumerable<SessionInformation> GetAppropriateSessionInformationBasedOnResourceName(string sessionInformationJson, string resourceName)
        {
            // An empty channel name means the resource names a whole device rather than one of its
            // channels.
            var channelName = StringExtensions.GetChannelNameFromChannelSource(resourceName);
            var sessionInformation = new List<SessionInformation>();
            if (String.IsNullOrEmpty(channelName)) //Device
            {
                sessionInformation.AddRange(GetSessionInformationForDevice(sessionInformationJson));
            }
            else //Channel
            {
                sessionInformation.AddRange(GetSessionInformationForSource(sessionInformationJson, channelName));
            }

            return sessionInformation;
        }

        private static IEnumerable<SessionInformation> GetSessionInformationForSource(string sessionInformationJson, string channelName)
        {
            SessionInformation sessionInformation = null;
            if (TryGetSessionInformationForSession(sessionInformationJson, channelName,
                out sessionInformation))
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
        /// Zero and positive statuses, which are warnings or success, return false.
        /// </summary>
        private static bool TestForErrorAndWarnings(int status)
        {
            // True for the insufficient-buffer status and any other error status; warnings return
            // false.
            return status == SessionInformation.InsufficientBufferSizeErrorCode || status < 0;
        }

        /// <summary>
        /// Requires both a non-Never auto-close behavior and high priority.
        /// </summary>
        private static bool IsSessionMonitorable(SessionInformation sessionInformation)
        {
            return sessionInformation.AutoCloseBehavior != Common.Internal.AutoCloseBehavior.Never
                && DoesHighPrioritySessionExist(sessionInformation);
        }

        /// <summary>
        /// High priority means the token's priority field decodes to 0 and the session priority is
        /// above SfpSessionPriority; a session reporting -10001, the value written into standalone
        /// option strings, does not count.
        /// </summary>
        private static bool DoesHighPrioritySessionExist(SessionInformation sessionInformation)
        {
            return (int)sessionInformation.UserDefinedToken.SessionPriority == 0
                && sessionInformation.SessionPriority > SessionInformation.SfpSessionPriority;
        }

        private static bool IsSessionReservedByCurrentTask(SessionInformation sessionInformation, int currentTaskSessionIdentifier)
        {
            // Only the decoded identifier field is compared; the token's format and priority
            // fields are ignored.
            return sessionInformation.UserDefinedToken.SessionIdentifier == currentTaskSessionIdentifier;
        }
    }
}
