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
    /// A Dfir dataflow primitive node that represents the 'Resize Matrix' primitive.
    /// </summary>
    /// <remarks>
    /// The Resize Matrix primitive resizes the matrix input based on the number of rows and number of columns inputs.
    /// </remarks>
    public sealed class ResizeMatrixPrimitive : PluginNode
    {
        /// <summary>
        /// Private constructor for creating a node outside a diagram (e.g. for copying).
        /// </summary>
        /// <param name="diagram">The diagram to which this node belongs.</param>
        private ResizeMatrixPrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Private constructor for copying a node from one diagram into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The diagram into which this node will be copied.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="copyInfo">Diagram-wide container for references projected during copying a set of nodes.</param>
        private ResizeMatrixPrimitive(Diagram newParentDiagram, ResizeMatrixPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Create a new node in the given diagram.</summary>
        /// <param name="diagram">The parent Dfir Diagram.</param>
        /// <returns>A new primitive node.</returns>
        public static ResizeMatrixPrimitive Create(Diagram diagram)
        {
            // Every node gets the four terminals described by the shared static _terminalData
            // list.
            return new ResizeMatrixPrimitive(diagram);
        }
        
        /// <summary>The resource id for this legacy VI primitive.</summary>
        public static readonly int StaticResourceId = 8508;

        /// <summary>Gets the runtime behavior of the primitive node.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <summary>Copies a ResizeMatrixPrimitive node.</summary>
        /// <param name="newParentNode">The diagram the node is being copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the clone operation.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException unless the new parent is a Diagram.
            return new ResizeMatrixPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the ResizedMatrixTerminal of the ResizeMatrixPrimitive primitive.</summary>
        public Terminal ResizedMatrixTerminal => Terminals[0];
        
        /// <summary>Gets the NumberOfColumnsTerminal of the ResizeMatrixPrimitive primitive.</summary>
        public Terminal NumberOfColumnsTerminal => Terminals[1];
        
        /// <summary>Gets the NumberOfRowsTerminal of the ResizeMatrixPrimitive primitive.</summary>
        public Terminal NumberOfRowsTerminal => Terminals[2];
        
        /// <summary>Gets the MatrixTerminal of the ResizeMatrixPrimitive primitive.</summary>
        public Terminal MatrixTerminal => Terminals[3];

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
            // targetInfo is ignored, so JIT and non-JIT targets get the same strategy.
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
            // _primitiveData is built from _terminalData. This depends on _terminalData being
            // declared first, because static initializers run in textual order; reversing them
            // would give _primitiveData a null list. The id 8508 appears again as a literal inside
            // _primitiveData and must match.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
                diagram,
                terminalAssociator,
                TypeSpecificData,
                _terminalData,
                ResourceId);

            // Nothing above is asynchronous, so a completed task is returned.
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
            // Valid indices are 0 to 3, one for each entry of _terminalData.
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
            // This reads the same static data for every instance.
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>Do type propagation.</summary>
        /// <param name="node">The Node on which type propagation is occuring.</param>
        /// <param name="typePropagationAccessor">Provides the capability for a primitive to request propagation of a node it doesn't own.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public override Task DoTypePropagationAsync(
            Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types are pulled before the checks so they test the wired matrix type rather
            // than a stale one.
            node.PullInputTypes();

            TestTerminalUsage();
            // Unlike MatrixSizePrimitive, the element type must also be numeric. A 2D Int32 array
            // is kept, while a 2D string array, a 1D array or an unwired input becomes a 2D double
            // array.
            if (!(MatrixTerminal.DataType.IsArray()
                  && MatrixTerminal.DataType.GetRank() == 2
                  && MatrixTerminal.DataType.GetElementType().IsNumeric()))
            {
                MatrixTerminal.DataType = DT.PFTypes.DoubleArray2D;
            }
            // Here number of columns is Terminals[1] and number of rows is Terminals[2], the
            // reverse of their order in MatrixSizePrimitive. Both are set to Int32 whatever is
            // wired.
            NumberOfRowsTerminal.DataType = DT.PFTypes.Int32;
            NumberOfColumnsTerminal.DataType = DT.PFTypes.Int32;

            // The output copies the input type after the fallback above, so it is always a numeric
            // 2D array. For example, a 2D Int32 input gives a 2D Int32 resized matrix. Moving this
            // line above the check could copy a type that is not a matrix.
            ResizedMatrixTerminal.DataType = MatrixTerminal.DataType;

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>The TerminalData for the primitive node.</summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
            { new TypeSpecificTerminalData("resized matrix", 0, 3, false, true, false, false, false, false, false, DT.ValriTorExtensions.MakeArray(DT.PFTypes.Double, 2))
            ,new TypeSpecificTerminalData("number of columns", 1, 0, true, true, false, false, false, false, false, DT.PFTypes.Int32)
            ,new TypeSpecificTerminalData("number of rows", 2, 0, true, true, false, false, false, false, false, DT.PFTypes.Int32)
            ,new TypeSpecificTerminalData("matrix", 4, 0, true, false, true, false, false, false, false, DT.ValriTorExtensions.MakeArray(DT.PFTypes.Double, 2))
             };
              
        /// <summary>The primitive data of the node.</summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.LegacyPrimitive,
            17,
            "Resize Matrix",
            8508,
            4,
            3,
            1,
            4808,
            8,
            0,
            false,
            _terminalData,
            true,
            false,
            false);
    }
}
