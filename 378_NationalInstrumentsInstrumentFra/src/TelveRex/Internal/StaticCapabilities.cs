/*
 * Holds a device's fixed scope description as get-only properties that the internal constructor
 * sets once. Values that depend on input impedance, such as bandwidth choices, default and full
 * bandwidth, vertical ranges and couplings, are kept in dictionaries keyed by InputImpedance, so a
 * reader looks up the impedance before reading the list or number. Timing and trigger details are
 * held as their interface objects.
 */
using NationalInstruments.InstrumentFramework.Scope;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// A container for a group of related scope capabilities
    /// </summary>
    internal sealed class StaticCapabilities
    {
        /// <summary>
        /// Stores each argument reference as given, without null checks or copying, so lists passed
        /// in stay shared with the caller.
        /// </summary>
        internal StaticCapabilities(
            string driverType, 
            string driverVersion, 
            double formatVersion,
            string productName,
            IList<string> channelList,
            IList<InputImpedance> inputImpedances,
            ReadOnlyDictionary<InputImpedance, IList<double>> bandwidths,
            ReadOnlyDictionary<InputImpedance, double> defaultBandwidth,
            ReadOnlyDictionary<InputImpedance, double> fullBandwidth,
            ReadOnlyDictionary<InputImpedance, IList<IVerticalRange>> ranges,
            ReadOnlyDictionary<InputImpedance, IList<ChannelCoupling>> verticalCouplings,
            ITimingCapabilities timingCapabilities,
            ITriggerCapabilities triggerCapabilities,
            double minimumVoltsPerDivision,
            uint onboardMemorySize
            )
        {
            DriverType = driverType;
            DriverVersion = driverVersion;
            FormatVersion = formatVersion;
            ProductName = productName;
            ChannelList = channelList;
            InputImpedances = inputImpedances;
            Bandwidths = bandwidths;
            DefaultBandwidth = defaultBandwidth;
            FullBandwidth = fullBandwidth;
            Ranges = ranges;
            VerticalCouplings = verticalCouplings;
            TimingCapabilities = timingCapabilities;
            TriggerCapabilities = triggerCapabilities;
            MinimumVoltsPerDivision = minimumVoltsPerDivision;
            OnboardMemorySize = onboardMemorySize;
        }

        public string DriverType { get; }

        public string DriverVersion { get; }
        
        public double FormatVersion { get; }
        
        public string ProductName { get; }
        
        public IList<string> ChannelList { get; }

        public IList<InputImpedance> InputImpedances { get; }

        /// <summary>
        /// The constructor takes ReadOnlyDictionary instances and these properties expose them
        /// through IReadOnlyDictionary, so callers get lookup and enumeration but no add or remove
        /// members.
        /// </summary>
        public IReadOnlyDictionary<InputImpedance, IList<double>> Bandwidths { get; }
        public IReadOnlyDictionary<InputImpedance, double> DefaultBandwidth { get; }
        public IReadOnlyDictionary<InputImpedance, double> FullBandwidth { get; }
        public IReadOnlyDictionary<InputImpedance, IList<IVerticalRange>> Ranges { get; }
        public IReadOnlyDictionary<InputImpedance, IList<ChannelCoupling>> VerticalCouplings { get; }

        public ITimingCapabilities TimingCapabilities { get; }
        public ITriggerCapabilities TriggerCapabilities { get; }
        /// <summary>
        /// Has a private setter, but only the constructor assigns it here, so it stays fixed after
        /// construction.
        /// </summary>
        public double MinimumVoltsPerDivision { get; private set; }

        public uint OnboardMemorySize { get; }
    }
}
