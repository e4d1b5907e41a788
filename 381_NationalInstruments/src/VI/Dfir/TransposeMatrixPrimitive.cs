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
    /// A Dfir dataflow primitive node that represents the 'Transpose Matrix' primitive.
    /// </summary>
    /// <remarks>
    /// The Transpose Matrix primitive transposes the input matrix.
    /// </remarks>
    public sealed class TransposeMatrixPrimitive : PluginNode
    {
        /// <summary>
        /// Private constructor for creating a node outside a diagram (e.g. for copying).
        /// </summary>
        /// <param name="diagram">The diagram to which this node belongs.</param>
        private TransposeMatrixPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Private constructor for copying a node from one diagram into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The diagram into which this node will be copied.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="copyInfo">Diagram-wide container for references projected during copying a set of nodes.</param>
        private TransposeMatrixPrimitive(Diagram newParentDiagram, TransposeMatrixPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Create a new node in the given diagram.</summary>
        /// <param name="diagram">The parent Dfir Diagram.</param>
        /// <returns>A new primitive node.</returns>
        public static TransposeMatrixPrimitive Create(Diagram diagram)
        {
            // Every node gets the two terminals described by the shared static _terminalData list.
            return new TransposeMatrixPrimitive(diagram);
        }
        
        /// <summary>The resource id for this legacy VI primitive.</summary>
        public static readonly int StaticResourceId = 8509;

        /// <summary>Gets the runtime behavior of the primitive node.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <summary>Copies a TransposeMatrixPrimitive node.</summary>
        /// <param name="newParentNode">The diagram the node is being copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the clone operation.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException unless the new parent is a Diagram.
            return new TransposeMatrixPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the TransposedMatrixTerminal of the TransposeMatrixPrimitive primitive.</summary>
        public Terminal TransposedMatrixTerminal => Terminals[0];
        
        /// <summary>Gets the MatrixTerminal of the TransposeMatrixPrimitive primitive.</summary>
        public Terminal MatrixTerminal => Terminals[1];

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
            // _primitiveData is built from _terminalData, which must stay declared first because
            // static initializers run in textual order; otherwise _primitiveData would receive a
            // null list. The id 8509 is repeated as a literal inside _primitiveData, so keep the
            // two in step.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
                diagram,
                terminalAssociator,
                TypeSpecificData,
                _terminalData,
                ResourceId);

            // All work is synchronous, so a completed task is returned.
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
            // Valid indices are 0 and 1, one for each entry of _terminalData.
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
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>Do type propagation.</summary>
        /// <param name="node">The Node on which type propagation is occuring.</param>
        /// <param name="typePropagationAccessor">Provides the capability for a primitive to request propagation of a node it doesn't own.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DoTypePropagationAsync(
            Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Pulling input types first lets the check below see the wired matrix type.
            node.PullInputTypes();

            TestTerminalUsage();
            // Only numeric 2D arrays are kept, for example a 2D Int32 array. A 2D string array, a
            // 1D array, a scalar or an unwired input becomes a 2D double array, matching the
            // default in _terminalData.
            if (!(MatrixTerminal.DataType.IsArray()
                  && MatrixTerminal.DataType.GetRank() == 2
                  && MatrixTerminal.DataType.GetElementType().IsNumeric()))
            {
                MatrixTerminal.DataType = DT.PFTypes.DoubleArray2D;
            }

            // The output gets the input type after the fallback, so it is always a numeric 2D
            // array. The type carries no dimensions, so a 3 by 5 input and its 5 by 3 result share
            // one type. This assignment must stay below the check.
            TransposedMatrixTerminal.DataType = MatrixTerminal.DataType;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>The TerminalData for the primitive node.</summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
            { new TypeSpecificTerminalData("transposed matrix", 0, 1, false, true, false, false, false, false, false, DT.ValriTorExtensions.MakeArray(DT.PFTypes.Double, 2))
            ,new TypeSpecificTerminalData("matrix", 1, 0, true, false, true, false, true, true, false, DT.ValriTorExtensions.MakeArray(DT.PFTypes.Double, 2))
             };
              
        /// <summary>The primitive data of the node.</summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.LegacyPrimitive,
            18,
            "Transpose Matrix",
            8509,
            2,
            1,
            1,
            4801,
            1,
            0,
            false,
            _terminalData,
            true,
            false,
            false);
    }
}
