using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.IntrinsicPolymorphism;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir.Resources;
using DataTypePF = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using System.Threading.Tasks;


namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// 'OpenApplicationReferencePrimitive' primitive.
    /// </summary>
    public sealed class OpenApplicationReferencePrimitive : PluginNode
    {
        private OpenApplicationReferencePrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        private OpenApplicationReferencePrimitive(Diagram newParentDiagram, OpenApplicationReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo) {}

        /// <summary>
        /// Creates a OpenApplicationReferencePrimitive node and returns it.
        /// </summary>
        /// <param name="diagram">The diagram that should contain the new node.</param>
        /// <returns>The new node.</returns>
        public static OpenApplicationReferencePrimitive Create(Diagram diagram)
        {
            return new OpenApplicationReferencePrimitive(diagram);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CanExecute | RuntimeBehaviorFlags.IsAlwaysActive;

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new OpenApplicationReferencePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Accessors

        /// <summary>
        /// Gets the 'error out' terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the 'application reference' terminal.
        /// </summary>
        public Terminal ApplicationReferenceTerminal => Terminals[1];

        /// <summary>
        /// Gets the 'error in' terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Gets the 'timeout ms' terminal.
        /// </summary>
        public Terminal TimeoutMsTerminal => Terminals[3];

        /// <summary>
        /// Gets the 'port number or service name' terminal.
        /// </summary>
        public Terminal PortNumberOrServiceNameTerminal => Terminals[4];

        /// <summary>
        /// Gets the 'machine name' terminal.
        /// </summary>
        public Terminal MachineNameTerminal => Terminals[5];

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
        public static readonly int StaticResourceId = 8012;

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
        /// Order defines terminal indices: the two outputs come first, then the four inputs,
        /// matching the accessors Terminals[0] through Terminals[5]. Inserting or moving an entry
        /// shifts every accessor after it. The values in parentheses in the labels are display text
        /// only; nothing in this class reads them.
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
                      DataTypePF.Error),
                  new TypeSpecificTerminalData("application reference",
                      3,
                      0,
                      false,
                      true,
                      false,
                      false,
                      false,
                      false,
                      false,
                      DataTypePF.Void),
                  // IN (Sink) Terminals
                  new TypeSpecificTerminalData("error in (no error)",
                      8,
                      0,
                      true,
                      true,
                      false,
                      false,
                      false,
                      true,
                      false,
                      DataTypePF.Error),
                  new TypeSpecificTerminalData("timeout ms (60000)",
                      9,
                      0,
                      true,
                      true,
                      false,
                      false,
                      false,
                      false,
                      false,
                      DataTypePF.Int32),
                  new TypeSpecificTerminalData("port number or service name (3363)",
                      10,
                      0,
                      true,
                      true,
                      false,
                      false,
                      false,
                      false,
                      false,
                      DataTypePF.UInt16),
                  new TypeSpecificTerminalData("machine name (\":  open local reference)",
                      11,
                      0,
                      true,
                      true,
                      false,
                      false,
                      false,
                      false,
                      false,
                      DataTypePF.String)
            };

        /// <summary>
        /// Static fields initialize in textual order, so _terminalData must be declared above this
        /// field. The id 8012 here must stay equal to StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.ExecOnCompletionProc,
            92,
            "Open Application Reference",
            8012,
            6,
            4,
            2,
            4815,
            15,
            0,
            false,
            _terminalData,
            shouldReloadOnEdge: false,
            hasStaticName: true);

        #endregion

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types are pulled first so that the port terminal carries its wired type when
            // the string conversion is tested below.
            SemanticAnalysisTools.PullInputTypes(node);
            this.TestTerminalUsage();

            // A wire that the target can convert to String, such as a service name, makes the port
            // terminal a String; any other wire, or none, leaves it as the UInt16 port number
            // declared in the list.
            bool canConvertPortToString = SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, PortNumberOrServiceNameTerminal.DataType, DataTypePF.String);
            PortNumberOrServiceNameTerminal.DataType = canConvertPortToString ? DataTypePF.String : DataTypePF.UInt16;
            // These assignments override whatever was pulled from the wires, so every terminal
            // except the port has a fixed type.
            MachineNameTerminal.DataType = DataTypePF.String;
            TimeoutMsTerminal.DataType = DataTypePF.Int32;
            ErrorInTerminal.DataType = DataTypePF.Error;
            // The list declares this output as Void; it always becomes an application refnum here,
            // whatever is wired.
            ApplicationReferenceTerminal.DataType = VITypes.ApplicationRefnum;
            ErrorOutTerminal.DataType = DataTypePF.Error;
            return AsyncHelpers.CompletedTask;
        }
    }
}
