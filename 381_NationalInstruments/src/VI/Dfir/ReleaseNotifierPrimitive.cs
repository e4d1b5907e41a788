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
    /// <summary> Node to represent the Release Notifier primitive. </summary>
    public sealed class ReleaseNotifierPrimitive : PluginNode
    {
        private ReleaseNotifierPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        { }

        private ReleaseNotifierPrimitive(Diagram newParentDiagram, ReleaseNotifierPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary> Factory method for the Release Notifier primitive node. </summary>
        /// <param name="diagram"> Diagram in which to place this node. </param>
        /// <returns> New instance of the ReleaseNotifierPrimitive node. </returns>
        public static ReleaseNotifierPrimitive Create(Diagram diagram)
        {
            // The constructors are private, so this is the only way to make a new node from
            // outside the class. Copies go through CopyNodeInto.
            return new ReleaseNotifierPrimitive(diagram);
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
            // This throws InvalidCastException when the parent is not a Diagram.
            return new ReleaseNotifierPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary> Returns the Notifier terminal. </summary>
        public Terminal NotifierTerminal
        {
            // Terminal indices are positions in _terminalData, in the same order. Reordering that
            // list changes which terminal each of these properties returns.
            get { return this.Terminals[0]; }
        }

        /// <summary> Returns the Force Destroy terminal. </summary>
        public Terminal ForceDestroyTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary> Returns the Error In terminal. </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[2]; }
        }

        /// <summary> Returns the Notifier Name terminal. </summary>
        public Terminal NotifierNameTerminal
        {
            get { return this.Terminals[3]; }
        }

        /// <summary> Returns the Last Notification terminal. </summary>
        public Terminal LastNotificationTerminal
        {
            get { return this.Terminals[4]; }
        }

        /// <summary> Returns the Error Out terminal. </summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals[5]; }
        }

        /// <summary> Return a DecomposeStrategy indicating when and how the node should be decomposed.</summary>
        /// <param name="targetInfo"> The platform being compiled to. </param>
        /// <returns>A DecomposeStrategy indicating when and how the node should be decomposed.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is decomposed to the legacy primitive on every target.
            return DecomposeStrategy.LegacyPrimitive;
        }

        /// <summary> See base class comments. </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Invoking this API replaces the specified node with a legacy primitive of the same type.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // The replacement is synchronous, so the returned task is already complete.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary> Returns the resource id for the Release Notifier Primitive. </summary>
        public int ResourceId
        {
            // This id is passed to the legacy primitive on decomposition and is also used as
            // strRscId in the primitive data.
            get { return StaticResourceId; }
        }

        /// <summary> Returns the resource id of Release Notifier Primitive. </summary>
        public static readonly int StaticResourceId = 9102;

        /// <summary> Returns type specific data. </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            // Static fields initialize in declaration order. _terminalData and StaticResourceId
            // must stay above _primitiveData, which reads both, or it is built from a null list
            // and a zero id.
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
            // Valid indices are 0 through 5, one per terminal.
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
            new TypeSpecificTerminalData("notifier", 0, 0, true, false, true, false, false, false, false, PFTypes.Void),
            new TypeSpecificTerminalData("force destroy", 2, 0, true, false, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("error in", 3, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("notifier name", 8, 0, false, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("last notification", 9, 0, false, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("error out", 11, 2, false, true, false, false, false, false, false, PFTypes.Error)
        };

        /// <summary> Gets the primitive data. </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            primitiveProc: PrimitiveProc.NotifierPrim,
            primId: 71,
            name: "Release Notifier",
            strRscId: StaticResourceId,
            cTerms: 6,
            cTermsVisible: 3,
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
            // Base propagation runs first, and the notifier and last notification types set below
            // replace what it assigned.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The wired type must be pulled in before it is tested.
            this.NotifierTerminal.PullInputType();
            // An unwired input, or one whose type is not a notifier, gets a notifier of strings.
            // This way the element type read below always comes from a notifier.
            if (!this.NotifierTerminal.DataType.IsNotifier())
            {
                this.NotifierTerminal.DataType = PFTypes.MakeNotifier(PFTypes.String);
            }
            // Last notification takes the notifier's element type. For a notifier of Int32 it is
            // Int32, and when nothing valid is wired it is String.
            this.LastNotificationTerminal.DataType = this.NotifierTerminal.DataType.GetElementType();
        }
        #endregion
    }
}
