using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// This is a base class for any map-into actors with a built method call.
    /// </summary>
    public abstract class MethodBaseNode : Node, ITypePropagationImplementation
    {
        // These terminals have the SideIndex as their names
        private readonly List<string> _terminalNames = new List<string>();
        /// <summary>
        /// Gets the extended name of the target VI to call.
        /// </summary>
        public ExtendedQualifiedName TargetName { get; private set; }

        /// <summary>
        /// Gets the type of the method.
        /// </summary>
        public ValriTor MethodType { get; private set; }

        /// <summary>
        /// Gets the BuildSpec of the target that was fetched by EPLD during link time.
        /// </summary>
        public BuildSpec TargetBuildSpec { get; private set; }

        /// <summary>
        /// Creates an instance of a MethodBaseNode.
        /// </summary>
        /// <param name="diagram">The diagram to build this node upon.</param>
        /// <param name="targetName">The absolute name of the VI.</param>
        /// <param name="methodType">The ValriTor of the method.</param>
        /// <param name="buildSpec">The BuildSpec for the target.</param>
        protected MethodBaseNode(Diagram diagram, ExtendedQualifiedName targetName, ValriTor methodType, BuildSpec buildSpec) : base(diagram)
        {
            TargetName = targetName;
            MethodType = methodType;
            TargetBuildSpec = buildSpec;

            // A method type that is not a function is recorded as Unset in the signature
            // dependency, so dynamic or unset targets are tracked only by name and build spec.
            diagram.DfirRoot.AddDependency(this, new SignatureDependency(DfirDependencyName.CreateFromExtendedQualifiedName(TargetName, TargetBuildSpec), MethodType.IsFunction() ? MethodType : ValriTor.Unset));
            diagram.DfirRoot.AddDependency(this, new RunnableExistenceDependency(DfirDependencyName.CreateFromExtendedQualifiedName(TargetName, TargetBuildSpec)));
        }

        /// <summary>
        /// This constructor is only called during Dfir copy operations and should not be called directly.
        /// In order for Dfir to support copy operations, this constructor must be present and must call the
        /// base constructor.'
        /// </summary>
        protected MethodBaseNode(Node parentNode, MethodBaseNode nodeToCopy, NodeCopyInfo copyInfo) : base(parentNode, nodeToCopy, copyInfo)
        {
            // Names are copied in order so that GetTerminalNameByIndex keeps returning the same
            // name for each index on the copy.
            _terminalNames.AddRange(nodeToCopy._terminalNames);
            TargetName = nodeToCopy.TargetName;
            MethodType = nodeToCopy.MethodType;
            TargetBuildSpec = nodeToCopy.TargetBuildSpec;

            // Dependencies are added only when the copy lands in a different DfirRoot; within the
            // same root the copy adds none.
            if (parentNode.DfirRoot != nodeToCopy.DfirRoot)
            {
                parentNode.DfirRoot.AddDependency(this, new SignatureDependency(DfirDependencyName.CreateFromExtendedQualifiedName(TargetName, TargetBuildSpec),
                    MethodType.IsFunction() ? MethodType : ValriTor.Unset));
                parentNode.DfirRoot.AddDependency(this, new RunnableExistenceDependency(DfirDependencyName.CreateFromExtendedQualifiedName(TargetName, TargetBuildSpec)));
            }
        }
        
        /// <summary>
        /// A helper method for building a method class with new terminals.
        /// </summary>
        protected void AddTerminals(IEnumerable<NationalInstruments.SourceModel.Terminal> terminals, IReadOnlyDictionary<string, ITokenCount> tokenCounts)
        {
            foreach (var newTerminal in terminals)
            {
                // Terminals without an entry get StaticTokenCount.Default; an empty dictionary
                // gives every terminal the default.
                var tc = tokenCounts.ContainsKey(newTerminal.TerminalIdentifier)
                    ? tokenCounts[newTerminal.TerminalIdentifier]
                    : StaticTokenCount.Default;
                AddTerminal(newTerminal, newTerminal.TerminalIdentifier, tc);
            }
        }

        /// <summary>
        /// Gets the data type of a terminal.
        /// Override this method in special cases where you want to return something other 
        /// than the data type of the incoming terminal.
        /// </summary>
        /// <param name="nodeTerminal">The terminal to get the type from.</param>
        /// <returns>The terminal to use to create a new Dfir node.</returns>
        protected virtual ValriTor GetTerminalDataType(NationalInstruments.SourceModel.Terminal nodeTerminal)
        {
            return nodeTerminal.DataType;
        }

        /// <summary>
        /// Adds a terminal and attaches token count information to the terminal so the code generator
        /// knows to allow terminals' source and destination terminals to be of different lengths.
        /// </summary>
        /// <param name="nodeTerminal">The SourceModel terminal to copy information from for building a Dfir terminal.</param>
        /// <param name="name">Name string of the method parameter.</param>
        /// <param name="tokenCount">The <see cref="ITokenCount"/> token count for the terminal.</param>
        /// <returns>A newly built Dfir terminal.</returns>
        protected Terminal AddTerminal(NationalInstruments.SourceModel.Terminal nodeTerminal, string name, ITokenCount tokenCount)
        {
            // The type comes through the virtual hook, so a subclass such as AlvinNode can use an
            // array's element type instead.
            var dataType = GetTerminalDataType(nodeTerminal);
            // Every source direction other than Input becomes Output.
            var direction = nodeTerminal.Direction == NationalInstruments.SourceModel.Direction.Input ? NationalInstruments.Dfir.Direction.Input : NationalInstruments.Dfir.Direction.Output;

            var terminal = CreateTerminal(direction, dataType);
            // The source model id is a content name built from this root's name and the source
            // terminal's identifier.
            terminal.SetSourceModelIds(terminal.DfirRoot.Name.CreateExtendedQualifiedName().CreateContentName(nodeTerminal.Identifier));
            terminal.SetTokenCount(tokenCount);

            // Names are appended in creation order. Entry i must stay aligned with terminal index
            // i, because GetTerminalNameByIndex reads by position.
            _terminalNames.Add(name);

            return terminal;
        }

        /// <inheritdoc />
        protected override string GetTerminalNameByIndex(int index)
        {
            // Throws ArgumentOutOfRangeException for an index beyond the recorded names.
            return _terminalNames[index];
        }

        /// <summary>
        /// This helper method sets a DfirMessage's category and descriptor. The severity is fixed as an error.
        /// </summary>
        /// <remarks>
        /// The category should always be <see cref="DspDiagramMessages.DfirGeneratorTransformCategory"/>.
        /// </remarks>
        /// <param name="descriptor">The descriptor indicating the error message and localized strings.</param>
        protected void SetDfirGeneratorMessage(MessageDescriptor descriptor)
        {
            // Severity is always Error here; only the descriptor varies.
            DfirMessageHelper.SetDfirMessage(this, new DfirMessage(MessageSeverity.Error, DspDiagramMessages.DfirGeneratorTransformCategory, descriptor));
        }

        #region IAnalysisOverrides implementation

        /// <inheritdoc/>
        public override bool CausesRuntimeSideEffects => false;

        /// <inheritdoc/>
        public override bool CausesDfirRootInvariantSideEffects => false;

        /// <inheritdoc/>
        public override bool IsYielding => false;

        /// <inheritdoc/>
        public override bool ReliesOnRuntimeState => false;

        /// <inheritdoc/>
        public override bool ReliesOnDfirRootInvariantState => false;

        /// <summary>
        /// This method indicates that this node is not clumpable. Because simulation-based targets
        /// always run on a single core, clumpability of nodes doesn't ultimately impact simulation
        /// performance. It would be more appropriate for a subdiagram representing a parameterized
        /// node that spans multiple tasks to be non-clumpable.
        /// </summary>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // True for every implementation mode.
            return true;
        }

        #endregion

        /// <summary>
        /// Removes all terminals in the passed collection.
        /// </summary>
        /// <param name="terminalsToRemove"></param>
        protected void RemoveOutdatedTerminals(ICollection<Terminal> terminalsToRemove)
        {
            foreach (var terminal in terminalsToRemove)
            {
                // The name is removed at the terminal's current index before the terminal itself
                // is removed, so both lists shrink together.
                _terminalNames.RemoveAt(terminal.Index);
                terminal.Disconnect();
                RemoveTerminalAtIndex(terminal.Index);
            }
        }

        /// <summary>
        /// This virtual method allows the user to handle terminals connected to inputs on
        /// virtual subdiagrams.  The default behavior treats them just like terminals on
        /// actors, which means that they should be legally connected when doing type prop.
        /// </summary>
        /// <param name="terminal">The terminal to handle.</param>
        protected virtual void HandleInputTerminalTypeProp(Terminal terminal)
        {
            // By default an input only has to satisfy its required-connection rule.
            terminal.TestRequiredTerminalConnected();
        }

        /// <summary>Runs this node's type propagation, <see cref="DoTypePropagationAsync(Node, ITypePropagationAccessor, CompileCancellationToken)"/> on itself.</summary>
        Task ITypePropagationImplementation.DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            return DoTypePropagationAsync(this, typePropagationAccessor, cancellationToken);
        }

        /// <inheritdoc/>
        public Task DoTypePropagationAsync(
            Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Without a function signature there are no parameters to match against, so no
            // terminal is checked, flagged or removed.
            if (!MethodType.IsFunction())
            {
                return AsyncHelpers.CompletedTask;
            }

            var signatureParameters = MethodType.GetParameters();
            var terminalsToRemove = new List<Terminal>();
            foreach (var terminal in Terminals)
            {
                // A terminal matches when some parameter's user-defined name equals its name; a
                // terminal with no match is no longer part of the signature.
                if (signatureParameters.All(t => t.GetUserDefinedName() != terminal.Name)) // terminal not found in the VI method
                {
                    DfirMessageHelper.SetDfirMessage(terminal, MethodCallSpecificUserMessages.NonexistentMethodCallTerminal);
                    // An unmatched terminal gets the Void type whether it is kept or removed.
                    terminal.DataType = PFTypes.Void;

                    // Don't remove the terminal if the user has connected a wire to it
                    if (!terminal.IsConnected)
                    {
                        // Removal is deferred until after the loop, so Terminals is not changed
                        // while it is being enumerated.
                        terminalsToRemove.Add(terminal);
                    }
                }
                else if (terminal.Direction == Direction.Input)
                {
                    // Only matched inputs get connection checks; matched outputs are left as they
                    // are.
                    HandleInputTerminalTypeProp(terminal);
                }
            }

            if (terminalsToRemove.Any())
            {
                RemoveOutdatedTerminals(terminalsToRemove);
            }
            return AsyncHelpers.CompletedTask;
        }
    }
}
