/*
 * Lets a waveform equality-style plugin node replace itself during decomposition with a built-in
 * comparison primitive. DecomposeAsync asks the concrete subclass, through ScriptPrimitiveCode, to
 * place that primitive on the decomposition diagram and hand back its x, y and result terminals.
 * It then ties each of those terminals to this node's terminal of the same role by name. The work
 * is synchronous, so an already completed task is returned.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    public abstract class WaveformIsEqualIsNotEqualPluginNode : WaveformBinaryComparisonPluginNode
    {
        protected WaveformIsEqualIsNotEqualPluginNode(Diagram diagram, PluginNodeTerminalInfo terminalData, string resultTerminalName)
            : base(diagram, terminalData, resultTerminalName) { }

        protected WaveformIsEqualIsNotEqualPluginNode(Diagram newParentDiagram, PluginNode nodeToCopy, NodeCopyInfo copyInfo, string resultTerminalName)
            : base(newParentDiagram, nodeToCopy, copyInfo, resultTerminalName) { }

        /// <summary>
        /// The three terminals must come back from ScriptPrimitiveCode before any association,
        /// since each AssociateTerminalByName call maps this node's terminal name onto one of them.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            Terminal xTerm, yTerm, resultTerm;
            ScriptPrimitiveCode(diagram, out xTerm, out yTerm, out resultTerm);
            terminalAssociator.AssociateTerminalByName(XTerminal.Name, xTerm);
            terminalAssociator.AssociateTerminalByName(YTerminal.Name, yTerm);
            terminalAssociator.AssociateTerminalByName(ResultTerminal.Name, resultTerm);

            // No asynchronous work is done, so a completed task is returned directly.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Implementations must create the primitive on the given diagram and assign all three out
        /// terminals, because DecomposeAsync associates every one of them.
        /// </summary>
        protected abstract void ScriptPrimitiveCode(Diagram diagram, out Terminal xTerm, out Terminal yTerm, out Terminal resultTerm);
    }
}
