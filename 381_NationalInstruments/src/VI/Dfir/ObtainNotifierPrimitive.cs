using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary> Node to represent the Obtain Notifier Primitive. </summary>
    public sealed class ObtainNotifierPrimitive : PluginNode
    {
        private ObtainNotifierPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        { }

        private ObtainNotifierPrimitive(Diagram newParentDiagram, ObtainNotifierPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary> Factory method for the Obtain Notifier primitive node. </summary>
        /// <param name="diagram"> Diagram in which to place this node. </param>
        /// <returns> New instance of the ObtainNotifierPrimitive node. </returns>
        public static ObtainNotifierPrimitive Create(Diagram diagram)
        {
            // The constructors are private, so this is the only way to make a new node from
            // outside the class. Copies go through CopyNodeInto.
            return new ObtainNotifierPrimitive(diagram);
        }

        /// <summary>
        /// Gets the RuntimeBehaviorFlags.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get { return RuntimeBehaviorFlags.Default; }
        }

        /// <summary> Copies node into given diagram. </summary>
        /// <param name="newParentNode"> The parent (diagram) that this node will be cloned into. </param>
        /// <param name="copyInfo"> Copy context. </param>
        /// <returns> The cloned node. </returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The parent must be a Diagram; any other node type throws InvalidCastException.
            return new ObtainNotifierPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary> Returns the Name terminal. </summary>
        public Terminal NameTerminal
        {
            // Terminal indices are positions in _terminalData, in the same order. Reordering that
            // list changes which terminal each of these properties returns.
            get { return this.Terminals[0]; }
        }

        /// <summary> Returns the Element Data Type terminal. </summary>
        public Terminal ElementDataTypeTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary> Returns the Create If Not Found terminal. </summary>
        public Terminal CreateIfNotFoundTerminal
        {
            get { return this.Terminals[2]; }
        }

        /// <summary> Returns the Error In terminal. </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[3]; }
        }

        /// <summary> Returns the Notifier Out terminal. </summary>
        public Terminal NotifierOutTerminal
        {
            get { return this.Terminals[4]; }
        }

        /// <summary> Returns the Is Created New? terminal. </summary>
        public Terminal IsCreatedNewTerminal
        {
            get { return this.Terminals[5]; }
        }

        /// <summary> Returns the Error Out terminal. </summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals[6]; }
        }

        /// <summary> Return a DecomposeStrategy indicating when and how the node should be decomposed.</summary>
        /// <param name="targetInfo"> The platform being compiled to. </param>
        /// <returns>A DecomposeStrategy indicating when and how the node should be decomposed.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Every target gets the legacy primitive, and the target info is not consulted.
            return DecomposeStrategy.LegacyPrimitive;
        }

        /// <summary> See base class comments. </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Invoking this API replaces the specified node with a legacy primitive of the same type.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // The replacement happens synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary> Returns the resource id for the Obtain Notifier Primitive. </summary>
        public int ResourceId
        {
            // The same id is used as strRscId in the primitive data and passed to the legacy
            // primitive on decomposition, so changing it affects both.
            get { return StaticResourceId; }
        }

        /// <summary> Returns the resource id of Obtain Notifier Primitive. </summary>
        public static readonly int StaticResourceId = 9101;

        /// <summary> Returns type specific data. </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            // _primitiveData is built from _terminalData and StaticResourceId, and static fields
            // initialize in declaration order. Both must stay declared above it, or it is built
            // from a null list and a zero id.
            get { return _primitiveData; }
        }

        /// <summary> Returns type specific data. </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary> Returns type specific data for a terminal. </summary>
        /// <param name="index"> Index of the terminal. </param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            // Valid indices are 0 through 6, one per terminal.
            return _terminalData[index];
        }

        /// <summary> Returns type specific data for the terminal at the given index. </summary>
        /// <param name="index"> Index of the terminal. </param>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary> Static readonly list of terminal data. </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>()
        {
            new TypeSpecificTerminalData("name", 0, 0, true, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("element data type", 1, 0, true, false, true, false, false, false, false, PFTypes.Variant),
            new TypeSpecificTerminalData("create if not found", 2, 0, true, true, false, false, false, true, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error in", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("notifier out", 8, 0, false, true, false, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("created new?", 10, 2, false, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error out", 11, 3, false, true, false, false, false, false, false, PFTypes.Error)
        };

        /// <summary> Gets the primitive data. </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            primitiveProc: PrimitiveProc.NotifierPrim,
            primId: 70,
            name: "Obtain Notifier",
            strRscId: StaticResourceId,
            cTerms: 7,
            cTermsVisible: 4,
            cVRefnumInTerm: 3,
            cVRefnumOutTerm: 4815,
            cErrClustInTerm: 15,
            cErrClustOutTerm: 2,
            fPolymorphic: false,
            terminalData: _terminalData);

        #region PropagateType

        /// <summary> This method takes the operator node and propagates type information to the terminals. </summary>
        /// <param name="node">The node to propagate. This method assumes that the parameters are correct,
        /// so the caller should check them first using node.VerifyIsPluginPrimitive().</param>
        /// <param name="typePropagationAccessor">The allowed access to type propagation graph.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>A task that completes when this method finishes executing.</returns>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
         {
            // Base propagation runs first, and the assignments below overwrite whatever it set on
            // the element and notifier terminals.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            if (this.ElementDataTypeTerminal.IsConnected)
            {
                // The element type has to be pulled from the wire before the next line reads it.
                this.ElementDataTypeTerminal.PullInputType();
                // When an element type is wired, the notifier carries that type, with any sized
                // array turned into a variable-size array. A fixed-size array element therefore
                // yields a notifier of a variable-size array of the same element.
                this.NotifierOutTerminal.DataType = PFTypes.MakeNotifier(this.ElementDataTypeTerminal.DataType.ReplaceSizedArrayWithVariableArray());
            }
            else
            {
                // With nothing wired, the element input is set to Variant and the notifier falls
                // back to carrying strings, so the output always gets a notifier type.
                this.ElementDataTypeTerminal.DataType = PFTypes.Variant;
                this.NotifierOutTerminal.DataType = PFTypes.MakeNotifier(PFTypes.String.ReplaceSizedArrayWithVariableArray());
            }
        }
        #endregion
    }
}
