using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.Resources;
using NationalInstruments.InstrumentFramework.Scope;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// This class represents the capabilities of a device as reported by the associated driver.
    /// </summary>
    [DebuggerDisplay("{" + nameof(DeviceName) + "} : {" + nameof(ProductName) + "}")]
    internal sealed class DeviceCapabilities : BaseDeviceCapabilities, Scope.IDeviceCapabilities, IDeviceCapabilities, IRemoteDebugAttributeAccessor
    {
        /// <summary>
        /// A product identifier of zero means no product, so construction rejects it before loading
        /// static capabilities.
        /// </summary>
        private const uint NoProductNumber = 0;
        private StaticCapabilities staticCapabilities;
        private readonly IDictionary<string, ISourceCapabilities> capabilitiesForSource = new Dictionary<string, ISourceCapabilities>();

        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
            : base(deviceManager, deviceCreationInformation)
        {
            if (ProductIdentifier == NoProductNumber)
                throw new ArgumentException("Product Number not valid");

            // Must run before GetProductName, which may read the static capabilities this call
            // loads.
            UpdateDeviceCapabilities();
            ProductName = GetProductName(deviceCreationInformation);

            // One comma separated list so every listed expert is matched for this device.
            ExpertName = $"{Constants.ScopeExpertName},{Constants.ScopeExpertNameForBlackout},{Constants.ScopeExpertNameForCrimson},{Constants.ScopeExpertNameForShockwave}";
        }

        public override bool IsDeviceInUse => false;

        public override IEnumerable<string> Sources => capabilitiesForSource.Keys;

        public override bool IsDeviceSupported => true;

        public override string ExpertName { get; }

        /// <summary>
        ///   Returns the default input impedance for this device.
        /// </summary>
        /// <value>
        ///   The value position is:
        ///   50 ohm - (0)
        ///   1 megohm - (3)
        /// </value>
        public InputImpedance DefaultImpedance
        {
            get
            {
                // Prefers 1 megohm, then 50 ohm; any other device falls back to the first listed
                // impedance, which throws if the list is empty.
                if (staticCapabilities.InputImpedances.Contains(InputImpedance.OneMegohm))
                    return InputImpedance.OneMegohm;
                else if (staticCapabilities.InputImpedances.Contains(InputImpedance.FiftyOhm))
                    return InputImpedance.FiftyOhm;

                return this.staticCapabilities.InputImpedances.First();
            }
        }

        /// <summary>
        ///  Returns the maximum bandwidth supported by the device.
        /// </summary>
        /// <value>
        ///   A double value representing the device bandwidth.  The maximum value
        ///   across all impedances is returned.
        /// </value>
        public double MaximumPossibleBandwidth => staticCapabilities.FullBandwidth.Values.Max();

        /// <summary>
        ///   Returns the  Vertical Capabilities for the default input impedance.
        /// </summary>
        /// <value>
        ///   Vertical Capabilities for the default impedance.
        /// </value>
        public IVerticalCapabilities DefaultVerticalCapabilities
        {
            get
            {
                var currentImpedance = this.DefaultImpedance;
                // Every per-impedance lookup uses the same default impedance, so each dictionary
                // must hold an entry for it or a KeyNotFoundException follows.
                return new VerticalCapabilities(currentImpedance, this.staticCapabilities.InputImpedances, this.MaximumPossibleBandwidth, this.staticCapabilities.DefaultBandwidth[currentImpedance], this.staticCapabilities.Bandwidths[currentImpedance], this.staticCapabilities.Ranges[currentImpedance], this.staticCapabilities.VerticalCouplings[currentImpedance], this.staticCapabilities.MinimumVoltsPerDivision);
            }
        }

        public ITimingCapabilities TimingCapabilities => staticCapabilities.TimingCapabilities;

        public ITriggerCapabilities TriggerCapabilities => staticCapabilities.TriggerCapabilities;

        public double MinimumVoltsPerDivision => staticCapabilities.MinimumVoltsPerDivision;

        public uint OnboardMemorySize => staticCapabilities.OnboardMemorySize;

        private string DriverType => staticCapabilities.DriverType;

        private string DriverVersion => staticCapabilities.DriverVersion;

        private double FormatVersion => staticCapabilities.FormatVersion;

        /// <summary>
        ///   Retrieve the capabilities for the specified source.
        /// </summary>
        /// <param name="sourceIdInfo">Instance of backing class <see cref="SourceIdentificationInformation" /></param>
        /// <returns>
        ///   Instance of <see cref="ISourceCapabilities" />
        /// </returns>
        public override ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdInfo)
        {
            // Throws KeyNotFoundException for a source that is not one of this device's channels.
            return capabilitiesForSource[sourceIdInfo.Source];
        }

        public override bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdInfo) => true;

        /// <summary>
        ///   Returns the list of available channel bandwidth for the specified impedance.
        /// </summary>
        /// <param name="currentImpedance">Scope impedance</param>
        /// <returns>
        ///   List of double values representing the available bandwidths for the specified impedance
        /// </returns>
        public IList<double> BandwidthsForImpedance(InputImpedance currentImpedance)
        {
            // The same key rule applies to the lookups below: an impedance missing from the static
            // tables throws rather than returning an empty list.
            return staticCapabilities.Bandwidths[currentImpedance];
        }

        /// <summary>
        ///   Returns the  default Bandwidth for the specified impedance.
        /// </summary>
        /// <param name="currentImpedance">Scope impedance</param>
        /// <returns>
        ///   Returns the  double value representing the default bandwidth for the specified impedance.
        /// </returns>
        public double DefaultBandwidthForImpedance(InputImpedance currentImpedance)
        {
            return staticCapabilities.DefaultBandwidth[currentImpedance];
        }

        /// <summary>
        ///   Returns the list of available channel vertical ranges for the specified impedance.
        /// </summary>
        /// <param name="currentImpedance">Scope impedance</param>
        /// <returns>
        ///   Returns the list of available channel vertical ranges for the specified impedance.
        /// </returns>
        public IList<IVerticalRange> RangesForImpedance(InputImpedance currentImpedance)
        {
            return staticCapabilities.Ranges[currentImpedance];
        }

        /// <summary>
        ///   Returns the Vertical Coupling for the specified impedance.
        /// </summary>
        /// <param name="currentImpedance">Scope impedance</param>
        /// <returns>
        ///   Returns the list of channel vertical coupling for the specified impedance.
        /// </returns>
        public IList<ChannelCoupling> VerticalCouplingsForImpedance(InputImpedance currentImpedance)
        {
            return staticCapabilities.VerticalCouplings[currentImpedance];
        }


        /// <summary>
        ///   Returns the list of impedances available for the specified channel coupling.
        /// </summary>
        /// <param name="coupling">Channel coupling</param>
        /// <returns>
        ///   Returns the list of input impedances for the specified channel coupling.
        /// </returns>
        public IList<InputImpedance> ImpedancesForVerticalCoupling(ChannelCoupling coupling)
        {
            // Only 50 ohm and 1 megohm are checked, in that order; other impedances never appear
            // in the result, and an unsupported coupling gives an empty list.
            var impedances = new List<InputImpedance>();

            var inputImpedancesList = staticCapabilities.InputImpedances;
            var verticalCouplingsDict = staticCapabilities.VerticalCouplings;

            if (inputImpedancesList.Contains(InputImpedance.FiftyOhm))
            {
                if (verticalCouplingsDict[InputImpedance.FiftyOhm].Contains(coupling))
                {
                    impedances.Add(InputImpedance.FiftyOhm);
                }
            }

            if (inputImpedancesList.Contains(InputImpedance.OneMegohm))
            {
                if (verticalCouplingsDict[InputImpedance.OneMegohm].Contains(coupling))
                {
                    impedances.Add(InputImpedance.OneMegohm);
                }
            }

            return impedances;
        }

        protected override void UpdateDeviceCapabilities()
        {
            // Static capabilities are fetched per product identifier, replacing any earlier ones
            // before the channel map is rebuilt.
            staticCapabilities = StaticCapabilitiesFactory.Instance.GetCapabilities(ProductIdentifier);
            // Throws if the driver version text is not a parseable version; the result is not
            // compared further here.
            var driverVersion = new Version(DriverVersion);
            var minimumSupportedVersion = new Version(Constants.MinimumDriverVersion);

            // Cleared first so a repeat update does not hit duplicate keys on Add.
            capabilitiesForSource.Clear();

            foreach (var channel in Channels)
            {
                var newChannel = new ChannelCapabilities(DeviceName, channel);
                // Keyed by source name; two channels with the same source would throw on Add.
                capabilitiesForSource.Add(newChannel.Source, newChannel);
            }
        }

        protected override string GetProductNameFromStaticCapabilities()
        {
            return staticCapabilities.ProductName;
        }

        private IEnumerable<string> Channels => staticCapabilities.ChannelList;
    }
}
