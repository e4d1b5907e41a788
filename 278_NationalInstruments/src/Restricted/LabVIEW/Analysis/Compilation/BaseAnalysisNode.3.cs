using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Shared base for these block nodes; it stands in for a call to the function named by CallName
    /// and is replaced by that call during compilation.
    /// </summary>
    internal abstract class BaseAnalysisNode : PluginNode
    {
        protected readonly QualifiedName CallName;

        protected BaseAnalysisNode(QualifiedName viMethodCallName, Node parentNode,
            PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo) =>
                CallName = viMethodCallName;

        /// <summary>
        /// The copy takes over CallName so it still resolves to the same function.
        /// </summary>
        protected BaseAnalysisNode(Node parentNode, BaseAnalysisNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) =>
                CallName = nodeToCopy.CallName;

        /// <summary>
        /// The node is kept through semantic analysis and only turned into a plain call during
        /// compilation.
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo) =>
            DecomposeStrategy.AfterSemanticAnalysis;

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The same name is resolved again in DecomposeAsync, so both steps must see one result
            // for the dependency and the emitted call to agree.
            var resolveResult = (await ResolveUtilities.ResolveDependencyAsync(node.ParentDiagram, CallName)).First();
            var nType = resolveResult.Signature;
            var methodName = resolveResult.Name.AsCompilableDefinitionName;
            var methodCallDependency = new SignatureDependency(DfirDependencyName.CreateFromCompilableDefinitionName(methodName,
                MethodCall.GetTargetBuildSpec(methodName, DfirRoot)), nType);
            // Registering the dependency links the target's signature into this compilation before
            // the base propagation runs.
            DfirRoot.AddDependency(this, methodCallDependency);

            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        public override async Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            var resolveResult = (await ResolveUtilities.ResolveDependencyAsync(diagram, CallName)).First();
            var methodCall = MethodCall.Create(diagram, resolveResult.Signature, resolveResult.Name.AsCompilableDefinitionName);
            // Terminals are matched by name, so the block's terminal names must equal the resolved
            // function's terminal names.
            methodCall.Terminals.SafeForEach(t => terminalAssociator.AssociateTerminalByIdentifier(t.Name, t));
        }

        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            SideIndex sideIndex;
            // Terminal names must parse as a side index; any other name throws instead of
            // returning a default.
            if (!SideIndex.TryParseSideIndex(terminal.Name, out sideIndex))
            {
                throw new InvalidOperationException($"Couldn't get side index from terminal name {terminal.Name}");
            }
            return sideIndex;
        }
    }
}
