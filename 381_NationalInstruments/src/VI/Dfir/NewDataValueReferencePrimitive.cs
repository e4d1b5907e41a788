using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.SourceModel;
using DT = NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A Dfir dataflow primitive node that represents the 'New Data Value Reference' primitive.
    /// </summary>
    /// <remarks>
    /// The New Data Value Reference primitive allows you to create a new data value reference.
    /// </remarks>
    public sealed class NewDataValueReferencePrimitive : PluginNode
    {
        /// <summary>
        /// Private constructor for creating a node outside a diagram (e.g. for copying).
        /// </summary>
        /// <param name="diagram">The diagram to which this node belongs.</param>
        private NewDataValueReferencePrimitive(Diagram diagram) : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Private constructor for copying a node from one diagram into another diagram.
        /// </summary>
        /// <param name="newParentDiagram">The diagram into which this node will be copied.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="copyInfo">Diagram-wide container for references projected during copying a set of nodes.</param>
        private NewDataValueReferencePrimitive(Diagram newParentDiagram, NewDataValueReferencePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Create a new node in the given diagram.</summary>
        /// <param name="diagram">The parent Dfir Diagram.</param>
        /// <returns>A new primitive node.</returns>
        public static NewDataValueReferencePrimitive Create(Diagram diagram)
        {
            // Every node gets the four terminals described by the shared static _terminalData
            // list.
            return new NewDataValueReferencePrimitive(diagram);
        }
        
        /// <summary>The resource id for this legacy VI primitive.</summary>
        public static readonly int StaticResourceId = 2408;

        /// <summary>Gets the runtime behavior of the primitive node.</summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.None;

        /// <summary>Copies a NewDataValueReferencePrimitive node.</summary>
        /// <param name="newParentNode">The diagram the node is being copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the clone operation.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException unless the new parent is a Diagram.
            return new NewDataValueReferencePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>Gets the ErrorOutTerminal of the NewDataValueReferencePrimitive primitive.</summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>Gets the DataValueReferenceTerminal of the NewDataValueReferencePrimitive primitive.</summary>
        public Terminal DataValueReferenceTerminal => Terminals[1];

        /// <summary>Gets the ErrorInTerminal of the NewDataValueReferencePrimitive primitive.</summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>Gets the DataValueTerminal of the NewDataValueReferencePrimitive primitive.</summary>
        public Terminal DataValueTerminal => Terminals[3];

        /// <summary>Handles Decomposition request from Dfir compiler</summary>
        /// <param name="targetInfo">Target of the compilation.</param>
        /// <returns>
        /// <see cref="DecomposeStrategy.NonJitNativeDecomposeWhenInlining"/>: We must be compiled for all JIT and non JIT targets. However
        /// We would like be to inlined to avoid repeating same calls multiple times during multiple 
        /// <see cref="ICompilerAlgorithm{TInput,TOutput,TAppState}.Execute">Compiler Stage</see>.
        /// </returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // This is the same strategy as the matrix nodes, and targetInfo is likewise ignored.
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
            // _primitiveData is built from _terminalData. This relies on _terminalData being
            // declared first, since static initializers run in textual order; swapping the
            // declarations would give _primitiveData a null list. The id 2408 is repeated as a
            // literal inside _primitiveData and must match.
            this.CreateLegacyPrimitiveFromPluginPrimitive(
                diagram,
                terminalAssociator,
                TypeSpecificData,
                _terminalData,
                ResourceId);

            // Decomposition is synchronous, so a completed task is returned.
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
            // Valid indices are 0 to 3, covering error out, data value reference, error in and
            // data value.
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
        public override async Task DoTypePropagationAsync(
            Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the matrix nodes, base propagation runs first and is awaited. Anything it
            // sets on the data value or reference terminals is then overwritten by the lines
            // below, so they must stay after this call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            if (DataValueTerminal.IsConnected)
            {
                // A wired input takes its upstream type unchanged. No element type or rank is
                // required here, unlike the matrix nodes.
                DataValueTerminal.PullInputType();
            }
            else
            {
                // An unwired input falls back to Double, the same default type given to this
                // terminal in _terminalData.
                DataValueTerminal.DataType = DT.PFTypes.Double;
            }

            // The reference type wraps whatever the data value terminal now holds, so this must
            // follow the branch above. An unwired input gives a reference to Double, and a wired
            // string gives a reference to string. The Void listed for this terminal in
            // _terminalData is always replaced here.
            DataValueReferenceTerminal.DataType = DT.PFTypes.MakeDataValueReference(DataValueTerminal.DataType);
        }

        /// <summary>The TerminalData for the primitive node.</summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
            { new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, DT.PFTypes.Error)
            ,new TypeSpecificTerminalData("data value reference", 1, 0, false, true, false, false, false, false, false, DT.PFTypes.Void)
            ,new TypeSpecificTerminalData("error in", 2, 0, true, true, false, false, false, true, false, DT.PFTypes.Error)
            ,new TypeSpecificTerminalData("data value", 3, 0, true, false, true, false, false, true, false, DT.PFTypes.Double)
             };
              
        /// <summary>The primitive data of the node.</summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            PrimitiveProc.LegacyPrimitive,
            8,
            "New Data Value Reference",
            2408,
            4,
            2,
            2,
            4805,
            5,
            0,
            false,
            _terminalData,
            false,
            false,
            false);
    }
}
