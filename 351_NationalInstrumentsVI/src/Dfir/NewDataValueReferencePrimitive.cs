using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.TypeDefinitions.Compiler;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Native declaration for Obtain NewDataValueReference.
    /// </summary>
    [DataContract]
    [PluginPrimitiveDefinition(NewDataValueReferenceNodeNativeDefinitionInformation.Name, PrimitiveTypeName = PFTypes.NewDataValueReferencePrimitiveName)]
    public sealed class NewDataValueReferencePrimitive : PluginPrimitiveNode
    {
        private NewDataValueReferencePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private NewDataValueReferencePrimitive(Diagram newParentDiagram, NewDataValueReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method for creating a new node.
        /// </summary>
        /// <param name="diagram">The diagram in which to add the node.</param>
        /// <returns>Create New datatype.</returns>
        public static NewDataValueReferencePrimitive Create(Diagram diagram)
        {
            return new NewDataValueReferencePrimitive(diagram);
        }
        
        #region Properties

        /// <summary>
        /// Runtime behavior for the New Data Value Reference primitive.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.OOC; }
        }

        /// <summary>
        /// Error out terminal on New Datavalue Reference primitive.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                // Index 0 is "error out", the first entry of _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Value reference out terminal on New Datavalue Reference primitive.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Error in terminal on New Datavalue Reference primitive.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Value terminal on New Datavalue Reference primitive.
        /// </summary>
        public Terminal ValueInTerminal
        {
            // Index 3 is the value input. Its type decides the element type of the reference
            // output.
            get
            {
                return Terminals[3];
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
            return new NewDataValueReferencePrimitive((Diagram)newParentNode, this, copyInfo);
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
            // The base pass runs first. The reference type is then rebuilt from whatever type is
            // wired into the value, overriding the Double default.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.PullInputType(ValueInTerminal);
            // For example, a wired I32 array gives a data value reference of an I32 array.
            ReferenceOutTerminal.DataType = PFTypes.MakeDataValueReference(ValueInTerminal.DataType);
            // Rejects or flags values whose types may not be placed in a new reference. This check
            // runs after the output type is set.
            RestrictedReferencesSemanticAnalysisHelper.CheckForRestrictedReferenceCreationOrDeletion(ValueInTerminal);
        }

        #endregion

        #region Private Variables
        /// <summary>
        /// The Double types are defaults only, used until a wire supplies the real type during type
        /// propagation.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "data value reference",
                Direction = Direction.Output,
                Usage = TerminalUsage.ControlFlowData | TerminalUsage.Value,
                DataType = PFTypes.MakeDataValueReference(SolvaNia.Double)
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
                Name = "data value",
                Direction = Direction.Input,
                Usage = TerminalUsage.Value,
                DataType = SolvaNia.Double
            },
        };
        #endregion
    }
}
