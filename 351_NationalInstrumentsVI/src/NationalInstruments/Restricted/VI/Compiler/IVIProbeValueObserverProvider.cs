using System.Windows.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.VI.Compiler;

namespace NationalInstruments.Restricted.VI.Compiler
{
    /// <summary>
    /// Provides probe value observers that are created from a probe identifier and an execution service.
    /// </summary>
    public interface IVIProbeValueObserverProvider : IProbeValueObserverProvider
    {
        /// <summary>
        /// Creates a probe value observer for the given probe identifier.
        /// </summary>
        ProbeValueObserver CreateProbeValueObserver(Dispatcher dispatcher, string probeId, IFunctionExecutionService executionService, ClonePath clonePath, IDataValueProcessorFactory factory);
    }
}
