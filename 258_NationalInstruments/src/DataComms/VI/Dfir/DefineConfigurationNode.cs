using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// DefineConfigurationNode
    /// </summary>
    public class DefineConfigurationNode : DataCommsCoreBaseNode
    {
        /// <summary>
        /// The terminal for reference out.
        /// </summary>
        public Terminal RefOut
        {
            // RefOut is the only terminal this class adds, and it sits at Terminals[2].
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Constructs a DefineConfigurationNode.
        /// </summary>
        /// <param name="parent">
        /// The <see cref="Node" /> to act as a parent of this newly created node.
        /// </param>
        public DefineConfigurationNode(Node parent)
            : base(parent)
        {
            CreateTerminal(ReferenceOutTerminalName, Direction.Output,
                DataCommsRefnumTypes.MakeConfiguration(DefaultDataType));
        }

        /// <summary>
        /// Constructs a copy of a DefineConfigurationNode.
        /// </summary>
        /// <param name="parentNode">The parent node that this new node will be inserted into.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="nodeCopyInfo">An object that contains information needed to copy
        /// nodes within a <see cref="IDataflowGraphComponent" /> inside Dataflow.</param>
        public DefineConfigurationNode(Node parentNode, DefineConfigurationNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #region Base Overrides

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DefineConfigurationNode(newParentNode, this, copyInfo);
        }

        #endregion

        /// <summary>
        /// The static factory method for creating a new DefineConfigurationNode.
        /// </summary>
        /// <param name="diagram">The parent <see cref="Diagram" /> for this node.</param>
        /// <returns>A new DefineConfigurationNode.</returns>
        public static DefineConfigurationNode Create(Diagram diagram)
        {
            return new DefineConfigurationNode(diagram);
        }

        #region Plugin Node Overrides
        
        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Type propagation is a no-op here, unlike the other nodes that throw. RefOut keeps
            // whatever type it was given.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The same type is used for the define primitive and for both register refnum
            // terminals, so all three agree.
            ValriTor dataType = this.RefOut.DataType;
            var define = DefineConfigurationPrimitiveWrapper.Create(diagram, dataType);
            var register = RegisterSessionPrimitive.Create(diagram);
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(GetTerminalByName(ErrorInTerminalName), define.ErrorInTerm, diagram);

            define.ErrorOutTerm.WireTogether(register.ErrorInTerminal);
            // The register primitive's refnum terminals are typed explicitly from RefOut, and not
            // from the wire feeding them.
            register.ReferenceInTerminal.DataType = dataType;
            register.ReferenceOutTerminal.DataType = dataType;
            define.RefOutTerm.WireTogether(register.ReferenceInTerminal);
            // The error, refnum and session wires all run from define to register, so registration
            // happens after the configuration is defined.
            define.SessionOutTerm.WireTogether(register.SessionInTerminal);

            // Set the resource name to an empty string
            // DataComms primitives only expose names for debugging purposes,
            // and configuration/tag refnums are not supported for debugging.
            var constant = Constant.Create(diagram, string.Empty);
            constant.OutputTerminal.WireTogether(register.ResourceNameTerminal);
            
            // The node's reference out is bound to the duplicate refnum, while the refnum input
            // stays fed only by the define primitive.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, register.ReferenceOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, register.ErrorOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }
        #endregion Plugin Node Overrides
    }
}
