/*
 * Describes the vertical input options, such as impedances, bandwidths, ranges and couplings, as
 * values set once by the internal constructor and read through IVerticalCapabilities.
 */
using NationalInstruments.InstrumentFramework.Scope;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// A container for the vertical (input) capabilites defined in the <see cref="IVerticalCapabilities"/> interface.
    /// </summary>
    internal sealed class VerticalCapabilities : IVerticalCapabilities
    {
        /// <summary>
        /// Unlike the per-impedance dictionaries in StaticCapabilities, these are flat lists, one
        /// per kind; the constructor stores them by reference and does not check that the default
        /// impedance or bandwidth appears in them.
        /// </summary>
        internal VerticalCapabilities(
            InputImpedance defaultInputImpedance,
            IList<InputImpedance> inputImpedances, 
            double maximumPossibleBandwidth, 
            double defaultBandwidth,
            IList<double> bandwidths,
            IList<IVerticalRange> ranges,
            IList<ChannelCoupling> verticalCouplings,
            double minimumVoltsPerDiv)
        {
            DefaultInputImpedance = defaultInputImpedance;
            InputImpedances = inputImpedances;
            MaximumPossibleBandwidth = maximumPossibleBandwidth;
            DefaultBandwidth = defaultBandwidth;
            Bandwidths = bandwidths;
            Ranges = ranges;
            VerticalCouplings = verticalCouplings;
            MinimumVoltsPerDiv = minimumVoltsPerDiv;
        }

        public InputImpedance DefaultInputImpedance { get; }
        public IList<InputImpedance> InputImpedances { get; }
        public double MaximumPossibleBandwidth { get; }
        public double DefaultBandwidth { get; }
        public IList<double> Bandwidths { get; }
        public IList<IVerticalRange> Ranges { get; }
        public IList<ChannelCoupling> VerticalCouplings { get; }
        /// <summary>
        /// Has a private setter, but only the constructor assigns it, so it stays fixed after
        /// construction.
        /// </summary>
        public double MinimumVoltsPerDiv { get; private set; }
    }
}
