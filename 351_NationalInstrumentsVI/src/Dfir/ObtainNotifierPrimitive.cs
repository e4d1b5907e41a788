/*
 * Defines a plugin primitive node, Obtain Notifier, with seven terminals whose names, directions
 * and default types come from the static _terminalData table. Each terminal property reads
 * Terminals by a fixed index, so the table order and the indices must stay in step. During type
 * propagation, the notifier output is retyped from the element data type input, but only when that
 * input is wired. Nodes are made through Create or copied through CopyNodeInto, and both paths go
 * through the private constructors.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Native declaration for ObtainNotifierPrimitive.
    /// </summary>
    [DataContract]
    [PluginPrimitiveDefinition(ObtainNotifierNodeNativeDefinitionInformation.Name, PrimitiveTypeName = PFTypes.ObtainNotifierPrimitiveName)]
    public sealed class ObtainNotifierPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Passing the shared static table means every new node gets the same seven terminals in
        /// table order.
        /// </summary>
        private ObtainNotifierPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto, leaving the base class to copy the terminals and their state.
        /// </summary>
        private ObtainNotifierPrimitive(Diagram newParentDiagram, ObtainNotifierPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating a new node.
        /// </summary>
        /// <param name="diagram">The diagram in which to add the node.</param>
        /// <returns>Create New datatype.</returns>
        public static ObtainNotifierPrimitive Create(Diagram diagram)
        {
            return new ObtainNotifierPrimitive(diagram);
        }
        
        #region Properties
        /// <summary>
        /// Runtime behavior for the New ObtainNotifierPrimitive primitive.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // Both flags are combined with bitwise OR, unlike the New Data Value Reference
            // primitive, which reports only OOC.
            get { return RuntimeBehaviorFlags.RequiresERPAccess | RuntimeBehaviorFlags.OOC; }
        }

        /// <summary>
        /// Name Terminal of the ObtainNotifierPrimitive.
        /// </summary>
        public Terminal NameTerminal 
        { 
            get
            {
                // Index 0 matches the first table entry, "name", a String input.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Element Data Type Terminal of the ObtainNotifierPrimitive.
        /// </summary>
        public Terminal TypeTerminal
        {
            get
            {
                // Index 1 matches "element data type". Its table default is Variant, and
                // DoTypePropagationAsync reads its pulled type.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Create If Not Found Terminal of the ObtainNotifierPrimitive.
        /// </summary>
        public Terminal CreateIfNotFoundTerminal
        {
            get
            {
                // Index 2 matches "create if not found", a Boolean input.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Error In Terminal of the ObtainNotifierPrimitive.
        /// </summary> 
        public Terminal ErrorInTerminal
        { 
            get
            {
                // Index 3 matches "error in", the last input in table order.
                return Terminals[3];
            }
        }

        /// <summary>
        /// Notifier Out Terminal of the ObtainNotifierPrimitive.
        /// </summary> 
        public Terminal ReferenceOutTerminal
        {
            get
            {
                // Index 4 matches "notifier out", the first output. Its type is the one
                // DoTypePropagationAsync replaces.
                return Terminals[4];
            }
        }

        /// <summary>
        /// CreatedNew Terminal of the ObtainNotifierPrimitive.
        /// </summary> 
        public Terminal CreatedNewTerminal
        {
            get
            {
                // Index 5 matches "created new?", a Boolean output.
                return Terminals[5];
            }
        }

        /// <summary>
        /// Error Out Terminal of the ObtainNotifierPrimitive.
        /// </summary> 
        public Terminal ErrorOutTerminal
        { 
            get
            {
                // Index 6 matches "error out", the last table entry.
                return Terminals[6];
            }
        }
        #endregion

        /// <summary>
        /// Method to return a new copied version of a datatype node
        /// </summary>
        /// <param name="newParentNode">new parent diagram</param>
        /// <param name="copyInfo">copy related Info</param>
        /// <returns>newly copied node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The explicit cast throws InvalidCastException if the new parent is not a Diagram.
            return new ObtainNotifierPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region PluginPrimitiveNode overrides

        /// <summary>
        /// Propogates shape of wires
        /// </summary>
        /// <param name="typePropagationAccessor">typePropagationAccessor</param>
        /// <param name="cancellationToken">cancellationToken</param>
        /// <returns>Task</returns>
        public async override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs first, so the steps below work on terminal types it has
            // already set.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // With the type input unwired, the output keeps its table default, a notifier of
            // String, whatever the element type would have been.
            if (TypeTerminal.IsConnected)
            {
                SemanticAnalysisTools.PullInputType(TypeTerminal);
                // A sized array element type becomes a variable-size array before the notifier
                // type is made, so the notifier's element type carries no fixed array size.
                ValriTor typeInformation = TypeTerminal.DataType.ReplaceSizedArrayWithVariableArray();
                ReferenceOutTerminal.DataType = PFTypes.MakeNotifier(typeInformation);
            }
        }
        #endregion

        #region private variables
        /// <summary>
        /// The order here defines the indices the properties use: inputs at 0 to 3, then outputs at
        /// 4 to 6. Inserting or moving an entry shifts every property after it.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // The name input is marked ControlFlowData, as are all terminals except "element
                // data type", which is Value only.
                Name = "name",
                Direction = Direction.Input,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "element data type",
                Direction = Direction.Input,
                Usage = TerminalUsage.Value,
                DataType = SolvaNia.Variant
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "create if not found",
                Direction = Direction.Input,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "notifier out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = PFTypes.MakeNotifier(SolvaNia.String)
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "created new?",
                Direction = Direction.Output,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = SolvaNia.Error
            }
        };
        #endregion
    }
}
