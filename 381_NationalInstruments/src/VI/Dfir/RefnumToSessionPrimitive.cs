using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.IntrinsicPolymorphism;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Resources;
using DataTypesPF = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Threading.Tasks;


namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// 'RefnumToSessionPrimitive' primitive.
    /// </summary>
    public sealed class RefnumToSessionPrimitive : PluginNode
    {
        private RefnumToSessionPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        private RefnumToSessionPrimitive(Diagram newParentDiagram, RefnumToSessionPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) {}

        /// <summary>
        /// Creates a RefnumToSessionPrimitive node and returns it.
        /// </summary>
        /// <param name="diagram">The diagram that should contain the new node.</param>
        /// <returns>The new node.</returns>
        public static RefnumToSessionPrimitive Create(Diagram diagram)
        {
            return new RefnumToSessionPrimitive(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CanExecute | RuntimeBehaviorFlags.IsAlwaysActive;

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RefnumToSessionPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Accessors

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the session terminal.
        /// </summary>
        public Terminal SessionTerminal => Terminals[1];

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Gets the refnum terminal.
        /// </summary>
        public Terminal RefnumTerminal => Terminals[3];

        #endregion

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is always replaced by its legacy primitive, so it never survives
            // compilation as itself.
            return DecomposeStrategy.Always;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The replacement reuses this class's terminal list and resource id, so its terminals
            // match this node's by index.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Primitive resource Id.
        /// </summary>
        public static readonly int StaticResourceId = 2306;
        /// <summary>
        /// Primitive resource Id.
        /// </summary>
        public int ResourceId => StaticResourceId;

        #region Primitive and Terminal data

        /// <summary>
        /// Primitive type specific data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        /// Primitive type specific data.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Gets the specified static type specific data of this primitive.
        /// </summary>
        /// <param name="index">Index of terminal to get data for. Use Terminals[i].Index or XXXTerminal.Index to get the value for the index.</param>
        /// <returns>Static TypeSpecificTerminalData</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The index is checked against the list bounds before the lookup.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the specified type specific data of this primitive.
        /// </summary>
        /// <param name="index">Index of terminal to get data for. Use Terminals[i].Index or XXXTerminal.Index to get the value for the index.</param>
        /// <returns>TypeSpecificTerminalData</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Order defines terminal indices: the outputs error out and Session come first, then the
        /// inputs error in and Refnum, matching Terminals[0] through Terminals[3]. Refnum is
        /// declared Void because its type comes from whatever is wired and is only verified, never
        /// assigned.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            //Out (Source) Terminals
            new TypeSpecificTerminalData("error out",
                0,
                2,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                DataTypesPF.Error),
            new TypeSpecificTerminalData("Session",
                3,
                0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                DataTypesPF.UInt64),
            // IN (Sink) Terminals
            new TypeSpecificTerminalData("error in(no error)",
                4,
                0,
                true,
                true,
                false,
                false,
                false,
                true,
                false,
                DataTypesPF.Error),
            new TypeSpecificTerminalData("Refnum",
                7,
                0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                DataTypesPF.Void)
        };

        /// <summary>
        /// Static fields initialize in textual order, so _terminalData must be declared above this
        /// field. The id 2306 here must stay equal to StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.ExecOnCompletionProc,
            97,
            "Refnum to Session",
            2306,
            4,
            2,
            2,
            4812,
            12,
            0,
            false,
            _terminalData,
            shouldReloadOnEdge: false,
            hasStaticName: true);

        #endregion

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Only the refnum input is checked. Nothing else is retyped here, so Session keeps the
            // UInt64 and the error terminals keep the Error type declared in the list.
            this.VerifyRefnumInTerminal(RefnumTerminal);
            return AsyncHelpers.CompletedTask;
        }
    }
}
