using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Utility.Diagnostics;
using NationalInstruments.Dfir.PluginSupport;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler.Dfir;
namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Variant To Flattened String primitive used in the block diagram
    /// </summary>
    public sealed class VariantToFlattenedByteArrayPrimitive : PluginNode
    {
        /// <summary>
        /// Resource ID
        /// </summary>
        public static readonly int StaticResourceId = 8203;

        /// <summary>
        /// Instances are made only through Create and the copy constructor. Terminals come from the
        /// static table, which is set up before any instance exists.
        /// </summary>
        private VariantToFlattenedByteArrayPrimitive(Dfir.Diagram diagram) :
            base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto.
        /// </summary>
        private VariantToFlattenedByteArrayPrimitive(Dfir.Diagram newParentDiagram, VariantToFlattenedByteArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new VariantToFlattenedByteArrayPrimitive in the given diagram.
        /// </summary>
        /// <param name="diagram">The Dfir diagram where the node should be created.</param>
        /// <returns>A concrete instance of the VariantToFlattenedByteArrayPrimitive.</returns>
        public static VariantToFlattenedByteArrayPrimitive Create(Dfir.Diagram diagram)
        {
            return new VariantToFlattenedByteArrayPrimitive(diagram); ;
        }

        /// <summary>
        /// Defines the runtime behavior of the node. For example, if the node has side effects,
        /// gets removed when nothing is connected to any of its outputs etc. By default is will
        /// be <see cref="RuntimeBehaviorFlags"/>.None meaning the node has no side effects
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.None;
            }
        }

        /// <summary>
        /// See <see cref="Node.CopyNodeInto(Node, NodeCopyInfo)"/>
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Dfir.Diagram; for any other node the cast passes null.
            return new VariantToFlattenedByteArrayPrimitive(newParentNode as Dfir.Diagram, this, copyInfo);
        }

        /// <summary>
        /// Gets the variant terminal of this node.
        /// </summary>
        public Terminal VariantTerminal
        {
            get
            {
                // Terminal indices follow the entry order in _terminalData: variant input 0, type
                // string 1, data string 2.
                return this.Terminals[0];
            }
        }

        /// <summary>
        /// Gets the type string terminal of this node.
        /// </summary>
        public Terminal TypeStringTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }

        /// <summary>
        /// Gets the data string terminal of this node.
        /// </summary>
        public Terminal DataStringTerminal
        {
            get
            {
                return this.Terminals[2];
            }
        }

        /// <summary>
        /// Whether or not to decompose node during the given phase of compilation.
        /// </summary>
        /// <param name="targetInfo">information about the target</param>
        /// <returns>whether or not to decompose the node</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Unlike To Variant and Variant To Data, this node is decomposed late on every target,
            // FPGA hardware included.
            return DecomposeStrategy.LateDecomposition;
        }

        /// <summary>
        /// This API is called by compiler to decompose the node during the appropriate time during compilation.
        /// For decomposition the node needs to create backedNode (LegacyPrimitive), set type specific data, setup terminal connections etc.
        /// </summary>
        /// <param name="diagram">The diagram reference.</param>
        /// <param name="terminalAssociator">Used to map input and output terminals</param>
        /// <param name="targetInfo">Semantic analysis target information which tells about compilation target.</param>
        /// <param name="cancellationToken">Cancellation token used for cooperative cancellation of decomposition.</param>
        /// <returns>A task that completes when the decomposition is done.</returns>
		#pragma warning disable 1998
        #pragma warning disable 1591
        public override System.Threading.Tasks.Task DecomposeAsync(Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        #pragma warning restore 1998
        #pragma warning restore 1591
        {
            // The legacy primitive is built from this table, the type data and the resource ID, so
            // all three must agree. The task is already complete and the token is not checked.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, this.TypeSpecificData, _terminalData, this.ResourceId);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// This node''s Resource ID (as a non-static property)
        /// </summary>
        public int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Type Specific data for this node (static)
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Type Specific data for this node (as a non-static property)
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the type specific terminal data corresponding to the given index. (static version).
        /// </summary>
        /// <param name="index">index of the terminal data to get</param>
        /// <returns>the type specific terminal data</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 2, one per entry in _terminalData.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type specific terminal data corresponding to the given index.
        /// </summary>
        /// <param name="index">index of the terminal data to get</param>
        /// <returns>the type specific terminal data</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// This must stay above _primitiveData because static initialisers run in textual order, so
        /// a later list would reach the primitive data as null. Both outputs are arrays: type as 1D
        /// 16-bit integers and data as 1D unsigned bytes, the same types the Flattened String To
        /// Variant inputs declare.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData ("variant",0,TerminalNodeBinding.None,true,false,true,false,false,false,false,PFTypes.Variant),
            new TypeSpecificTerminalData ("type string",1,TerminalNodeBinding.None,false,true,false,false,false,false,false,PFTypes.Int16Array1D),
            new TypeSpecificTerminalData ("data string",2,TerminalNodeBinding.None,false,true,false,false,false,false,false,PFTypes.UInt8Array1D),
        };

        /// <summary>
        /// The resource ID here repeats StaticResourceId (8203); change both together.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Inline, 59, "Variant To Flattened String", 8203, 3, 1, 2, 4802, 2, 2, false, _terminalData, true, false, false);
    }

}
