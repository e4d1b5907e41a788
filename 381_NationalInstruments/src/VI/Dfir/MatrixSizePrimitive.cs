using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using DT = NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A Dfir dataflow primitive node that represents the 'Matrix Size' primitive.
    /// </summary>
    /// <remarks>
    /// The Matrix Size primitive computes the number of rows and columns in the input matrix.
    /// </remarks>
    public sealed class MatrixSizePrimitive : PluginNode
    {
        /// <summary>
        /// Private constructor for creating a node outside a diagram (e.g. for copying).
        /// </summary>
        /// <param name="diagram">The diagram to which this node belongs.</param>
        private MatrixSizePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Private constructor for copying a node from one diagram into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The diagram into which this node will be copied.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="copyInfo">Diagram-wide container for references projected during copying a set of nodes.</param>
        private MatrixSizePrimitive(Diagram newParentDiagram, MatrixSizePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Create a new node in the given diagram.</summary>
        /// <param name="diagram">The parent Dfir Diagram.</param>
        /// <returns>A new primitive node.</returns>
        public static MatrixSizePrimitive Create(Diagram diagram)
        {
            // The terminals come from the shared static _terminalData list, so every node of this
            // type starts with the same three terminals and default types.
            return new MatrixSizePrimitive(diagram);
        }
        
        /// <summary>The resource id for this legacy VI primitive.</summary>
        public static readonly int StaticResourceId = 8507;

        /// <summary>Gets the runtime behavior of the primitive node.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <summary>Copies a MatrixSizePrimitive node.</summary>
        /// <param name="newParentNode">The diagram the node is being copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the clone operation.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram, so a copy
            // can only be placed directly into a diagram.
            return new MatrixSizePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the MatrixTerminal of the MatrixSizePrimitive primitive.</summary>
        public Terminal MatrixTerminal => Terminals[0];
        
        /// <summary>Gets the NumberOfRowsTerminal of the MatrixSizePrimitive primitive.</summary>
        public Terminal NumberOfRowsTerminal => Terminals[1];
        
        /// <summary>Gets the NumberOfColumnsTerminal of the MatrixSizePrimitive primitive.</summary>
        public Terminal NumberOfColumnsTerminal => Terminals[2];

        /// <summary>Handles Decomposition request from Dfir compiler</summary>
        /// <param name="targetInfo">Target of the compilation.</param>
        /// <returns>
        /// <see cref="DecomposeStrategy.NonJitNativeDecomposeWhenInlining"/>: We must be compiled for all JIT and non JIT targets. However
        /// we would like be to inlined since we should always call CreateLegacyPrimitiveFromPluginPrimitive during 
        /// <see cref="ICompilerAlgorithm{TInput,TOutput,TAppState}.Execute">Compiler Stage</see>, 
        /// which lags the inlining pass by multiple Stages.
        /// </returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // targetInfo is not consulted, so every target gets the same strategy.
            return DecomposeStrategy.NonJitNativeDecomposeWhenInlining;
        }

        /// <summary>Decomposes the primitive node.</summary>
        /// <param name="diagram">The diagram to which the TypePropagationLegacyPrimitive belongs.</param>
        /// <param name="terminalAssociator">The terminal associator used to associate terminals.</param>
        /// <param name="targetInfo">The target info describing the context of this decomposition.</param>
        /// <param name="cancellationToken">Token to look for canceling requests.</param>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // _primitiveData is built from _terminalData. This works only because _terminalData is
            // declared first: static field initializers run in textual order, so swapping the two
            // declarations would give _primitiveData a null list. The resource id 8507 is also
            // repeated as a literal inside _primitiveData, so change both together.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
                diagram,
                terminalAssociator,
                TypeSpecificData,
                _terminalData,
                ResourceId);

            // All work above is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        
        /// <summary>Returns a resource ID.</summary>
        public int ResourceId => StaticResourceId;

        /// <summary>Returns the StaticTypeSpecificData as TypeSpecificPrimitiveData.</summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>Gets the type specific primitive data.</summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Get the static type specific terminal data.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The type specific terminal data at the specified index</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 2, one for each entry of _terminalData.
            index.VerifyArgumentInRange(_terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Get the type specified terminal data
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The type specific terminal data of the specified index</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // The instance form adds nothing; it reads the same shared static data.
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>Do type propagation.</summary>
        /// <param name="node">The Node on which type propagation is occuring.</param>
        /// <param name="typePropagationAccessor">Provides the capability for a primitive to request propagation of a node it doesn't own.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DoTypePropagationAsync(
            Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types are pulled first so the checks below see the type that is actually
            // wired, not one left from an earlier pass.
            node.PullInputTypes();

            TestTerminalUsage();
            // Any two-dimensional array is accepted whatever its element type, so a 2D string
            // array is kept. An unwired input, a scalar or a 1D array is replaced by a 2D double
            // array, which is also the default type in _terminalData.
            if (!(MatrixTerminal.DataType.IsArray() && MatrixTerminal.DataType.GetRank() == 2))
            {
                MatrixTerminal.DataType = DT.PFTypes.DoubleArray2D;
            }
            // Both counts are always Int32, whatever the element type of the matrix.
            NumberOfRowsTerminal.DataType = DT.PFTypes.Int32;
            NumberOfColumnsTerminal.DataType = DT.PFTypes.Int32;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>The TerminalData for the primitive node.</summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
            { new TypeSpecificTerminalData("matrix", 0, 0, true, false, true, false, false, false, false, DT.ValriTorExtensions.MakeArray(DT.PFTypes.Double, 2))
            ,new TypeSpecificTerminalData("number of rows", 1, 0, false, true, false, false, false, false, false, DT.PFTypes.Int32)
            ,new TypeSpecificTerminalData("number of columns", 2, 0, false, true, false, false, false, false, false, DT.PFTypes.Int32)
             };
              
        /// <summary>The primitive data of the node.</summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.LegacyPrimitive,
            16,
            "Matrix Size",
            8507,
            3,
            1,
            2,
            4802,
            2,
            2,
            false,
            _terminalData,
            true,
            false,
            false);
    }
}
