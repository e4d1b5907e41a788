using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.LvData;
using NationalInstruments.LvData.ErrorHandling;
using NationalInstruments.LvData.ErrorHandling.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.NativeTarget.Compiler.Semantics;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Serialization;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Serialization;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents PathToStringPrimitive
    /// </summary>
    public sealed class PathToStringPrimitive : PluginNode
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">The containing diagram</param>
        private PathToStringPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto. There is no node-specific state to copy.
        /// </summary>
        private PathToStringPrimitive(Diagram newParentDiagram, PathToStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            
        }

        /// <summary>
        /// Creates a PathToStringPrimitive (following the Roslyn Red/Green paradigm)
        /// </summary>
        /// <param name="diagram">The diagram this node will reside on</param>
        /// <returns>A PathToStringPrimitive on the provided diagram</returns>
        public static PathToStringPrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so this factory or a copy is the only source of
            // instances.
            return new PathToStringPrimitive(diagram);
        }

        /// <summary>
        /// Returns the runtime behavior of the primitive
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Reports no runtime behavior flags.
                return RuntimeBehaviorFlags.None;
            }
        }

        /// <summary>
        /// Copies node into the provided copy parent .
        /// </summary>
        /// <param name="newParentNode">The copy parent into which to copy.</param>
        /// <param name="copyInfo">The node copy data.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy parent must be a Diagram. Other node types make this cast throw
            // InvalidCastException.
            return new PathToStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The string output terminal on PathToStringPrimitive. 
        /// Collects from Path
        /// </summary>
        public Terminal StringTerminal
        {
            // The output comes first here: string is index 0 and path is index 1, the reverse of
            // the input-first layout in the queue nodes. Any code that walks terminals by position
            // must respect this.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The path input terminal on PathToStringPrimitive. 
        /// Distributes to String
        /// </summary>
        public Terminal PathTerminal
        {
            // Terminal indices follow the order of _terminalData. Swapping the two table entries
            // would swap these accessors.
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Returns the DecomposeStrategy of the node which determines if a node is decomposed early or late based on if it has any clients.
        /// </summary>
        /// <param name="targetInfo">The ISemanticAnalysisTargetInfo containing target information for compiling.</param>
        /// <returns>The DecomposeStrategy of the node</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always late, regardless of targetInfo.
            return DecomposeStrategy.DecomposeLate;
        }

        /// <summary>
        /// Decompose method creates the legacy primitive node for this PluginNode.
        /// </summary>
        /// <param name="diagram">The diagram on which to decompose.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The ISemanticAnalysisTargetInfo containing target information for compiling.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Lowers to the legacy primitive from the same static table used for the terminals.
            // The work is synchronous, so a completed task is returned.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, this.TypeSpecificData, _terminalData, ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The LabVIEW resource ID for this primitive.
        /// </summary>
        public int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static instance of the Type Specific Data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The instance Type Specific Data.
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the Type Specific Data for the given static terminal.
        /// </summary>
        /// <param name="index">The index of the static terminal for which to retrieve Type Specific Data.</param>
        /// <returns>The Type Specific Terminal Data for the static terminal at position index.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The index is checked against the bounds of _terminalData. Only 0 and 1 are valid.
            Verifier.VerifyArgumentInRange(index, _terminalData, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the Type Specific Data for the given terminal.
        /// </summary>
        /// <param name="index">The index of the terminal for which to retrieve Type Specific Data.</param>
        /// <returns>The Type Specific Terminal Data for the terminal at position index.</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// The static resource Id.
        /// </summary>
        public static readonly int StaticResourceId = 1077;

        /// <summary>
        /// Entry order is the terminal order: output string at 0, input path at 1. The declared
        /// types are defaults; type propagation replaces the string output's type.
        /// </summary>
        static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("string", 0, 0, false, true, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("path", 1, 0, true, false, true, false, false, false, false, PFTypes.Path),			
        };
        /// <summary>
        /// Marked Inlinable, unlike the queue primitives, which use UninlinableLvb. It shares
        /// _terminalData with the base constructor so both describe the same two terminals.
        /// </summary>
        static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Inlinable, 87, "Path To String", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        /// <summary>
        /// Does type propagation for the specific node type
        /// </summary>
        /// <param name="node">The node on which type propagation is being completed.</param>
        /// <param name="typePropagationAccessor">The interface which provides access to type propagation associated operations</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types are pulled for the whole node before the path input is corrected, so
            // correction starts from the wired type.
            SemanticAnalysisTools.PullInputTypes(node);

            this.TestTerminalUsage();

            // Corrects the path input against Path using a strategy that also allows a path inside
            // a larger structure. The returned type is what the output is derived from.
            ValriTor propPath = UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, PathTerminal, PFTypes.Path, UnaryTypesStrategy.PathMaybeInComplexStructureStrategy);
            // The lambda turns each Path type it receives into String and leaves every other type
            // unchanged. A plain Path input yields a String output.
            StringTerminal.DataType = TypeConversion.RecursiveConvert(propPath,
                t => PFTypes.IsPath(t) ? PFTypes.String : t);

            // Propagation here is synchronous, so the method is not async and returns a completed
            // task.
            return AsyncHelpers.CompletedTask;
        }

    }
}
