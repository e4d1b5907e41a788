/*
 * When numeric profiling is active on the root, runs the shared NumericProfilingTransform with
 * this assembly's own selector and a terminal-replacement callback, then runs the behavioral
 * simulation elements-per-token transform on the same root. When profiling is inactive, neither
 * transform runs and the root is left untouched.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    /// <summary>
    /// Runs the NumericProfilingTransform with a behavioral simulation-specific definition of
    /// what constitutes an "interesting" node.
    /// </summary>
    public static class BehavioralSimulationNumericProfiling
    {
        public static void ExecuteNumericProfilingTransforms(
            this DfirRoot dfirRoot,
            CompileCancellationToken cancellationToken)
        {
            // The check guards both transforms, so the elements-per-token pass is skipped along
            // with profiling.
            if (dfirRoot.IsNumericProfilingActive())
            {
                NumericProfilingTransform.Execute(dfirRoot,
                    BehavioralSimulationNumericProfilingSelector.Run,
                    OnSourceTerminalReplaced,
                    cancellationToken);
                // Created fresh on each call and run only after the profiling transform has
                // finished with the root.
                var bsElementsPerTokenTransform = new BehavioralSimulationElementsPerTokenTransform();
                bsElementsPerTokenTransform.Execute(dfirRoot, cancellationToken);
            }
        }

        /// <summary>
        /// Ensures we preserve the coercion attribute when replacing terminals
        /// </summary>
        static void OnSourceTerminalReplaced(Terminal existingTerminal, Terminal newTerminal)
        {
            // Passed to the profiling transform, which calls it each time it replaces a terminal.
            BehavioralSimulationUtilities.CopyTerminalAttributesTo(existingTerminal, newTerminal);
        }
    }
}
