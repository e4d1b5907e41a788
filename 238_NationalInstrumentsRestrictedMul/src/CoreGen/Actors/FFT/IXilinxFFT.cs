/*
 * Declares the FFT core's settings as one contract: direction, length, channels, cyclic prefix and
 * throughput, along with the cached Tcl results. Most settings have setters, but the channel count
 * changes only through a method, and the effective prefix length is read-only.
 */
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// The FFT IP node as its DFIR node and its configuration pages read and set it.
    /// </summary>
    public interface IXilinxFFT
    {
        string ConfigurationDialogTitle { get; }

        int ChannelCount { get; }

        int MaxChannelCount { get; }

        void SetChannelCount(int channelCount);

        int TransformLength { get; set; }

        bool Forward { get; set; }

        bool ShiftDCToCenter { get; set; }

        CyclicPrefixMode CyclicPrefixMode { get; set; }

        int CyclicPrefixLength { get; set; }

        int EffectiveCyclicPrefixLength { get; }

        bool IsFixedPointImplementation { get; }

        int DesignClockFrequencyMHz { get; }

        int MinThroughput { get; }

        int MaxThroughput { get; }

        /// <summary>
        /// Settable, unlike the read-only MinThroughput and MaxThroughput beside it.
        /// </summary>
        int TargetThroughput { get; set; }

        ITclResultCache TclResultCache { get; }
    }
}
