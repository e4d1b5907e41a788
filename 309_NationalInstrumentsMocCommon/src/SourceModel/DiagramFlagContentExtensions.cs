using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Written new (no file of this generation declares them): the breakpoints and probes of a content, kept by its
    /// project's <see cref="BreakpointManager"/> and <see cref="ProbeManager"/> (not by the content itself).
    /// </summary>
    public static class DiagramFlagContentExtensions
    {
        /// <summary>Gets the breakpoints of a kind placed on a content.</summary>
        public static IEnumerable<T> GetBreakpoints<T>(this Content content) where T : Breakpoint =>
            BreakpointManager.GetBreakpointManager(content)?.GetBreakpointsForObject(content).OfType<T>() ?? Enumerable.Empty<T>();

        /// <summary>Adds a breakpoint to the project's breakpoints (nothing in a project without them).</summary>
        public static void AddBreakpoint(this Content content, Breakpoint breakpoint) =>
            BreakpointManager.GetBreakpointManager(content)?.AddBreakpoint(breakpoint);

        /// <summary>Gets the probes of a kind placed on a content.</summary>
        public static IEnumerable<T> GetProbes<T>(this Content content) where T : Probe =>
            ProbeManager.GetProbeManager(content)?.GetProbesForModel(content).OfType<T>() ?? Enumerable.Empty<T>();

        /// <summary>Adds a probe to the project's probes (nothing in a project without them).</summary>
        public static void AddProbe(this Content content, Probe probe) =>
            ProbeManager.GetProbeManager(content)?.AddProbe(probe);
    }
}
