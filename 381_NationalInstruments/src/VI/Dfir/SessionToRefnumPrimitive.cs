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
    /// 'SessionToRefnumPrimitive' primitive.
    /// </summary>
    public sealed class SessionToRefnumPrimitive : PluginNode
    {
        private SessionToRefnumPrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        private SessionToRefnumPrimitive(Diagram newParentDiagram, SessionToRefnumPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) {}

        /// <summary>
        /// Creates a SessionToRefnumPrimitive node and returns it.
        /// </summary>
        /// <param name="diagram">The diagram that should contain the new node.</param>
        /// <returns>The new node.</returns>
        public static SessionToRefnumPrimitive Create(Diagram diagram)
        {
            return new SessionToRefnumPrimitive(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CanExecute | RuntimeBehaviorFlags.IsAlwaysActive;

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SessionToRefnumPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #region Accessors

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the refnum terminal.
        /// </summary>
        public Terminal RefnumTerminal => Terminals[1];

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Gets the session terminal.
        /// </summary>
        public Terminal SessionTerminal => Terminals[3];

        /// <summary>
        /// Gets the class type terminal.
        /// </summary>
        public Terminal ClassTypeTerminal => Terminals[4];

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
            // The replacement reuses this class's terminal list and resource id, so its five
            // terminals match this node's by index.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Primitive resource Id.
        /// </summary>
        public static readonly int StaticResourceId = 2307;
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
        /// Order defines terminal indices: the outputs error out and Refnum come first, then the
        /// inputs error in, Session and Class Type, matching Terminals[0] through Terminals[4].
        /// Refnum and Class Type are declared Void because the Refnum output is typed from Class
        /// Type during propagation.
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
            new TypeSpecificTerminalData("Refnum",
                3,
                0,
                false,
                true,
                false,
                false,
                false,
                false,
                false,
                DataTypesPF.Void),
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
            new TypeSpecificTerminalData("Session",
                6,
                0,
                true,
                false,
                true,
                false,
                false,
                false,
                false,
                DataTypesPF.UInt64),
            new TypeSpecificTerminalData("Class Type",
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
        /// field. The id 2307 here must stay equal to StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.ExecOnCompletionProc,
            98,
            "Session to Refnum",
            2307,
            5,
            3,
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
            // Session is the one input that must be wired; without it there is nothing to convert.
            SemanticAnalysisTools.TestRequiredTerminalConnected(SessionTerminal);
            // Class Type must carry a refnum type, because the next line copies that type to the
            // output.
            this.VerifyRefnumInTerminal(ClassTypeTerminal);
            // The output refnum takes its type from Class Type, not from the session. An unwired
            // or invalid Class Type therefore decides the output type, so the check above has to
            // run first.
            RefnumTerminal.DataType = ClassTypeTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }
    }
}
