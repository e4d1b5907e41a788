using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using static NationalInstruments.SourceModel.Constants;
using System.Diagnostics;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Decomposes PropertyNodes on Class Fields (not properties) into Field Accessor nodes
    /// </summary>
    public class ClassFieldAccessorPropertyNodeDecomposition : IPropertyNodeDecomposition
    {
        /// <summary>
        /// Gets the strategy used when decomposing, this always uses One At The Time
        /// </summary>
        /// <seealso cref="PropertyNodeDecompositionStrategy"/>
        public PropertyNodeDecompositionStrategy Strategy
        {
            get { return PropertyNodeDecompositionStrategy.OneAtTheTime; }
        }

        /// <summary>
        /// Returns a boolean value indicating that this class can decomposed the property node instance for the given data type.
        /// </summary>
        /// <param name="instanceDataType">The data type to be decomposed.</param>
        /// <returns><c>true</c> if this class can decompose the property node instance for the given data type; otherwise, <c>false</c>.</returns>
        public bool CanDecomposeInstanceDataType(ValriTor instanceDataType)
        {
            return instanceDataType.IsUserDefinedClassOrGObject();
        }

        /// <summary>
        /// Returns the contiguous length of the property item path that can be decomposed by this class starting at the top of the path.
        /// </summary>
        /// <param name="instanceDataType">The type of instance data for which to find the decomposable property item path.</param>
        /// <param name="path">The property item path for which determine decomposability.</param>
        /// <returns>A value greater than or equal to 0.
        /// If the value is zero, then no part of the path can be decomposed by this instance.
        /// If the value is non-zero, then some part of the beginning of the path can be decomposed.</returns>
        public int GetLengthOfPropertyItemPathThatCanBeDecomposed(ValriTor instanceDataType, PropertyPath path)
        {
            int decomposableLength = 0;
            // First() throws on an empty path, so callers must pass a path with at least one item.
            var frontProperty = path.First();
            // Only a leading field can be decomposed. For example, a path of field, cluster
            // element, cluster element, then a property gives 3, and a path that starts with a
            // property gives 0.
            if (frontProperty.Member.IsField())
            {
                decomposableLength = 1;
                foreach (var cluster in path.Skip(1))
                {
                    // The count stops at the first item that is not declared on a cluster. Items
                    // after that are left for other decompositions, even if they are clusters
                    // again.
                    if (!cluster.DeclaringType.IsCluster())
                        break;
                    decomposableLength += 1;
                }
            }
            return decomposableLength;
        }

        /// <summary>
        /// Calculates the strategy for decomposing a specified node type
        /// </summary>
        /// <param name="propertyNode">the PropertyNode to decompose</param>
        /// <returns>The semantic analysis stage in which the transformation should be run.</returns>
        public DecomposeStrategy DecomposeWhen(PropertyNode propertyNode, ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Decomposes a given PropertyNode into FieldAccesor nodes by calling DecomposeAsFieldAccessor or DecomposeAsFieldAccessorInConditionalErrorCaseStructure
        /// </summary>
        /// <param name="propertyNode">the PropertyNode that is being decomposed</param>
        /// <param name="diagram">the Diagram with the PropertyNode to decompose</param>
        public virtual async Task<DecompositionTransformResult> DecomposeAsync(PropertyNode propertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo)
        {
            // ShouldDecompose returns true only for nodes with error terminals, so by default
            // nodes without them are never touched here.
            if (!ShouldDecompose(propertyNode))
                return DecompositionTransformResult.DidNotDecompose;

            // A case structure is needed only when an error input is actually wired. Otherwise a
            // plain field accessor is placed in the same diagram.
            if (!propertyNode.HasErrorTerminals || !propertyNode.ErrorInTerminal.IsConnected)
            {
                DecomposeAsFieldAccessor(propertyNode, diagram, terminalAssociator);
            }
            else
            {
                DecomposeAsFieldAccessorInConditionalErrorCaseStructure(propertyNode, diagram, terminalAssociator);
            }

            return DecompositionTransformResult.DecomposedIntoSameDiagram;
        }

        /// <summary>
        /// Determines if the PropertyNode should be decomposed. Only decompose PropertyNodes with error
        /// terminals for the time being
        /// </summary>
        protected virtual bool ShouldDecompose(PropertyNode propertyNode)
        {
            return propertyNode.HasErrorTerminals;
        }
        #region Decompose as Property Node The Same as Previous but in a Conditional Error Case Node

        private void DecomposeAsFieldAccessorInConditionalErrorCaseStructure(PropertyNode originalPropertyNode, Diagram diagram, DecompositionTerminalAssociator terminalAssociator)
        {
            // Create the tunnel mappings we want to use.
            MappedTerminalTracker innerMapping, outerMapping;
            // Builds a case structure whose no-error case holds the field access. innerMapping
            // gets the no-error-case terminals the new node is wired to, and outerMapping gets the
            // outer tunnel terminals and case error terminals that take over the original node's
            // connections.
            var noErrorDiagram = CreateConditionalErrorCaseStructureAndTrackTerminals(originalPropertyNode, diagram, out innerMapping, out outerMapping);

            // Wire up the new property node to the inner tunnel terminals of the no error diagram
            var decomposedPropertyNode = ScriptFieldAccessCode(originalPropertyNode, noErrorDiagram, false);
            // The inner mapping has null error terminals, so WireTogether skips them. The new
            // node's error terminals stay unwired inside the case, and errors flow only through
            // the case structure's own error path.
            decomposedPropertyNode.WireTogether(innerMapping);

            // Associate the original terminals with the outer terminals of the case structure
            outerMapping.Associate(terminalAssociator, originalPropertyNode);
        }

        private static Diagram CreateConditionalErrorCaseStructureAndTrackTerminals(PropertyNode originalPropertyNode, Diagram diagram,
            out MappedTerminalTracker innerCaseStructureMapping, out MappedTerminalTracker outerCaseStructureMapping)
        {
            var instanceType = originalPropertyNode.InstanceDataType;
            // Only the first property item is used. The decomposition strategy is One At The Time,
            // so each node handled here is expected to carry a single item.
            var terminalToProduce = originalPropertyNode.PropertyItems.First().Terminal;

            // Script the case structure with its basic tunnel wiring
            var caseStructureInformation = ErrorHandlingScriptor.ScriptErrorCaseStructureWithNoErrorDiagramPassingThroughWiredInputError(diagram);
            // On the error case the incoming error is passed straight to the error output, so an
            // error wired in comes out unchanged and the field access never runs.
            WiringHelpers.WireTogether(caseStructureInformation.InputTunnelInnerTerminalOnErrorDiagram, caseStructureInformation.OutputTunnelInnerTerminalOnErrorDiagram);

            // Script the tunnel mappings we want to use.
            Tunnel instanceInTunnel, instanceOutTunnel;
            // The instance tunnels carry the object through both cases, so the instance output is
            // valid whether or not the access ran.
            CreateInstanceInTunnels(caseStructureInformation.CaseStructure, instanceType, out instanceInTunnel, out instanceOutTunnel);

            // Script the tunnel mappings we want to use.
            var dataTunnel = CreateDataTunnel(caseStructureInformation.CaseStructure, terminalToProduce);

            // Inner tunnel terminals on the no error diagram, to be wired to the new property node
            const int termInCaseStructureIndexOfNoError = 0;
            // Error terminals are null here because inside the no-error case the error is handled
            // by the structure itself, not by the decomposed node.
            innerCaseStructureMapping = MappedTerminalTracker.Create(
                instanceInTunnel.GetInnerTerminal(termInCaseStructureIndexOfNoError),
                instanceOutTunnel.GetInnerTerminal(termInCaseStructureIndexOfNoError),
                dataTunnel.GetInnerTerminal(termInCaseStructureIndexOfNoError),
                null, null);

            // Outer tunnel terminals, that should be bound to the outer wires of the branches
            outerCaseStructureMapping = MappedTerminalTracker.Create(
                instanceInTunnel.GetOuterTerminal(),
                instanceOutTunnel.GetOuterTerminal(),
                dataTunnel.GetOuterTerminal(),
                caseStructureInformation.ErrorInTerminal,
                caseStructureInformation.ErrorOutTerminal);

            return caseStructureInformation.NoErrorDiagram;
        }

        private static void CreateInstanceInTunnels(CaseStructure caseStructure, ValriTor classType, out Tunnel instanceIn, out Tunnel instanceOut)
        {
            // Input and output tunnels use the class type for both outer and inner type, so the
            // instance keeps its type across the structure.
            instanceIn = caseStructure.CreateTunnel(Direction.Input, TunnelMode.LastValue, classType, classType);
            instanceOut = caseStructure.CreateTunnel(Direction.Output, TunnelMode.LastValue, classType, classType);

            // Case index 1 is the error case and index 0 is the no-error case. These must match
            // the case order that ErrorHandlingScriptor produces.
            const int errorCaseIndex = 1;

            // Pass the instance through on the error branch
            WiringHelpers.WireTogether(instanceIn.GetInnerTerminal(errorCaseIndex), instanceOut.GetInnerTerminal(errorCaseIndex));
        }

        private static Tunnel CreateDataTunnel(CaseStructure caseStructure, Terminal sourceDataTerminal)
        {
            // The data tunnel takes the direction of the original terminal. A write becomes an
            // input tunnel and a read becomes an output tunnel.
            var propertyNodeRetrievingTunnel = caseStructure.CreateTunnel(sourceDataTerminal.Direction, 
                TunnelMode.LastValue, sourceDataTerminal.DataType, sourceDataTerminal.DataType);

            // Data outgoing tunnels always need defaults available for the error tunnel
            if (propertyNodeRetrievingTunnel.Direction == Direction.Output)
                propertyNodeRetrievingTunnel.UseDefaultIfUnwired = true;

            return propertyNodeRetrievingTunnel;
        }


        #endregion

        #region Script Expressions to Get Fields

        private MappedTerminalTracker ScriptFieldAccessCode(PropertyNode originalPropertyNode, Diagram newDiagram, bool createDummyErrorOut)
        {
            var propertyNode = CreateFieldAccessorFromPropertyNode(originalPropertyNode, newDiagram);
            return MappedTerminalTracker.Create(propertyNode, createDummyErrorOut);
        }

        protected virtual IPropertyNode CreateFieldAccessorFromPropertyNode(PropertyNode originalPropertyNode, Diagram newDiagram)
        {
            var originalPropertyItem = originalPropertyNode.PropertyItems.First();
            // The new node reuses the original instance. Passing false creates it without the
            // error terminals the original has.
            var propertyNode = PropertyNode.Create(newDiagram, originalPropertyNode.Instance,false);
            propertyNode.AddPropertyItem(originalPropertyItem.Action,
                originalPropertyItem.Terminal.DataType, originalPropertyItem.Property.Path);

            return propertyNode;

        }
        #endregion

        #region Decomposition
        private void DecomposeAsFieldAccessor(PropertyNode originalPropertyNode, Diagram newDiagram, DecompositionTerminalAssociator terminalAssociator)
        {
            // The new node has no error terminals, so when the original has them a default error
            // constant stands in for its error out. This keeps the original error out connection
            // valid, always carrying no error.
            ScriptFieldAccessCode(originalPropertyNode, newDiagram, originalPropertyNode.HasErrorTerminals).Associate(terminalAssociator, originalPropertyNode);
        }
        #endregion

        private sealed class MappedTerminalTracker
        {
            private MappedTerminalTracker(Terminal instanceIn, Terminal instanceOut, Terminal data, Terminal errorIn, Terminal errorOut)
            {
                InstanceIn = instanceIn;
                InstanceOut = instanceOut;
                Data = data;
                ErrorIn = errorIn;
                ErrorOut = errorOut;
            }

            /// <summary>
            /// Tracks a given PropertyNode, creating a dummy error out if that is desired and storing
            /// it together with the terminals being tracked 
            /// </summary>
            /// <param name="propertyNode">the PropertyNode being tracked</param>
            /// <param name="createDummyErrorOut">boolean to determine if a dummy ErrorOut is created</param>
            public static MappedTerminalTracker Create(IPropertyNode propertyNode, bool createDummyErrorOut)
            {
                var errorOut = CreateDummyErrorOutIfRequested(propertyNode, createDummyErrorOut);
                return new MappedTerminalTracker(
                    propertyNode.InstanceInTerminal,
                    propertyNode.InstanceOutTerminal,
                    propertyNode.PropertyItems.First().Terminal,
                    propertyNode.ErrorInTerminal,
                    errorOut);

            }

            private static Terminal CreateDummyErrorOutIfRequested(IPropertyNode propertyNode, bool createDummyErrorOut)
            {
                // A dummy error out is taken from the diagram of the node's instance output, so it
                // is created next to the new node.
                return createDummyErrorOut ? CreateDummyErrorOut(propertyNode.InstanceOutTerminal.ParentDiagram) : propertyNode.ErrorOutTerminal;
            }

            private static Terminal CreateDummyErrorOut(Diagram newDiagram)
            {
                // The constant holds the default error value, which is used as the no-error
                // output.
                return Constant.Create(newDiagram, SolvaNia.Error.CreateDefaultValue(), SolvaNia.Error).OutputTerminal;
            }

            /// <summary>
            /// Creates a new MappedTerminalTracker with the given terminals
            /// </summary>
            public static MappedTerminalTracker Create(Terminal instanceIn, Terminal instanceOut, Terminal data, Terminal errorIn, Terminal errorOut)
            {
                return new MappedTerminalTracker(instanceIn, instanceOut, data, errorIn, errorOut);
            }

            /// <summary>
            /// Wires the terminals bound to this mapping tracker together with the terminals of the given mapping tracker.
            /// </summary>
            /// <param name="wireTo">The MappedTerminalTracker being wired to.</param>
            public void WireTogether(MappedTerminalTracker wireTo)
            {
                // Input and output instance have to be valid.
                WiringHelpers.WireTogether(InstanceIn, wireTo.InstanceIn);
                WiringHelpers.WireTogether(InstanceOut, wireTo.InstanceOut);

                // Data requires a value
                WiringHelpers.WireTogether(Data, wireTo.Data);

                // Error terminals are optional
                var error = ErrorIn;
                // The error terminals are null in the inner mapping, so they are skipped there.
                // Instance and data terminals are always wired.
                if (error != null)
                {
                    WiringHelpers.WireTogether(error, wireTo.ErrorIn);
                }

                var errorOut = ErrorOut;
                if (errorOut != null)
                {
                    WiringHelpers.WireTogether(errorOut, wireTo.ErrorOut);
                }
            }

            /// <summary>
            /// Associates the terminals tracked in this mapping tracker with the terminals of the given property node
            /// </summary>
            public void Associate(DecompositionTerminalAssociator terminalAssociator, IPropertyNode source)
            {
                AssociateTerminals(terminalAssociator, source.InstanceInTerminal, InstanceIn);
                AssociateTerminals(terminalAssociator, source.InstanceOutTerminal, InstanceOut);
                AssociateTerminals(terminalAssociator, source.PropertyItems.First().Terminal, Data);
                // Error terminals are mapped only when the original node has them. A null
                // replacement is skipped rather than associated.
                if (source.HasErrorTerminals)
                {
                    TryAssociateTerminals(terminalAssociator, source.ErrorInTerminal, ErrorIn);
                    TryAssociateTerminals(terminalAssociator, source.ErrorOutTerminal, ErrorOut);
                }
            }

            private static void AssociateTerminals(DecompositionTerminalAssociator terminalAssociator, Terminal original, Terminal replacement)
            {
                // Instance and data terminals of the original must exist. A null original here
                // fails verification instead of being skipped silently.
                Verifier.VerifyArgumentIsNotNull(original, "original");
                TryAssociateTerminals(terminalAssociator, original, replacement);
            }

            private static void TryAssociateTerminals(DecompositionTerminalAssociator terminalAssociator, Terminal original, Terminal replacement)
            {
                if (replacement != null)
                    terminalAssociator.AssociateTerminalByIndex(original.Index, replacement);
            }

            // All terminals that this mapping tracker tracks
            private Terminal InstanceIn { get; }
            private Terminal InstanceOut { get; }
            private Terminal Data { get; }
            private Terminal ErrorIn { get; }
            private Terminal ErrorOut { get; }
        }
    }
}
