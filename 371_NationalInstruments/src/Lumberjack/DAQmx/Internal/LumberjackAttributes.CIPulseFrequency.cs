using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
internal partial class LumberjackAttributes
{

    public partial class ChannelAttributes
    {
        /// <summary>
        /// Specifies if the device uses a modal input terminal configuration or a two-terminal input terminal configuration.
        /// </summary>
        public void GetCISemiPeriodTermCfg (
                string activeChannel,
                out InputTermCfg2 data)
        {
            // This reads a value that must already have been queued through the matching
            // Add...Request method. The result is converted to the requested type, here
            // InputTermCfg2.
            data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12463, activeChannel);
        }

		/// <summary>
		/// This overload runs the single-channel request once for every name in the sequence. An
		/// empty sequence queues nothing, and a name that appears twice is passed on twice.
		/// </summary>
		public void AddCISemiPeriodTermCfgRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodTermCfgRequest(temp);
			}
		}
        
		/// <summary>
		/// This returns the values for this attribute keyed by channel name. It covers only the
		/// channels that were queued and read back, not every channel in the task.
		/// </summary>
		public Dictionary<string, InputTermCfg2> GetAllCISemiPeriodTermCfg()
		{
			return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12463);
		}
		
        /// <summary>
        /// Specifies if the device uses a modal input terminal configuration or a two-terminal input terminal configuration.
        /// </summary>

        public void SetCISemiPeriodTermCfg (string activeChannel,
                InputTermCfg2 value)
        {
			// The attribute ID 12463 must be the same in the write, the reset, the read-back
			// request and both getters. If one of them is changed on its own, this setting gets
			// written under one ID and read back under another.
			jsonTaskConfigurationBuilder.AddChannelAttribute(12463, value, true, activeChannel);
			// Queuing the read-back only after the write means a value set and then read in the
			// same round is queried under the same channel name. If this line is removed, the
			// setter still writes the value, but Get and GetAll no longer see it unless the caller
			// queues a request first.
			AddCISemiPeriodTermCfgRequest(activeChannel);
		}

		public void ResetCISemiPeriodTermCfg(string activeChannel)
		{
			// Reset only takes the attribute out of the configuration being built for this
			// channel. It does not queue a read-back, so a value that was already read stays in
			// place until the next query.
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12463, activeChannel);
		}
        
        /// <summary>
        /// Specifies the active level of the input signal.
        /// </summary>
        
        public void AddCISemiPeriodLogicLvlBehaviorRequest(string activeChannel = "")
        {
            // An empty channel name is the default here. It queues the attribute without naming a
            // channel, and the setters pass their own channel instead.
            jsonTaskQueryManager.AddQueryAttribute(12464, activeChannel);
        }
        
        public void GetCISemiPeriodLogicLvlBehavior (
                string activeChannel,
                out LogicLvlBehavior data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12464, activeChannel);
        }
        

		public void AddCISemiPeriodLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodLogicLvlBehaviorRequest(temp);
			}
		}
        
		public Dictionary<string, LogicLvlBehavior> GetAllCISemiPeriodLogicLvlBehavior()
		{
			return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12464);
		}
		
        /// <summary>
        /// Specifies the active level of the input signal.
        /// </summary>
        
        public void SetCISemiPeriodLogicLvlBehavior (string activeChannel,
                LogicLvlBehavior value)
        {
            // The write uses ID 12464, which must match the read-back at 62 and the reset at 99.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12464, value, true, activeChannel);
            AddCISemiPeriodLogicLvlBehaviorRequest(activeChannel);
        }

		public void ResetCISemiPeriodLogicLvlBehavior(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12464, activeChannel);
		}
        
        /// <summary>
        /// Specifies whether to apply the pulse width filter to the signal.
        /// </summary>
        
        public void AddCISemiPeriodDigFltrEnableRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(8729, activeChannel);
        }
        
        public void GetCISemiPeriodDigFltrEnable (
                string activeChannel,
                out int data)
        {
            // The filter enable is handled as an int rather than a bool. Setter, getter and GetAll
            // all use int, so the stored value has to stay the same type in all three.
            data = jsonTaskQueryManager.GetAttributeValue<int>(8729, activeChannel);
        }
        

		public void AddCISemiPeriodDigFltrEnableRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodDigFltrEnableRequest(temp);
			}
		}
        
		public Dictionary<string, int> GetAllCISemiPeriodDigFltrEnable()
		{
			return jsonTaskQueryManager.GetAttributeValues<int>(8729);
		}
		
        /// <summary>
        /// Specifies whether to apply the pulse width filter to the signal.
        /// </summary>
        
        public void SetCISemiPeriodDigFltrEnable (string activeChannel,
                int value)
        {
            // ID 8729 pairs with the query at 108 and the reset at 145. The Set, Reset and Get
            // methods of this setting must all keep the same ID.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8729, value, true, activeChannel);
            AddCISemiPeriodDigFltrEnableRequest(activeChannel);
        }

		public void ResetCISemiPeriodDigFltrEnable(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(8729, activeChannel);
		}
        
        /// <summary>
        /// Specifies the minimum pulse width of the signal that the counter measures.
        /// </summary>
        
        public void AddCISemiPeriodDigFltrMinPulseWidthRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(8730, activeChannel);
        }
        
        public void GetCISemiPeriodDigFltrMinPulseWidth (
                string activeChannel,
                out double data)
        {
            // The minimum pulse width is read as a double. The unit is the one the task uses for
            // this attribute, and no conversion is done here.
            data = jsonTaskQueryManager.GetAttributeValue<double>(8730, activeChannel);
        }
        

		public void AddCISemiPeriodDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodDigFltrMinPulseWidthRequest(temp);
			}
		}
        
		public Dictionary<string, double> GetAllCISemiPeriodDigFltrMinPulseWidth()
		{
			return jsonTaskQueryManager.GetAttributeValues<double>(8730);
		}
		
        /// <summary>
        /// Specifies the minimum pulse width of the signal that the counter measures.
        /// </summary>
        
        public void SetCISemiPeriodDigFltrMinPulseWidth (string activeChannel,
                double value)
        {
            // ID 8730 must match the request at 154 and the reset at 191.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8730, value, true, activeChannel);
            AddCISemiPeriodDigFltrMinPulseWidthRequest(activeChannel);
        }

		public void ResetCISemiPeriodDigFltrMinPulseWidth(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(8730, activeChannel);
		}
        
        /// <summary>
        /// Specifies the terminal of the signal to use as the timebase of the digital filter.
        /// </summary>
        
        public void AddCISemiPeriodDigFltrTimebaseSrcRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(8731, activeChannel);
        }
        
        public void GetCISemiPeriodDigFltrTimebaseSrc (
                string activeChannel,
                out string data)
        {
            // The timebase source is a terminal name passed through as a string. It is neither
            // checked nor normalized here.
            data = jsonTaskQueryManager.GetAttributeValue<string>(8731, activeChannel);
        }
        

		public void AddCISemiPeriodDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodDigFltrTimebaseSrcRequest(temp);
			}
		}
        
		public Dictionary<string, string> GetAllCISemiPeriodDigFltrTimebaseSrc()
		{
			return jsonTaskQueryManager.GetAttributeValues<string>(8731);
		}
		
        /// <summary>
        /// Specifies the terminal of the signal to use as the timebase of the digital filter.
        /// </summary>
        
        public void SetCISemiPeriodDigFltrTimebaseSrc (string activeChannel,
                string value)
        {
            // ID 8731 must match the request at 200 and the reset at 237.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8731, value, true, activeChannel);
            AddCISemiPeriodDigFltrTimebaseSrcRequest(activeChannel);
        }

		public void ResetCISemiPeriodDigFltrTimebaseSrc(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(8731, activeChannel);
		}
        
        /// <summary>
        /// Specifies the rate of the signal to use as the timebase of the digital filter in Hertz.
        /// </summary>
        
        public void AddCISemiPeriodDigFltrTimebaseRateRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(8732, activeChannel);
        }
        
        public void GetCISemiPeriodDigFltrTimebaseRate (
                string activeChannel,
                out double data)
        {
            // The summary gives the timebase rate in Hertz, and the double is returned unscaled.
            data = jsonTaskQueryManager.GetAttributeValue<double>(8732, activeChannel);
        }
        

		public void AddCISemiPeriodDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodDigFltrTimebaseRateRequest(temp);
			}
		}
        
		public Dictionary<string, double> GetAllCISemiPeriodDigFltrTimebaseRate()
		{
			return jsonTaskQueryManager.GetAttributeValues<double>(8732);
		}
		
        /// <summary>
        /// Specifies the rate of the signal to use as the timebase of the digital filter in Hertz.
        /// </summary>
        
        public void SetCISemiPeriodDigFltrTimebaseRate (string activeChannel,
                double value)
        {
            // ID 8732 must match the request at 246 and the reset at 283.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8732, value, true, activeChannel);
            AddCISemiPeriodDigFltrTimebaseRateRequest(activeChannel);
        }

		public void ResetCISemiPeriodDigFltrTimebaseRate(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(8732, activeChannel);
		}
        
        /// <summary>
        /// Specifies whether to synchronize recognition of transitions in the signal with the maximum supported frequency of the chip being used.
        /// </summary>
        
        public void AddCISemiPeriodDigSyncEnableRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(8733, activeChannel);
        }
        
        public void GetCISemiPeriodDigSyncEnable (
                string activeChannel,
                out int data)
        {
            // Digital sync enable is an int flag, like the filter enable.
            data = jsonTaskQueryManager.GetAttributeValue<int>(8733, activeChannel);
        }
        

		public void AddCISemiPeriodDigSyncEnableRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodDigSyncEnableRequest(temp);
			}
		}
        
		public Dictionary<string, int> GetAllCISemiPeriodDigSyncEnable()
		{
			return jsonTaskQueryManager.GetAttributeValues<int>(8733);
		}
		
        /// <summary>
        /// Specifies whether to synchronize recognition of transitions in the signal with the maximum supported frequency of the chip being used.
        /// </summary>
        
        public void SetCISemiPeriodDigSyncEnable (string activeChannel,
                int value)
        {
            // ID 8733 must match the request at 292 and the reset at 329.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8733, value, true, activeChannel);
            AddCISemiPeriodDigSyncEnableRequest(activeChannel);
        }

		public void ResetCISemiPeriodDigSyncEnable(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(8733, activeChannel);
		}
        
        /// <summary>
        /// Specifies on which edge to begin measuring a semi period.
        /// </summary>
        
        public void AddCISemiPeriodStartingEdgeRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(8958, activeChannel);
        }
        
        public void GetCISemiPeriodStartingEdge (
                string activeChannel,
                out Edge1 data)
        {
            // The starting edge is read as Edge1, which is the same enum the pulse-frequency start
            // edge uses at 805.
            data = jsonTaskQueryManager.GetAttributeValue<Edge1>(8958, activeChannel);
        }
        

		public void AddCISemiPeriodStartingEdgeRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCISemiPeriodStartingEdgeRequest(temp);
			}
		}
        
		public Dictionary<string, Edge1> GetAllCISemiPeriodStartingEdge()
		{
			return jsonTaskQueryManager.GetAttributeValues<Edge1>(8958);
		}
		
        /// <summary>
        /// Specifies on which edge to begin measuring a semi period.
        /// </summary>
        
        public void SetCISemiPeriodStartingEdge (string activeChannel,
                Edge1 value)
        {
            // ID 8958 must match the request at 338 and the reset at 375.
            jsonTaskConfigurationBuilder.AddChannelAttribute(8958, value, true, activeChannel);
            AddCISemiPeriodStartingEdgeRequest(activeChannel);
        }

		public void ResetCISemiPeriodStartingEdge(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(8958, activeChannel);
		}
        
        /// <summary>
        /// Specifies the units of a pulse.
        /// </summary>
        
        public void AddCIPulseFreqUnitsRequest(string activeChannel = "")
        {
            // From here on, the pulse-frequency settings use their own IDs, 12036 to 12043 and
            // 12465 and 12466. They are kept apart from the semi-period IDs, so setting one does
            // not change the other.
            jsonTaskQueryManager.AddQueryAttribute(12043, activeChannel);
        }
        
        public void GetCIPulseFreqUnits (
                string activeChannel,
                out FrequencyUnits2 data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<FrequencyUnits2>(12043, activeChannel);
        }
        

		public void AddCIPulseFreqUnitsRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqUnitsRequest(temp);
			}
		}
        
		public Dictionary<string, FrequencyUnits2> GetAllCIPulseFreqUnits()
		{
			return jsonTaskQueryManager.GetAttributeValues<FrequencyUnits2>(12043);
		}
		
        /// <summary>
        /// Specifies the units of a pulse.
        /// </summary>
        
        public void SetCIPulseFreqUnits (string activeChannel,
                FrequencyUnits2 value)
        {
            // ID 12043 must match the request at 384 and the reset at 421.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12043, value, true, activeChannel);
            AddCIPulseFreqUnitsRequest(activeChannel);
        }

		public void ResetCIPulseFreqUnits(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12043, activeChannel);
		}
        
        /// <summary>
        /// Specifies the input terminal of a digital signal from an external source.
        /// </summary>
        
        public void AddCIPulseFreqTermRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12036, activeChannel);
        }
        
        public void GetCIPulseFreqTerm (
                string activeChannel,
                out string data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<string>(12036, activeChannel);
        }
        

		public void AddCIPulseFreqTermRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqTermRequest(temp);
			}
		}
        
		public Dictionary<string, string> GetAllCIPulseFreqTerm()
		{
			return jsonTaskQueryManager.GetAttributeValues<string>(12036);
		}
		
        /// <summary>
        /// Specifies the input terminal of a digital signal from an external source.
        /// </summary>
        
        public void SetCIPulseFreqTerm (string activeChannel,
                string value)
        {
            // ID 12036 must match the request at 430 and the reset at 467.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12036, value, true, activeChannel);
            AddCIPulseFreqTermRequest(activeChannel);
        }

		public void ResetCIPulseFreqTerm(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12036, activeChannel);
		}
        
        /// <summary>
        /// Specifies if the device uses a modal input terminal configuration or a two-terminal input terminal configuration.
        /// </summary>
        
        public void AddCIPulseFreqTermCfgRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12465, activeChannel);
        }
        
        public void GetCIPulseFreqTermCfg (
                string activeChannel,
                out InputTermCfg2 data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12465, activeChannel);
        }
        

		public void AddCIPulseFreqTermCfgRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqTermCfgRequest(temp);
			}
		}
        
		public Dictionary<string, InputTermCfg2> GetAllCIPulseFreqTermCfg()
		{
			return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12465);
		}
		
        /// <summary>
        /// Specifies if the device uses a modal input terminal configuration or a two-terminal input terminal configuration.
        /// </summary>
        
        public void SetCIPulseFreqTermCfg (string activeChannel,
                InputTermCfg2 value)
        {
            // ID 12465 must match the request at 476 and the reset at 513.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12465, value, true, activeChannel);
            AddCIPulseFreqTermCfgRequest(activeChannel);
        }

		public void ResetCIPulseFreqTermCfg(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12465, activeChannel);
		}
        
        /// <summary>
        /// Specifies the active level of the input signal.
        /// </summary>
        
        public void AddCIPulseFreqLogicLvlBehaviorRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12466, activeChannel);
        }
        
        public void GetCIPulseFreqLogicLvlBehavior (
                string activeChannel,
                out LogicLvlBehavior data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12466, activeChannel);
        }
        

		public void AddCIPulseFreqLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqLogicLvlBehaviorRequest(temp);
			}
		}
        
		public Dictionary<string, LogicLvlBehavior> GetAllCIPulseFreqLogicLvlBehavior()
		{
			return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12466);
		}
		
        /// <summary>
        /// Specifies the active level of the input signal.
        /// </summary>
        
        public void SetCIPulseFreqLogicLvlBehavior (string activeChannel,
                LogicLvlBehavior value)
        {
            // ID 12466 must match the request at 522 and the reset at 559.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12466, value, true, activeChannel);
            AddCIPulseFreqLogicLvlBehaviorRequest(activeChannel);
        }

		public void ResetCIPulseFreqLogicLvlBehavior(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12466, activeChannel);
		}
        
        /// <summary>
        /// Specifies whether to apply the pulse width filter to the signal.
        /// </summary>
        
        public void AddCIPulseFreqDigFltrEnableRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12038, activeChannel);
        }
        
        public void GetCIPulseFreqDigFltrEnable (
                string activeChannel,
                out int data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<int>(12038, activeChannel);
        }
        

		public void AddCIPulseFreqDigFltrEnableRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqDigFltrEnableRequest(temp);
			}
		}
        
		public Dictionary<string, int> GetAllCIPulseFreqDigFltrEnable()
		{
			return jsonTaskQueryManager.GetAttributeValues<int>(12038);
		}
		
        /// <summary>
        /// Specifies whether to apply the pulse width filter to the signal.
        /// </summary>
        
        public void SetCIPulseFreqDigFltrEnable (string activeChannel,
                int value)
        {
            // ID 12038 must match the request at 568 and the reset at 605.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12038, value, true, activeChannel);
            AddCIPulseFreqDigFltrEnableRequest(activeChannel);
        }

		public void ResetCIPulseFreqDigFltrEnable(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12038, activeChannel);
		}
        
        /// <summary>
        /// Specifies the minimum pulse width of the signal that the counter measures.
        /// </summary>
        
        public void AddCIPulseFreqDigFltrMinPulseWidthRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12039, activeChannel);
        }
        
        public void GetCIPulseFreqDigFltrMinPulseWidth (
                string activeChannel,
                out double data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<double>(12039, activeChannel);
        }
        

		public void AddCIPulseFreqDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqDigFltrMinPulseWidthRequest(temp);
			}
		}
        
		public Dictionary<string, double> GetAllCIPulseFreqDigFltrMinPulseWidth()
		{
			return jsonTaskQueryManager.GetAttributeValues<double>(12039);
		}
		
        /// <summary>
        /// Specifies the minimum pulse width of the signal that the counter measures.
        /// </summary>
        
        public void SetCIPulseFreqDigFltrMinPulseWidth (string activeChannel,
                double value)
        {
            // ID 12039 must match the request at 614 and the reset at 651.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12039, value, true, activeChannel);
            AddCIPulseFreqDigFltrMinPulseWidthRequest(activeChannel);
        }

		public void ResetCIPulseFreqDigFltrMinPulseWidth(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12039, activeChannel);
		}
        
        /// <summary>
        /// Specifies the terminal of the signal to use as the timebase of the digital filter.
        /// </summary>
        
        public void AddCIPulseFreqDigFltrTimebaseSrcRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12040, activeChannel);
        }
        
        public void GetCIPulseFreqDigFltrTimebaseSrc (
                string activeChannel,
                out string data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<string>(12040, activeChannel);
        }
        

		public void AddCIPulseFreqDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqDigFltrTimebaseSrcRequest(temp);
			}
		}
        
		public Dictionary<string, string> GetAllCIPulseFreqDigFltrTimebaseSrc()
		{
			return jsonTaskQueryManager.GetAttributeValues<string>(12040);
		}
		
        /// <summary>
        /// Specifies the terminal of the signal to use as the timebase of the digital filter.
        /// </summary>
        
        public void SetCIPulseFreqDigFltrTimebaseSrc (string activeChannel,
                string value)
        {
            // ID 12040 must match the request at 660 and the reset at 697.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12040, value, true, activeChannel);
            AddCIPulseFreqDigFltrTimebaseSrcRequest(activeChannel);
        }

		public void ResetCIPulseFreqDigFltrTimebaseSrc(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12040, activeChannel);
		}
        
        /// <summary>
        /// Specifies the rate of the signal to use as the timebase of the digital filter in Hertz.
        /// </summary>
        
        public void AddCIPulseFreqDigFltrTimebaseRateRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12041, activeChannel);
        }
        
        public void GetCIPulseFreqDigFltrTimebaseRate (
                string activeChannel,
                out double data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<double>(12041, activeChannel);
        }
        

		public void AddCIPulseFreqDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqDigFltrTimebaseRateRequest(temp);
			}
		}
        
		public Dictionary<string, double> GetAllCIPulseFreqDigFltrTimebaseRate()
		{
			return jsonTaskQueryManager.GetAttributeValues<double>(12041);
		}
		
        /// <summary>
        /// Specifies the rate of the signal to use as the timebase of the digital filter in Hertz.
        /// </summary>
        
        public void SetCIPulseFreqDigFltrTimebaseRate (string activeChannel,
                double value)
        {
            // ID 12041 must match the request at 706 and the reset at 743.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12041, value, true, activeChannel);
            AddCIPulseFreqDigFltrTimebaseRateRequest(activeChannel);
        }

		public void ResetCIPulseFreqDigFltrTimebaseRate(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12041, activeChannel);
		}
        
        /// <summary>
        /// Specifies whether to synchronize recognition of transitions in the signal with the maximum supported frequency of the chip being used.
        /// </summary>
        
        public void AddCIPulseFreqDigSyncEnableRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12042, activeChannel);
        }
        
        public void GetCIPulseFreqDigSyncEnable (
                string activeChannel,
                out int data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<int>(12042, activeChannel);
        }
        

		public void AddCIPulseFreqDigSyncEnableRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqDigSyncEnableRequest(temp);
			}
		}
        
		public Dictionary<string, int> GetAllCIPulseFreqDigSyncEnable()
		{
			return jsonTaskQueryManager.GetAttributeValues<int>(12042);
		}
		
        /// <summary>
        /// Specifies whether to synchronize recognition of transitions in the signal with the maximum supported frequency of the chip being used.
        /// </summary>
        
        public void SetCIPulseFreqDigSyncEnable (string activeChannel,
                int value)
        {
            // ID 12042 must match the request at 752 and the reset at 789.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12042, value, true, activeChannel);
            AddCIPulseFreqDigSyncEnableRequest(activeChannel);
        }

		public void ResetCIPulseFreqDigSyncEnable(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12042, activeChannel);
		}
        
        /// <summary>
        /// Specifies on which edge of the input square wave to begin each measurement.
        /// </summary>
        
        public void AddCIPulseFreqStartEdgeRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12037, activeChannel);
        }
        
        public void GetCIPulseFreqStartEdge (
                string activeChannel,
                out Edge1 data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<Edge1>(12037, activeChannel);
        }
        

		public void AddCIPulseFreqStartEdgeRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseFreqStartEdgeRequest(temp);
			}
		}
        
		public Dictionary<string, Edge1> GetAllCIPulseFreqStartEdge()
		{
			return jsonTaskQueryManager.GetAttributeValues<Edge1>(12037);
		}
		
        /// <summary>
        /// Specifies on which edge of the input square wave to begin each measurement.
        /// </summary>
        
        public void SetCIPulseFreqStartEdge (string activeChannel,
                Edge1 value)
        {
            // ID 12037 must match the request at 798 and the reset at 835.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12037, value, true, activeChannel);
            AddCIPulseFreqStartEdgeRequest(activeChannel);
        }

		public void ResetCIPulseFreqStartEdge(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12037, activeChannel);
		}
        
        /// <summary>
        /// Specifies the units in which to return the width of the pulse.
        /// </summary>
        
        public void AddCIPulseTimeUnitsRequest(string activeChannel = "")
        {
            // The pulse-time settings use IDs 12044 to 12051 and 12467 and 12468, which sets them
            // apart from the pulse-frequency group.
            jsonTaskQueryManager.AddQueryAttribute(12051, activeChannel);
        }
        
        public void GetCIPulseTimeUnits (
                string activeChannel,
                out TimeUnits2 data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<TimeUnits2>(12051, activeChannel);
        }
        

		public void AddCIPulseTimeUnitsRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseTimeUnitsRequest(temp);
			}
		}
        
		public Dictionary<string, TimeUnits2> GetAllCIPulseTimeUnits()
		{
			return jsonTaskQueryManager.GetAttributeValues<TimeUnits2>(12051);
		}
		
        /// <summary>
        /// Specifies the units in which to return the width of the pulse.
        /// </summary>
        
        public void SetCIPulseTimeUnits (string activeChannel,
                TimeUnits2 value)
        {
            // ID 12051 must match the request at 844 and the reset at 881.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12051, value, true, activeChannel);
            AddCIPulseTimeUnitsRequest(activeChannel);
        }

		public void ResetCIPulseTimeUnits(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12051, activeChannel);
		}
        
        /// <summary>
        /// Specifies the input terminal of the signal to measure.
        /// </summary>
        
        public void AddCIPulseTimeTermRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12044, activeChannel);
        }
        
        public void GetCIPulseTimeTerm (
                string activeChannel,
                out string data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<string>(12044, activeChannel);
        }
        

		public void AddCIPulseTimeTermRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseTimeTermRequest(temp);
			}
		}
        
		public Dictionary<string, string> GetAllCIPulseTimeTerm()
		{
			return jsonTaskQueryManager.GetAttributeValues<string>(12044);
		}
		
        /// <summary>
        /// Specifies the input terminal of the signal to measure.
        /// </summary>
        
        public void SetCIPulseTimeTerm (string activeChannel,
                string value)
        {
            // ID 12044 must match the request at 890 and the reset at 927.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12044, value, true, activeChannel);
            AddCIPulseTimeTermRequest(activeChannel);
        }

		public void ResetCIPulseTimeTerm(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12044, activeChannel);
		}
        
        /// <summary>
        /// Specifies if the device uses a modal input terminal configuration or a two-terminal input terminal configuration.
        /// </summary>
        
        public void AddCIPulseTimeTermCfgRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12467, activeChannel);
        }
        
        public void GetCIPulseTimeTermCfg (
                string activeChannel,
                out InputTermCfg2 data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12467, activeChannel);
        }
        

		public void AddCIPulseTimeTermCfgRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseTimeTermCfgRequest(temp);
			}
		}
        
		public Dictionary<string, InputTermCfg2> GetAllCIPulseTimeTermCfg()
		{
			return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12467);
		}
		
        /// <summary>
        /// Specifies if the device uses a modal input terminal configuration or a two-terminal input terminal configuration.
        /// </summary>
        
        public void SetCIPulseTimeTermCfg (string activeChannel,
                InputTermCfg2 value)
        {
            // ID 12467 must match the request at 936 and the reset at 973.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12467, value, true, activeChannel);
            AddCIPulseTimeTermCfgRequest(activeChannel);
        }

		public void ResetCIPulseTimeTermCfg(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12467, activeChannel);
		}
        
        /// <summary>
        /// Specifies the active level of the input signal.
        /// </summary>
        
        public void AddCIPulseTimeLogicLvlBehaviorRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12468, activeChannel);
        }
        
        public void GetCIPulseTimeLogicLvlBehavior (
                string activeChannel,
                out LogicLvlBehavior data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12468, activeChannel);
        }
        

		public void AddCIPulseTimeLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseTimeLogicLvlBehaviorRequest(temp);
			}
		}
        
		public Dictionary<string, LogicLvlBehavior> GetAllCIPulseTimeLogicLvlBehavior()
		{
			return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12468);
		}
		
        /// <summary>
        /// Specifies the active level of the input signal.
        /// </summary>
        
        public void SetCIPulseTimeLogicLvlBehavior (string activeChannel,
                LogicLvlBehavior value)
        {
            // ID 12468 must match the request at 982 and the reset at 1019.
            jsonTaskConfigurationBuilder.AddChannelAttribute(12468, value, true, activeChannel);
            AddCIPulseTimeLogicLvlBehaviorRequest(activeChannel);
        }

		public void ResetCIPulseTimeLogicLvlBehavior(string activeChannel)
		{
			jsonTaskConfigurationBuilder.RemoveChannelAttribute(12468, activeChannel);
		}
        
        /// <summary>
        /// Specifies whether to apply the pulse width filter to the signal.
        /// </summary>
        
        public void AddCIPulseTimeDigFltrEnableRequest(string activeChannel = "")
        {
            jsonTaskQueryManager.AddQueryAttribute(12046, activeChannel);
        }
        
        public void GetCIPulseTimeDigFltrEnable (
                string activeChannel,
                out int data)
        {
            data = jsonTaskQueryManager.GetAttributeValue<int>(12046, activeChannel);
        }
        

		public void AddCIPulseTimeDigFltrEnableRequest(IEnumerable<string> activeChannel)
		{
			foreach(string temp in activeChannel)
			{
				AddCIPulseTimeDigFltrEnableRequest(temp);
			}
		}
        
		/// <summary>
		/// The pulse-time filter enable has a query, a per-channel getter and this bulk getter, but
		/// no setter or reset method.
		/// </summary>
		public Dictionary<string, int> GetAllCIPulseTimeDigFltrEnable()
		{
			return jsonTaskQueryManager.GetAttributeValues<int>(12046);
		}
    }
}
}
