/*
 * Flags a switch module whose configured topology is not among the topology options available for
 * it, and reports the error on the module itself. Modules with no configured topology are not
 * checked.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using System.Linq;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal class SwitchModuleErrorDetector : ErrorDetector
    {
        protected override void CheckCore(IProcess process, IErrorReporter reporter)
        {
            string chosenTopology;
            if (((ISystemModelContent)process).TryGetValue<string>(SwitchSymbols.ConfiguredTopology, out chosenTopology))
            {
                // Matching is by exact option Value, so an empty option list always raises the
                // error.
                if (!SwitchTopologyUtilities.GetTopologyOptions(process).Any(o => o.Value == chosenTopology))
                {
                    reporter.SetErrorOnResource((ISystemModelContent)process, SwitchErrorMessage.TopologyInvalidForTerminalBlock);
                }
            }
        }
    }
}
