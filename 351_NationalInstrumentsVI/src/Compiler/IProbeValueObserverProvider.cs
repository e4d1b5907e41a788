using System.Collections.Generic;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Provides probe value observers for a set of probe types.
    /// </summary>
    public interface IProbeValueObserverProvider
    {
        /// <summary>
        /// Gets the probe types this provider supports.
        /// </summary>
        IEnumerable<string> SupportedProbeTypes { get; }

        /// <summary>
        /// Creates a probe value observer for the given probe.
        /// </summary>
        ProbeValueObserver CreateProbeValueObserver(Probe probe, ClonePath clonePath, IDataValueProcessorFactory factory);
    }
}
