using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class that defines SessionInformation from driver based on format version specified.
    /// </summary>
    /// <remarks>
    /// JSON properties are case-sensitive and data types sensitive.
    /// JSON structure:-
    /// {
    /// "formatVersion" : 2,
    /// "oldestCompatibleFormatVersion" : 2,
    /// "sessions" : [
	///         {
    ///             "autoCloseBehavior" : "anyProcess", // Can be anyProcess, sameProcess or never
    ///             "priority" : -10001,
    ///             "processID" : 123,
    ///             "tokens" : [12345],
    ///             "channels" : [ "1" ]
	///         }
	///     ]
    /// }
    /// </remarks>  
    internal class SessionInformation
    {
        /// <summary>
        /// The current format version
        /// </summary>
        public const int CurrentFormatVersion = 2;
        
        /// <summary>
        /// The format version property
        /// </summary>
        public const string FormatVersionProperty = "formatVersion";
        
        /// <summary>
        /// The Sessions property
        /// </summary>
        public const string SessionsProperty = "sessions";
        
        /// <summary>
        /// The channels property
        /// </summary>
        public const string ChannelsProperty = "channels";
        
        /// <summary>
        /// The ivi error message maximum buffer size
        /// </summary>
        public const int IviErrorMessageMaximumBufferSize = 256;
       
        /// <summary>
        /// The oldest compatible format version property
        /// </summary>
        public const string OldestCompatibleFormatVersionProperty = "oldestCompatibleFormatVersion";
        
        /// <summary>
        /// The uses all channels property. Designed specifically for NI-DCPower.
        /// </summary>
        public const string UsesAllChannelsProperty = "usesAllChannels";

        /// <summary>
        /// The channel separator.
        /// </summary>
        public const string ChannelSeparator = ",";

        /// <summary>
        /// DCPower 17.6 format.
        /// </summary>
        private const uint DCPower17Dot6Format = 1;

        /// <summary>
        /// Instrument Studio 2018 format.
        /// </summary>
        private const uint InstrumentStudio2018Format = 2;

        /// <summary>
        /// Buffer deficiency.
        /// </summary>
        public const int InsufficientBufferSizeErrorCode = -1074134954;      
        
        /// <summary>
        /// SFP Session Priority
        /// </summary>
        public const int SfpSessionPriority = -10001;

        /// <summary>
        /// The automatic close behavior property
        /// </summary>
        private const string AutoCloseBehaviorProperty = "autoCloseBehavior";
        
        /// <summary>
        /// The process identifier property
        /// </summary>
        private const string ProcessIDProperty = "processID";
        
        /// <summary>
        /// The session priority property
        /// </summary>
        private const string SessionPriorityProperty = "priority";        

        /// <summary>
        /// Initializes a new instance of the <see cref="SessionInformation"/> class, creating the session objects
        /// in the passed-in sessionInformation.
        /// </summary>
        /// <param name="sessionInformation">The session information string to parse.</param>
        /// <param name="formatVersion">The format version.</param>
        public SessionInformation(string sessionInformation, uint formatVersion)
        {
              // Every field has a default, so a session object lacking a key still builds: no
              // channels, not all channels, process 0, priority 0.
              JsonParser sessionInformationParser = new JsonParser(sessionInformation);
              this.ChannelNumbers = sessionInformationParser.TryGetValueForKeyOrDefault(
                                        SessionInformation.ChannelsProperty, 
                                        new List<string>());
              this.UsesAllChannels = sessionInformationParser.TryGetValueForKeyOrDefault(
                                         SessionInformation.UsesAllChannelsProperty, 
                                         false);
              this.ProcessId = sessionInformationParser.TryGetValueForKeyOrDefault(
                                     ProcessIDProperty,
                                     0U);
              this.SessionPriority = sessionInformationParser.TryGetValueForKeyOrDefault(
                                         SessionPriorityProperty,
                                         0);
              AutoCloseBehavior parsedAutoCloseBehavor;
              // Parsing ignores case, so "anyProcess" from the driver matches the enum; unknown
              // text falls back to None.
              if (!Enum.TryParse(
                      sessionInformationParser.TryGetValueForKeyOrDefault(AutoCloseBehaviorProperty, AutoCloseBehavior.None.ToString()),
                      true,
                      out parsedAutoCloseBehavor))
              {
                  parsedAutoCloseBehavor = AutoCloseBehavior.None;
              }

              this.AutoCloseBehavior = parsedAutoCloseBehavor;
              // Token layout depends on format version; an unsupported version throws
              // ArgumentException from here.
              this.UserDefinedToken = TokenForFormatVersion(sessionInformationParser, formatVersion);
        }

        /// <summary>
        /// Gets the channels for this session.
        /// </summary>
        public IEnumerable<string> ChannelNumbers { get; }

        /// <summary>
        /// Gets a value indicating whether this session is using all channels or a set of
        /// channels listed by <see cref="ChannelNumbers"/>.
        /// </summary>
        public bool UsesAllChannels { get; }
        
        /// <summary>
        /// Gets the behavior upon close for this session.
        /// </summary>
        public AutoCloseBehavior AutoCloseBehavior { get; }

        /// <summary>
        /// Gets the UserDefinedToken.
        /// </summary>
        public UserDefinedToken UserDefinedToken { get; }
        
        /// <summary>
        /// Gets the Process identifier.
        /// </summary>
        public uint ProcessId { get; }

        public int SessionPriority { get; }
        
        /// <summary>
        /// Determines the correct user-defined token for the given format version.
        /// </summary>
        /// <param name="sessionInformationParser">The JSON parser.</param>
        /// <param name="formatVersion">The format version.</param>
        /// <returns>user-defined token</returns>
        /// <exception cref="ArgumentException"></exception>
        private static UserDefinedToken TokenForFormatVersion(IJsonParser sessionInformationParser, uint formatVersion)
        {
            string token = string.Empty;
            // We are declaring this out here because ReSharper doesn't like the 
            // lambda function does not capture the previous instance of sessionInformationParser
            Func<string, int> valueFunction = null;
          
            switch (formatVersion)
            {
                case DCPower17Dot6Format:
                    token = "userDefinedToken";
                    // Format 1 stores the token as a single unsigned number under
                    // "userDefinedToken".
                    valueFunction = (string key) => (int)sessionInformationParser.GetValueForKey<uint>(key);
                    break;
                case InstrumentStudio2018Format:
                    token = "tokens";
                    // Format 2 stores a "tokens" array and only the first element is used; an
                    // empty array makes the index throw.
                    valueFunction = (string key) => (int)sessionInformationParser.GetValueForKey<List<uint>>(key)[0];
                    break;

                default:
                    throw new ArgumentException(
                        string.Format(CultureInfo.InvariantCulture, "Unsupported SessionInfo formatVersion: '{0}'", formatVersion), 
                        FormatVersionProperty);
            }

            // The uint is cast to int before decoding, so only the low bit fields matter.
            return new UserDefinedToken(valueFunction.Invoke(token));            
        }
    }    
}
