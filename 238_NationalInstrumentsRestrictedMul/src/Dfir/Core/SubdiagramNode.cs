using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Services;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// This is a node class that implies that we're bringing in a VI or a subdiagram.
    /// However, that VI may be dynamic, which means that we'll just set up our structure
    /// here as if we were just a generalized map-into-actor,
    /// and then hope that at some point we'll get the signature and we'll be happy.
    /// Until that point, though, we'll just treat ourselves as what we are:
    /// a map-into-actor.
    /// </summary>
    public class SubdiagramNode : MethodBaseNode, ITypePropagationImplementation, IParameterizedNodeDecomposer
    {
        /// <summary>
        /// Maps each terminal identifier (side index) to the terminal's description; it is filled
        /// by the creating constructor and carried over by the copy constructor.
        /// </summary>
        readonly Dictionary<string, string> _sideIndexToNameMapping;
         /// <summary>
        /// Creates a subdiagram node.
        /// </summary>
        /// <param name="diagram">The diagram to build this node upon.</param>
        /// <param name="methodType">The ValriTor of the method.</param>
        public static SubdiagramNode Create(Diagram diagram, ValriTor methodType,
            ExtendedQualifiedName targetName, BuildSpec buildSpec, IEnumerable<Terminal> terminals)
        {
            return new SubdiagramNode(diagram, targetName, methodType, buildSpec, terminals);
        }

        private SubdiagramNode(Diagram diagram, ExtendedQualifiedName targetName, ValriTor methodType, 
            BuildSpec buildSpec, IEnumerable<Terminal> terminals) : base(diagram, targetName, methodType, buildSpec)
        {
            _sideIndexToNameMapping = new Dictionary<string, string>();
            foreach (var terminal in terminals)
            {
                // Unknown tokens in target calls are more likely to be right than wrong.
                var tokenCount = MethodType.IsUnset() ? StaticTokenCount.Default :
                        DspSignatureCacheMethodType.GetPortTokenCount(MethodType, terminal.Description) ??
                        StaticTokenCount.Default;
                // The identifier becomes the recorded terminal name, and
                // HandleInputTerminalTypeProp later looks up this mapping by terminal.Name.
                var addedTerminal = AddTerminal(terminal, terminal.TerminalIdentifier, tokenCount);

                // Add throws if two terminals share an identifier.
                _sideIndexToNameMapping.Add(terminal.TerminalIdentifier, terminal.Description);
                // The parameter-terminal flag is set only when a signature is known; otherwise the
                // terminal keeps its default attributes.
                if (!MethodType.IsUnset())
                {
                    addedTerminal.SetIsParameterTerminal(
                        DspSignatureCacheMethodType.IsParameterPort(MethodType, terminal.Description));
                }
            }
        }

        /// <summary>
        /// This constructor is only called during Dfir copy operations and should not be called directly.
        /// </summary>
        protected SubdiagramNode(Node parentNode, SubdiagramNode nodeToCopy, NodeCopyInfo copyInfo) 
            : base(parentNode, nodeToCopy, copyInfo)
        {
            _sideIndexToNameMapping = new Dictionary<string,string>(nodeToCopy._sideIndexToNameMapping);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SubdiagramNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// This method gets the parameter name based on the side name, its naming convention and index on the connector pane.
        /// </summary>
        /// <param name="parameter">The ValriTor holding a desired side name ("SideIndex" property).</param>
        /// <returns>A string indicating the side name.</returns>
        public string GetUserDefinedNameForParameter(ValriTor parameter)
        {
            var sideIndexName = parameter.GetName();

            return GetUserDefinedNameForSideIndexName(sideIndexName);
        }
        
        /// <summary>
        /// This method gets the side name based on the "SideIndex" naming convention on the connector pane.
        /// </summary>
        /// <param name="sideIndexName">The desired side name ("SideIndex" property).</param>
        /// <returns>A string indicating the side name.</returns>
        public string GetUserDefinedNameForSideIndexName(string sideIndexName)
        {
            // An unknown side index asserts and then returns an empty string instead of throwing.
            if (_sideIndexToNameMapping.TryGetValue(sideIndexName, out var name))
            {
                return name;
            }

            Log.Assert(1627761272, false, $"{sideIndexName} is not a valid SideIndex location on {TargetName.Name}'s connector pane");
            return string.Empty;
        }

        /// <inheritdoc />
        protected override void HandleInputTerminalTypeProp(NationalInstruments.Dfir.Terminal terminal)
        {
            var attributes = terminal.GetTerminalAttributes();

            if (attributes.IsParameterTerminal)
            {
                // An invalid connection is reported as wire-breaking, and the domain check then
                // runs only for valid, connected parameter terminals.
                if (terminal.IsInvalidParameterTerminalConnection())
                {
                    DfirMessageHelper.SetDfirMessage(terminal, new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, DspDiagramErrorMessage.InvalidParameterTerminalConnection));
                }
                else if (terminal.IsConnected)
                {
                    var domainValues = terminal.GetUpstreamDomainValues();
                    // Null means no upstream domain values are known, so no domain check is made.
                    if (domainValues != null)
                    {
                        var validValues = DspSignatureCacheMethodType
                            .GetParameterPortDomainValues(MethodType, _sideIndexToNameMapping[terminal.Name]).ToList();
                        foreach (var value in domainValues)
                        {

                            // Each upstream value is cast to int and must be in the port's domain.
                            // The loop stops at the first miss, so a terminal gets at most one
                            // domain error. Example: domain {1, 2, 4} with upstream {2, 3} fails
                            // at 3.
                            if (!validValues.Contains((int)value))
                            {
                                DfirMessageHelper.SetDfirMessage(terminal, new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.WireBreaking, DspDiagramErrorMessage.ParameterValueNotInDomain));
                                break;
                            }
                        }
                    }
                }
            }
            
            // The required-connection test runs for every input, whether or not it is a parameter
            // terminal.
            terminal.TestRequiredTerminalConnected();
        }

        /// <summary>Runs this node's type propagation, <see cref="DoTypePropagationAsync(Node, ITypePropagationAccessor, CompileCancellationToken)"/> on itself.</summary>
        Task ITypePropagationImplementation.DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            return DoTypePropagationAsync(this, typePropagationAccessor, cancellationToken);
        }

        /// <inheritdoc/>
        public async new Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // This method hides the base one with "new", and the class re-declares
            // ITypePropagationImplementation, so calls through that interface reach this version.
            // Unlike the base, which returns quietly, a missing function signature is reported
            // here as an error.
            if (!MethodType.IsFunction())
            {
                DfirMessageHelper.SetDfirMessage(this, new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, DspDiagramErrorMessage.SubdiagramNotFound));
                return;
            }
            
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        /// <inheritdoc/>
        public void DecomposeParameterTerminal(bool removeConstants)
        {
            ParameterTerminalTransform.SetupParameterTerminalAndNodeAttributes(this);
        }
    }
}
