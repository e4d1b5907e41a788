/*
 * Reads one channel's entry of a JSON capabilities document through an IJsonParser and turns it
 * into fixed source capabilities: sense modes, symmetric default ranges, the four sets of level
 * and limit ranges, transient response modes, numeric defaults and the channel number. All reading
 * happens once, in the constructor. The constructor first builds the channel key prefix and then
 * resolves every property path relative to it, so GetVpsRanges depends on jsonKeyForChannels
 * already being set. The public properties only return what the constructor stored and never call
 * the parser again. Unit choice and scaling to base units follow the milli and micro thresholds
 * defined at the top of the class.
 */
using System;
using System.Linq;
using NationalInstruments.InstrumentFramework.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
	/// <summary>Provides static capabilities for a source. This includes a set of all possible range values for voltage and amperage. This class cannot be inherited.</summary>
	internal sealed class StaticSourceCapabilities
	{
		/// <summary>
		/// Lower bound for choosing milli units and the factor that turns a milli value into base
		/// units; a maximum with 0.001 ≤ max &lt; 1 selects milli.
		/// </summary>
		private const double MilliRange = 0.001;
		/// <summary>
		/// Lower bound for choosing micro units and the factor for micro values; a maximum with
		/// 1E-06 ≤ max &lt; 0.001 selects micro.
		/// </summary>
		private const double MicroRange = 1E-06;
		/// <summary>
		/// GetVpsRanges takes the voltage branch when the array name contains this text, so
		/// "Voltage Level Ranges" and "Voltage Limit Ranges" match and the two current arrays do
		/// not.
		/// </summary>
		private const string Voltage = "Voltage";
		/// <summary>
		/// Appended to a current range label when its Pulsing Only flag is true; GetVpsRanges then
		/// uses this suffix to leave that range out of the result.
		/// </summary>
		private const string PulsingOnly = " (Pulsing Only)";
		private const string MilliVolts = "mV";
		private const string MilliAmps = "mA";
		/// <summary>
		/// The leading space keeps a value such as "10 uA" from matching, so only whole-amp strings
		/// like "10 A" are treated as amps.
		/// </summary>
		private const string Amps = " A";
		private const string OpenSquareBracket = "[";
		private const string ClosingSquareBracket = "]";
		/// <summary>
		/// Symmetric default ranges built from strings such as "10 mA": the parsed magnitude,
		/// scaled to base units, becomes both ends as -x and x.
		/// </summary>
		private readonly IRange voltageLevelRangeDefault;
		private readonly IRange voltageLimitRangeDefault;
		private readonly IRange amperageLevelRangeDefault;
		private readonly IRange amperageLimitRangeDefault;
		/// <summary>
		/// Default setpoints read as plain numbers from the channel entry; each is 0 when its key
		/// is absent.
		/// </summary>
		private readonly double amperageLevelDefault;
		private readonly double amperageLimitDefault;
		private readonly double voltageLevelDefault;
		private readonly double voltageLimitDefault;
		/// <summary>
		/// Taken as a string from the channel's Channel Number property; empty when the key is
		/// absent.
		/// </summary>
		private readonly string channelName;
		private readonly MICapabilities.Common.Internal.IJsonParser jsonCapabilities;
		/// <summary>
		/// Channel path plus a trailing dot, the prefix for every per-channel property path; it is
		/// set first in the constructor because GetVpsRanges reads it.
		/// </summary>
		private readonly string jsonKeyForChannels;
		/// <summary>
		/// These sets start empty and are replaced in the constructor by sets built from
		/// GetVpsRanges.
		/// </summary>
		private readonly System.Collections.Generic.HashSet<IRange> voltageLevelRanges = new System.Collections.Generic.HashSet<IRange> ();
		private readonly System.Collections.Generic.HashSet<IRange> amperageLevelRanges = new System.Collections.Generic.HashSet<IRange> ();
		private readonly System.Collections.Generic.HashSet<IRange> voltageLimitRanges = new System.Collections.Generic.HashSet<IRange> ();
		private readonly System.Collections.Generic.HashSet<IRange> amperageLimitRanges = new System.Collections.Generic.HashSet<IRange> ();
		/// <summary>
		/// Stays as this empty list unless the channel's Transient Response entry has children.
		/// </summary>
		private readonly System.Collections.Generic.IList<Vps.TransientResponseMode> transientResponseModes = new System.Collections.Generic.List<Vps.TransientResponseMode> ();
		/// <summary>
		/// Holds only entries that read exactly Local or Remote, in document order.
		/// </summary>
		private readonly System.Collections.Generic.IList<Vps.SenseMode> senseModes = new System.Collections.Generic.List<Vps.SenseMode> ();

		/// <summary>Initializes a new instance of the <see cref="StaticSourceCapabilities" /> class using the specified JSON capabilities parser, channel property, and channel index.</summary>
		/// <param name="jsonCapabilities">The JSON capabilities parser.</param>
		/// <param name="channelProperty">The channel property (i.e. DCBias or Output).</param>
		/// <param name="channelIndex">The channel index (i.e. 0 for Output0 or 1 for Output1).</param>
		public StaticSourceCapabilities (NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.IJsonParser jsonCapabilities, string channelProperty, int channelIndex)
		{
			this.jsonCapabilities = jsonCapabilities;
			// Qualifies the channel property with its index; this string plus a dot prefixes every
			// channel property read below.
			string qualifiedDeviceCapabilities = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedStringForJson (channelProperty, channelIndex);
			this.jsonKeyForChannels = qualifiedDeviceCapabilities + ".";
			IUnits units;
			double amperageLevelDefault;
			double amperageLimitDefault;
			double voltageLevelDefault;
			double voltageLimitDefault;
			string remoteSensePath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Remote Sense", this.jsonKeyForChannels);
			int remoteSenseLength = this.jsonCapabilities.GetArrayLength (remoteSensePath);
			for (int i = 0; i < remoteSenseLength; i++) {
				string sensePath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedStringForJson (remoteSensePath, i);
				const string LocalString = "Local";
				const string RemoteString = "Remote";
				// Each element is read as a string. Values other than exactly Local or Remote are
				// skipped, not rejected, and that includes a missing value read as empty.
				string senseMode = this.jsonCapabilities.TryGetValueForKeyOrDefault<string> (sensePath, string.Empty);
				if (senseMode == LocalString) {
					this.senseModes.Add (Vps.SenseMode.Local);
				}
				else if (senseMode == RemoteString) {
					this.senseModes.Add (Vps.SenseMode.Remote);
				}
			}
			string defaultCurrentLevelRange = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Current Level Range", this.jsonKeyForChannels);
			string defaultCurrentLimitRange = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Current Limit Range", this.jsonKeyForChannels);
			string defaultVoltageLevelRange = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Voltage Level Range", this.jsonKeyForChannels);
			string defaultVoltageLimitRange = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Voltage Limit Range", this.jsonKeyForChannels);
			string defaultCurrentLevelRangeString = this.jsonCapabilities.TryGetValueForKeyOrDefault<string> (defaultCurrentLevelRange, string.Empty);
			string defaultCurrentLimitRangeString = this.jsonCapabilities.TryGetValueForKeyOrDefault<string> (defaultCurrentLimitRange, string.Empty);
			string defaultVoltageLevelRangeString = this.jsonCapabilities.TryGetValueForKeyOrDefault<string> (defaultVoltageLevelRange, string.Empty);
			string defaultVoltageLimitRangeString = this.jsonCapabilities.TryGetValueForKeyOrDefault<string> (defaultVoltageLimitRange, string.Empty);
			// Example: "10 mA" gives milliamp units and 10 × 0.001 = 0.01, so the default range
			// runs from -0.01 to 0.01 and keeps the original string as its label. The units
			// variable is overwritten before each of the four ranges.
			units = GetAmperageUnits (defaultCurrentLevelRangeString, out amperageLevelDefault);
			this.amperageLevelRangeDefault = RangeFactory.CreateDoubleRange (-amperageLevelDefault, amperageLevelDefault, units, defaultCurrentLevelRangeString);
			units = GetAmperageUnits (defaultCurrentLimitRangeString, out amperageLimitDefault);
			this.amperageLimitRangeDefault = RangeFactory.CreateDoubleRange (-amperageLimitDefault, amperageLimitDefault, units, defaultCurrentLimitRangeString);
			units = GetVoltageUnits (defaultVoltageLevelRangeString, out voltageLevelDefault);
			this.voltageLevelRangeDefault = RangeFactory.CreateDoubleRange (-voltageLevelDefault, voltageLevelDefault, units, defaultVoltageLevelRangeString);
			units = GetVoltageUnits (defaultVoltageLimitRangeString, out voltageLimitDefault);
			this.voltageLimitRangeDefault = RangeFactory.CreateDoubleRange (-voltageLimitDefault, voltageLimitDefault, units, defaultVoltageLimitRangeString);
			// Each set comes from one named array under the channel. The name decides in
			// GetVpsRanges whether voltage or current units and the Pulsing Only filter apply.
			this.voltageLevelRanges = EnumerableHelper.ToHashSet (GetVpsRanges ("Voltage Level Ranges"));
			this.voltageLimitRanges = EnumerableHelper.ToHashSet (GetVpsRanges ("Voltage Limit Ranges"));
			this.amperageLevelRanges = EnumerableHelper.ToHashSet (GetVpsRanges ("Current Level Ranges"));
			this.amperageLimitRanges = EnumerableHelper.ToHashSet (GetVpsRanges ("Current Limit Ranges"));
			string transientResponsePath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Transient Response", this.jsonKeyForChannels);
			// A missing Transient Response key falls back to an empty JArray, and Count() on a
			// JToken counts its children. So an absent key or an empty value both leave the mode
			// list empty and skip GetTransientResponseOptions.
			if (this.jsonCapabilities.TryGetValueForKeyOrDefault<Newtonsoft.Json.Linq.JToken> (transientResponsePath, new Newtonsoft.Json.Linq.JArray ()).Count () != 0) {
				this.transientResponseModes = GetTransientResponseOptions (transientResponsePath).ToList ();
			}
			string amperageLevelDefaultPath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Current Level", this.jsonKeyForChannels);
			string amperageLimitDefaultPath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Current Limit", this.jsonKeyForChannels);
			string voltageLevelDefaultPath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Voltage Level", this.jsonKeyForChannels);
			string voltageLimitDefaultPath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Default Voltage Limit", this.jsonKeyForChannels);
			// Unlike the default range strings, these numeric defaults tolerate a missing key and
			// fall back to 0.
			this.amperageLevelDefault = this.jsonCapabilities.TryGetValueForKeyOrDefault<double> (amperageLevelDefaultPath, 0);
			this.amperageLimitDefault = this.jsonCapabilities.TryGetValueForKeyOrDefault<double> (amperageLimitDefaultPath, 0);
			this.voltageLevelDefault = this.jsonCapabilities.TryGetValueForKeyOrDefault<double> (voltageLevelDefaultPath, 0);
			this.voltageLimitDefault = this.jsonCapabilities.TryGetValueForKeyOrDefault<double> (voltageLimitDefaultPath, 0);

			string channelNumberPath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString ("Channel Number", this.jsonKeyForChannels);
			this.channelName = this.jsonCapabilities.TryGetValueForKeyOrDefault<string> (channelNumberPath, string.Empty);
		}

		/// <summary>Gets the default amperage level.</summary>
		public double AmperageLevelDefault {
			get {
				return amperageLevelDefault;
			}
		}

		/// <summary>Gets a range of the default amperage level.</summary>
		public IRange AmperageLevelRangeDefault {
			get {
				return amperageLevelRangeDefault;
			}
		}

		/// <summary>Gets the default amperage limit.</summary>
		public double AmperageLimitDefault {
			get {
				return amperageLimitDefault;
			}
		}

		/// <summary>Gets a range of the default amperage limit.</summary>
		public IRange AmperageLimitRangeDefault {
			get {
				return amperageLimitRangeDefault;
			}
		}

		/// <summary>Gets the name of the channel.</summary>
		public string ChannelName {
			get {
				return channelName;
			}
		}

		/// <summary>Gets a value indicating whether the source supports tracking.</summary>
		/// <value>Always returns false.</value>
		public bool SupportsTracking {
			get {
				return false;
			}
		}

		/// <summary>Gets the default voltage level.</summary>
		public double VoltageLevelDefault {
			get {
				return voltageLevelDefault;
			}
		}

		/// <summary>Gets a range of the default voltage level.</summary>
		public IRange VoltageLevelRangeDefault {
			get {
				return voltageLevelRangeDefault;
			}
		}

		/// <summary>Gets the default voltage limit.</summary>
		public double VoltageLimitDefault {
			get {
				return voltageLimitDefault;
			}
		}

		/// <summary>Gets a range of the default voltage limit.</summary>
		public IRange VoltageLimitRangeDefault {
			get {
				return voltageLimitRangeDefault;
			}
		}

		/// <summary>Gets a list of supported sense modes.</summary>
		public System.Collections.Generic.IEnumerable<Vps.SenseMode> SupportedSenseModes {
			get {
				return senseModes;
			}
		}

		/// <summary>Gets a list of supported amperage level ranges.</summary>
		public System.Collections.Generic.IEnumerable<IRange> AmperageLevelRanges {
			get {
				// Exposes the HashSet field as a sequence, so its enumeration order is not
				// defined, unlike the sense mode and transient response lists.
				return amperageLevelRanges;
			}
		}

		/// <summary>Gets a list of supported amperage limit ranges.</summary>
		public System.Collections.Generic.IEnumerable<IRange> AmperageLimitRanges {
			get {
				return amperageLimitRanges;
			}
		}

		/// <summary>Gets a list of supported voltage level ranges.</summary>
		public System.Collections.Generic.IEnumerable<IRange> VoltageLevelRanges {
			get {
				return voltageLevelRanges;
			}
		}

		/// <summary>Gets a list of supported voltage limit ranges.</summary>
		public System.Collections.Generic.IEnumerable<IRange> VoltageLimitRanges {
			get {
				return voltageLimitRanges;
			}
		}

		/// <summary>Gets a list of supported transient response modes.</summary>
		public System.Collections.Generic.IEnumerable<Vps.TransientResponseMode> SupportedTransientResponseModes {
			get {
				return transientResponseModes;
			}
		}

		/// <summary>Gets a sequence of transient response mode options the channel supports.</summary>
		/// <param name="transientResponseProperty">The transient response property.</param>
		/// <returns>A sequence of JSON channel transient response mode options.</returns>
		private System.Collections.Generic.IEnumerable<Vps.TransientResponseMode> GetTransientResponseOptions (string transientResponseProperty)
		{
			System.Collections.Generic.List<Vps.TransientResponseMode> responseModes = new System.Collections.Generic.List<Vps.TransientResponseMode> ();
			// The modes array sits directly under the given Transient Response path; a length of
			// zero returns an empty list.
			string transientResponseModesPath = transientResponseProperty + ".Transient Response Modes";
			int responseLength = jsonCapabilities.GetArrayLength (transientResponseModesPath);
			if (responseLength != 0) {
				for (int i = 0; i < responseLength; i++) {
					string responsePath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedStringForJson (transientResponseModesPath, i) + ".Mode";
					string transientResponseModeString = jsonCapabilities.TryGetValueForKeyOrDefault<string> (responsePath, string.Empty);
					// Enum.Parse is case-sensitive and throws for an empty or unrecognized Mode
					// string, so every array element must carry a Mode that matches a
					// TransientResponseMode member name exactly.
					responseModes.Add ((Vps.TransientResponseMode)Enum.Parse (typeof (Vps.TransientResponseMode), transientResponseModeString));
				}
			}
			return responseModes;
		}

		/// <summary>Gets a sequence of Vps.IRanges that represent options the channel supports.</summary>
		/// <param name="range">The range.</param>
		/// <returns>A sequence of Vps.IRanges the channel supports which represent options.</returns>
		private System.Collections.Generic.IEnumerable<IRange> GetVpsRanges (string range)
		{
			System.Collections.Generic.HashSet<IRange> ranges = new System.Collections.Generic.HashSet<IRange> ();
			// The array name is resolved under the channel prefix. Each element is an object
			// addressed by its index plus a trailing dot.
			string rangePath = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedString (range, jsonKeyForChannels);
			int length = jsonCapabilities.GetArrayLength (rangePath);
			for (int i = 0; i < length; i++) {
				string qualifiedRangeForJson = NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal.JsonParser.CreateQualifiedStringForJson (rangePath, i) + ".";
				string labelForRangeProperty = qualifiedRangeForJson + "Label";
				string labelForRange = jsonCapabilities.TryGetValueForKeyOrDefault<string> (labelForRangeProperty, string.Empty);

				string overrangingDisabledRangeForArayProperty = qualifiedRangeForJson + "Overranging Disabled Range";
				string overrangingEnabledRangeForArrayProperty = qualifiedRangeForJson + "Overranging Enabled Range";
				System.Collections.Generic.List<double> overrangingDisabledRange = jsonCapabilities.TryGetValueForKeyOrDefault<System.Collections.Generic.List<double>> (overrangingDisabledRangeForArayProperty, new System.Collections.Generic.List<double> ());
				System.Collections.Generic.List<double> overrangingEnabledRange = jsonCapabilities.TryGetValueForKeyOrDefault<System.Collections.Generic.List<double>> (overrangingEnabledRangeForArrayProperty, new System.Collections.Generic.List<double> ());
				double overrangingDisabledMin = 0;
				double overrangingDisabledMax = 0;
				// The overranging-disabled pair gives the nominal bounds; anything other than
				// exactly two numbers leaves both bounds at 0.
				if (overrangingDisabledRange.Count () == 2) {
					overrangingDisabledMin = overrangingDisabledRange [0];
					overrangingDisabledMax = overrangingDisabledRange [1];
				}
				double min = overrangingDisabledMin;
				double max = overrangingDisabledMax;
				bool overrangingEnabled = false;
				// An overranging-enabled pair, when present, replaces the working min and max and
				// marks the range as overranging-enabled. The nominal bounds read above stay as
				// they are.
				if (overrangingEnabledRange.Count () == 2) {
					overrangingEnabled = true;
					min = overrangingEnabledRange [0];
					max = overrangingEnabledRange [1];
				}
				string labelForRangeType = qualifiedRangeForJson + "Range Type";
				string rangeTypeString = jsonCapabilities.TryGetValueForKeyOrDefault<string> (labelForRangeType, string.Empty);
				// Spaces are stripped, so "Unipolar Positive" becomes "UnipolarPositive" before
				// Enum.Parse. The result must exactly match a RangeType member name, or the parse
				// throws.
				rangeTypeString = rangeTypeString.Replace (" ", string.Empty);
				Vps.RangeType rangeType = (Vps.RangeType)Enum.Parse (typeof (Vps.RangeType), rangeTypeString);
				if (range.Contains (Voltage)) {
					IUnits voltageUnits;
					// Units follow the nominal maximum. Values of 0.6 fall in [0.001, 1) and get
					// millivolts, 0.0002 falls in [1E-06, 0.001) and gets microvolts, and 6, 0 or
					// a negative value gets volts. The bounds themselves are passed on exactly as
					// read.
					if (overrangingDisabledMax < 1 && overrangingDisabledMax >= MilliRange) {
						voltageUnits = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Milli, Units.Volts);
					}
					else if (overrangingDisabledMax < MilliRange && overrangingDisabledMax >= MicroRange) {
						voltageUnits = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Micro, Units.Volts);
					}
					else {
						voltageUnits = UnitsFactory.CreateMetricUnits (Units.Volts);
					}
					// Voltage ranges always pass false for the pulsing-only argument and keep
					// their label unchanged.
					ranges.Add (Vps.RangeFactory.CreateRange (overrangingDisabledMin, overrangingDisabledMax, voltageUnits, labelForRange, min, max, false, overrangingEnabled, rangeType, false));
				}
				else {
					string pulsingOnlyPath = qualifiedRangeForJson + "Pulsing Only";
					// A missing Pulsing Only key counts as false.
					bool disableEnabledForRange = jsonCapabilities.TryGetValueForKeyOrDefault<bool> (pulsingOnlyPath, false);
					string adjustedLabelForRange;
					if (!disableEnabledForRange) {
						adjustedLabelForRange = labelForRange;
					}
					else {
						adjustedLabelForRange = labelForRange + PulsingOnly;
					}
					IUnits amperageUnits;
					// Uses the same thresholds as the voltage branch, applied to amps.
					if (overrangingDisabledMax < 1 && overrangingDisabledMax >= MilliRange) {
						amperageUnits = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Milli, Units.Amps);
					}
					else if (overrangingDisabledMax < MilliRange && overrangingDisabledMax >= MicroRange) {
						amperageUnits = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Micro, Units.Amps);
					}
					else {
						amperageUnits = UnitsFactory.CreateMetricUnits (Units.Amps);
					}
					// A range flagged Pulsing Only now carries the suffix and is left out, and so
					// is any range whose JSON label already contains it. As a result, every
					// current range added here gets false for the pulsing-only argument.
					if (!adjustedLabelForRange.Contains (PulsingOnly)) {
						ranges.Add (Vps.RangeFactory.CreateRange (overrangingDisabledMin, overrangingDisabledMax, amperageUnits, adjustedLabelForRange, min, max, disableEnabledForRange, overrangingEnabled, rangeType, false));
					}
				}
			}
			// Returns the HashSet typed as a sequence; the constructor turns it into a set again.
			return ranges;
		}

		/// <summary>Gets the voltage units by removing the value prefix if it is in millivolts and sets the default value.</summary>
		/// <param name="range">The range.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>Either volts or millivolts as a Vps.IUnits.</returns>
		private IUnits GetVoltageUnits (string range, out double defaultValue)
		{
			// Only the text before the first space is parsed, using the current culture's number
			// format; "500 mV" yields 500, and a string without a space is parsed whole.
			defaultValue = System.Convert.ToDouble (range.Split (new char[] { ' ' }) [0]);
			IUnits special;
			// Only "mV" is recognized as a prefix, so "500 mV" becomes 500 × 0.001 = 0.5. Any
			// other unit text is treated as whole volts with no scaling.
			if (range.Contains (MilliVolts)) {
				special = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Milli, Units.Volts);
				defaultValue = defaultValue * MilliRange;
			}
			else {
				special = UnitsFactory.CreateMetricUnits (Units.Volts);
			}
			return special;
		}

		/// <summary>Gets the amperage units by removing the value prefix if it is "A" (Units.Amps), mA (Milli Amps), or uA (Micro Amps), and sets the default value.</summary>
		/// <param name="range">The range.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>Either amps (i.e. "10 mA" would return 0.01, while "10 A" would return 10).</returns>
		private IUnits GetAmperageUnits (string range, out double defaultValue)
		{
			// Parses only the first space-separated token, using the current culture's number
			// format.
			defaultValue = System.Convert.ToDouble (range.Split (new char[] { ' ' }) [0]);
			IUnits special;
			// Checks run in order: mA, then " A", then micro as the fallback. So "10 mA" gives
			// 0.01, "10 A" gives 10, and "10 uA" or any string matching neither gives 10 × 1E-06 =
			// 1E-05.
			if (range.Contains (MilliAmps)) {
				special = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Milli, Units.Amps);
				defaultValue = defaultValue * MilliRange;
			}
			else if (range.Contains (Amps)) {
				special = UnitsFactory.CreateMetricUnits (Units.Amps);
			}
			else {
				special = UnitsFactory.CreateMetricUnits (Converters.MetricPrefix.Micro, Units.Amps);
				defaultValue = defaultValue * MicroRange;
			}
			return special;
		}
	}
}
