using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Decomposes unwired tunnels on stacked structures into
    /// constant nodes.
    /// </summary>
    /// <remarks>
    /// This transform supports tunnel types:
    ///
    /// <para>- output tunnels on disable structures with use-default set to true</para>
    /// <para>- output tunnels on loops with use-default set to true</para>
    ///
    /// Currently based on the assumption that the inner diagram will get executed
    /// once if the structure does not disable, one if it does, and not at all if
    /// the structure is wired.
    /// </remarks>
    public sealed class UnwiredStackedStructureTunnelDecomposition : IAsyncDfirTransform
    {
        private readonly Action<Constant> _constantScriptingAction;

        private readonly bool _redirectConstantSourceId;

        private readonly string _transformCategory;

        private const string DefaultTransformCategory = nameof(UnwiredStackedStructureTunnelDecomposition);

        /// <summary>
        /// Initializes a new instance of the <see cref="UnwiredStackedStructureTunnelDecomposition" /> class.
        /// </summary>
        /// <remarks>
        /// This constructor is suitable for scenarios when no constant scripting is desired.
        /// </remarks>
        public UnwiredStackedStructureTunnelDecomposition() : this(null, false, DefaultTransformCategory)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnwiredStackedStructureTunnelDecomposition" /> class.
        /// </summary>
        /// <param name="constantScriptingAction">The action to perform constant scripting for tunnels
        /// that have unwired inputs.</param>
        /// <param name="redirectConstantSourceId">if set to <c>true</c>, set source model ids on the constant
        /// to point at the wire outside the tunnel.</param>
        /// <param name="transformCategory">The transform category name being created. Common usage would be to identify
        /// the pass that creates the constants.</param>
        public UnwiredStackedStructureTunnelDecomposition(
            Action<Constant> constantScriptingAction,
            bool redirectConstantSourceId,
            string transformCategory)
        {
            _constantScriptingAction = constantScriptingAction;
            _redirectConstantSourceId = redirectConstantSourceId;
            _transformCategory = transformCategory;
        }

        /// <summary>
        /// Executes the specified DFIR root in an asynchronous manner.
        /// </summary>
        /// <param name="dfirRoot">The DFIR root.</param>
        /// <param name="cancellationToken">The compile cancellation token.</param>
        /// <returns>A <see cref="Task" /> that only indicates when the method has completed.</returns>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // Messages raised by this pass are filed under the transform category given to the
            // constructor.
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, _transformCategory);

            // We need to take a snapshot of the tunnels on the block diagram because
            // we're going to be modifying the block diagram by creating constants. Make
            // a temp list to store the original tunnels.
            var tunnels = dfirRoot.BlockDiagram.GetAllNodes().OfType<Tunnel>().ToList();

            foreach (var tunnel in tunnels)
            {
                await CreateDefaultForTunnelAsync(tunnel);
            }
        }

        private async Task CreateDefaultForTunnelAsync(Tunnel tunnel)
        {
            // Input tunnels and tunnels without use-default never get a constant.
            if (tunnel.Direction != Direction.Output || !tunnel.UseDefaultIfUnwired)
            {
                // Only create constants on output tunnels with use-default set to true.
                return;
            }

            foreach (var terminal in GetInnerTerminalsForTunnel(tunnel))
            {
                // When creating constants for inside of tunnels, we don't want to inspect
                // any tunnel inputs because multiple calls to CreateDefaultForTunnelAsync
                // could end up creating two or more constants inside of the structure that
                // connect to the same input terminal. This isn't valid and leads to the
                // structure not being allowed to link (because of possibly double-driven output
                // terminals).
                if (!terminal.IsConnectedInput)
                {
                    await CreateConstantForUnwiredTerminalAsync(tunnel, terminal);
                }
            }
        }

        private IEnumerable<Terminal> GetInnerTerminalsForTunnel(Tunnel tunnel)
        {
            // A disable structure runs only its active frame, so only that frame gets a default;
            // other multi-diagram structures get one for every frame.
            if (tunnel.ParentStructure is DisableStructure disableStructure)
            {
                // Need to find the terminal inside of each frame which the disable structure cares about.
                return GetActiveFrameTerminal(disableStructure, tunnel).ToEnumerable();
            }
            else if (tunnel.ParentStructure.IsMultiDiagramStructure())
            {
                return GetTerminalFromEachFrame(tunnel.ParentStructure, tunnel);
            }
            else
            {
                // A tunnel on a single-diagram structure gets no constant.
                return Enumerable.Empty<Terminal>();
            }
        }

        private static Terminal GetActiveFrameTerminal(DisableStructure disableStructure, Tunnel tunnel)
        {
            // An active frame is required; without one there is no frame whose terminal can be
            // filled.
            Verifier.VerifyArgumentIsNotNull(disableStructure.ActiveFrame, "ActiveFrame");
            var activeFrame = disableStructure.ActiveFrame;
            return tunnel.GetInnerTerminal(activeFrame.FrameIndex, 0);
        }

        private static IEnumerable<Terminal> GetTerminalFromEachFrame(Structure structure, Tunnel tunnel)
        {
            foreach (var diagram in structure.Diagrams)
            {
                yield return tunnel.GetInnerTerminal(diagram.Index, 0);
            }
        }

        private async Task CreateConstantForUnwiredTerminalAsync(Tunnel tunnel, Terminal innerTerminal)
        {
            var newConstant = await CreateConstantForTerminalAndResolveTypeDependenciesAsync(innerTerminal);
            DoScriptedConstantBookkeeping(tunnel, newConstant, innerTerminal);
            WiringHelpers.WireTogether(newConstant.OutputTerminal, innerTerminal, SourceModelIdSource.SourceParentNode);
        }

        private async Task<Constant> CreateConstantForTerminalAndResolveTypeDependenciesAsync(Terminal terminal)
        {
            var parentDiagram = terminal.ParentDiagram;
            var dataType = terminal.DataType;
            // The constant holds the default value of the terminal's own type, so what reaches the
            // outer wire is that type's default.
            var defaultValue = dataType.CreateDefaultValue();

            var dependencies = await DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(dataType, parentDiagram);

            var constant = Constant.Create(parentDiagram, defaultValue, dataType, dependencies);
            constant.SetSourceModelIdsForNodeAndTerminals(terminal);

            // This runs after the constant exists so the failure message can be attached to it
            // before the compile is aborted.
            CheckAndProcessAnyFatalResolveFailures(dependencies, constant);
            return constant;
        }

        private void CheckAndProcessAnyFatalResolveFailures(IReadOnlyList<DfirDependency> dependencies, Constant newConstant)
        {
            var anyFatalErrors = false;

            // If any dependencies were not resolved, add an informative message.
            foreach (var unresolvedDependency in ClassDependenciesWithUnresolvedComponentName(dependencies))
            {
                AddFailedResolveMessage(newConstant, unresolvedDependency);
                anyFatalErrors = true;
            }

            if (anyFatalErrors)
            {
                // Every unresolved class dependency gets its own message first, then the compile
                // stops once.
                TargetCompileAbortedDueToErrorException.ThrowIt(newConstant.DfirRoot.CompileSpecification);
            }
        }

        private static IEnumerable<DfirDependency> ClassDependenciesWithUnresolvedComponentName(IEnumerable<DfirDependency> allDependencies)
        {
            return allDependencies.Where(IsClassDependencyWithEmptyComponentName);
        }

        private static bool IsClassDependencyWithEmptyComponentName(DfirDependency dependency)
        {
            // A user-defined class or GObject with no owning component name counts as not
            // resolved.
            return dependency.Signature.IsUserDefinedClassOrGObject() &&
                   dependency.DependeeName.OwningComponentRuntimeName == CompilableDefinitionName.NoComponent;
        }

        private void AddFailedResolveMessage(Node nodeWithBadDependency, DfirDependency failedDependency)
        {
            var message = CommonNodeUserMessages.CreateFailedToResolveTypeDependencyMessage(
                _transformCategory,
                failedDependency.DependeeName.QualifiedName);
            nodeWithBadDependency.SetDfirMessage(message);
        }

        private void DoScriptedConstantBookkeeping(Tunnel tunnel, Constant constant, Terminal innerTerminal)
        {
            // With redirection on and an outer wire present, source ids point at that wire;
            // otherwise they point at the inner terminal.
            var targetWire = tunnel.GetOuterTerminal().GetWireIfConnected();

            if (targetWire != null && _redirectConstantSourceId)
            {
                // We need to use SourceModelIdSource.SourceParentNode because this is what Constant uses when it
                // applies an explicit override value, which it must do when there are already some source model ids.
                constant.SetSourceModelIdsForNodeAndTerminals(targetWire);
            }
            else
            {
                constant.SetSourceModelIdsForNodeAndTerminals(innerTerminal);
            }

            // Runs after the source ids are set, so the scripting action sees the final ids.
            _constantScriptingAction?.Invoke(constant);
        }

        /// <summary>
        /// Create default valued constants for each of the output tunnels in the specified list
        /// and bind the output terminals of the constants to the stacked structure inner terminals,
        /// for any unconnected inner terminal whose tunnel has UseDefaultIfUnwired set to true.
        /// </summary>
        /// <param name="tunnels">The list of tunnels to be examined.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A <see cref="Task" /> that only indicates when the method has completed.</returns>
        /// <exception cref="CompileCanceledException">If cancellation is requested</exception>
        public async Task CreateDefaultConstantsAsync(IEnumerable<Tunnel> tunnels, CompileCancellationToken cancellationToken)
        {
            // Unlike ExecuteAsync, this checks cancellation once and does no error-category
            // marking.
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            foreach (var tunnel in tunnels)
            {
                await CreateDefaultForTunnelAsync(tunnel);
            }
        }
    }
}
