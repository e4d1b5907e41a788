// Stand-in for the FPGA module's high-level synthesis (HLS) pieces that the multirate diagram (238) names: the directives
// it hands the HLS compiler for a clump or an algorithm node, the estimates that compiler gives back, and the control
// protocol of an algorithm node's terminals. The HLS compiler is the module's, which is absent: the directives hold what
// the callers set, and an estimate request stops here with NotSupportedException.
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// How an algorithm node's terminals hand data on.
    /// </summary>
    public enum ControlProtocol
    {
        Handshake,
        Algorithmic
    }

    /// <summary>
    /// The directives of one HLS compile, as a cache key reads them.
    /// </summary>
    public interface IDirectives
    {
        double RoutingMargin { get; }

        uint ClockRate { get; }

        double Throughput { get; }

        uint InitiationInterval { get; }
    }

    /// <summary>
    /// The latency and interval that an HLS compile estimates.
    /// </summary>
    public interface IHlsEstimates
    {
        int Latency { get; }

        int InitiationInterval { get; }

        double EstimatedClockRate { get; }
    }

    /// <summary>
    /// The directives of one HLS compile: the target device, the requested throughput and protocol, and the settings
    /// the callers add.
    /// </summary>
    public sealed class Directives : IDirectives
    {
        private Directives(string name, DeviceCharacteristics device, double throughput, ControlProtocol protocol)
        {
            Name = name;
            Device = device;
            Throughput = throughput;
            Protocol = protocol;
        }

        public static Directives CreateDirectives(string name, DeviceCharacteristics device, double throughput, ControlProtocol protocol)
        {
            return new Directives(name, device, throughput, protocol);
        }

        public string Name { get; }

        public DeviceCharacteristics Device { get; }

        public double Throughput { get; }

        public ControlProtocol Protocol { get; }

        public bool UseRoutingMargin { get; set; }

        public double RoutingMargin { get; set; }

        public uint ClockRate { get; set; }

        public uint MaximumLatency { get; set; }

        public bool IsDesignExploration { get; set; }

        public TerminalMode InputMode { get; set; }

        public TerminalMode OutputMode { get; set; }

        /// <summary>
        /// The cycles between two inputs: the clock rate over the requested throughput.
        /// </summary>
        public uint InitiationInterval => Throughput > 0 ? (uint)Math.Round(ClockRate / Throughput) : 0;
    }

    /// <summary>
    /// The HLS compiler, which the absent FPGA module holds.
    /// </summary>
    public static class HlsCompiler
    {
        public static Task<IHlsEstimates> GetLatencyAsync(NationalInstruments.Dfir.DfirRoot dfirRoot, IDirectives directives, ICompositionHost host,
            IPersistentCache cache, CompileCancellationToken cancellationToken)
        {
            throw new NotSupportedException("HLS estimates are the FPGA module's, which is not installed.");
        }
    }
}
