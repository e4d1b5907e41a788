using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Represents the Variant To Data primitive used in the block diagram
    /// </summary>
    public sealed class VariantToDataPrimitive : PluginNode
    {
        /// <summary>
        /// Resource ID
        /// </summary>
        public static readonly int StaticResourceId = 8003;

        /// <summary>
        /// Instances are made only through Create and the copy constructor. Terminals come from the
        /// static table, which is set up before any instance exists.
        /// </summary>
        private VariantToDataPrimitive(Dfir.Diagram diagram) :
            base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto.
        /// </summary>
        private VariantToDataPrimitive(Dfir.Diagram newParentDiagram, VariantToDataPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new VariantToDataPrimitive in the given diagram.
        /// </summary>
        /// <param name="diagram">The Dfir diagram where the node should be created.</param>
        /// <returns>A concrete instance of the VariantToDataPrimitive.</returns>
        public static VariantToDataPrimitive Create(Dfir.Diagram diagram)
        {
            return new VariantToDataPrimitive(diagram); ;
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
            return new VariantToDataPrimitive(newParentNode as Dfir.Diagram, this, copyInfo);
        }

        /// <summary>
        /// Gets the error in terminal of this node.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get
            {
                // Terminal indices follow the entry order in _terminalData: error in 0, error out
                // 1, variant 2, type 3, data 4.
                return this.Terminals[0];
            }
        }

        /// <summary>
        /// Gets the error out terminal of this node.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return this.Terminals[1];
            }
        }

        /// <summary>
        /// Gets the variant terminal of this node.
        /// </summary>
        public Terminal VariantTerminal
        {
            get
            {
                return this.Terminals[2];
            }
        }

        /// <summary>
        /// Gets the type terminal of this node.
        /// </summary>
        public Terminal TypeTerminal
        {
            get
            {
                return this.Terminals[3];
            }
        }

        /// <summary>
        /// Gets the data terminal of this node.
        /// </summary>
        public Terminal DataTerminal
        {
            get
            {
                return this.Terminals[4];
            }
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
            // Valid indices are 0 to 4, one per entry in _terminalData.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <summary>
        /// This must stay above _primitiveData because static initialisers run in textual order, so
        /// a later list would reach the primitive data as null. The entry order fixes the indices
        /// the terminal properties read.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData ("error in",0,TerminalNodeBinding.None,true,true,false,false,false,true,false,PFTypes.Error),
            new TypeSpecificTerminalData ("error out",1,TerminalNodeBinding.None,false,true,false,false,false,false,false,PFTypes.Error),
            new TypeSpecificTerminalData ("variant",2,TerminalNodeBinding.None,true,false,true,false,false,true,false,PFTypes.Variant),
            new TypeSpecificTerminalData ("type",3,TerminalNodeBinding.None,true,true,false,false,false,false,false,PFTypes.Variant),
            new TypeSpecificTerminalData ("data",4,TerminalNodeBinding.None,false,true,false,false,false,false,false,PFTypes.Void),
        };

        /// <summary>
        /// The resource ID here repeats StaticResourceId (8003); change both together.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Inline, 46, "Variant To Data", 8003, 5, 3, 2, 4807, 7, 1, false, _terminalData, true, false, false);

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
        /// Overridden to do type propagation for this node.
        /// </summary>
        /// <param name="node">Dfir node for which type propogation needs to be done</param>
        /// <param name="typePropagationAccessor">helps to traverse dfir graph parallelly in type propagation step</param>
        /// <param name="cancellationToken">used for cooperative cancellation of the type propagation</param>
        /// <returns>A task (DoTypePropagationAsync() can be run sync or asynchronously). This API is now async.</returns>
		#pragma warning disable 1998
        #pragma warning disable 1591
        public override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        #pragma warning restore 1998
        #pragma warning restore 1591
        {
            this.TestTerminalUsage();
            // Error terminals and the variant input get fixed types first; the variant input keeps
            // this Variant type when its source is itself a variant that fails the compatibility
            // check below.
            this.ErrorInTerminal.DataType = PFTypes.Error;
            this.ErrorOutTerminal.DataType = PFTypes.Error;
            this.VariantTerminal.DataType = PFTypes.Variant;

            // The type input must be pulled from its wire before its type is copied to the data
            // output.
            SemanticAnalysisTools.PullInputType(this.TypeTerminal);
            if (this.TypeTerminal.IsConnected)
            {
                // With the type input wired, the data output always takes the type input's type,
                // whatever reaches the variant input.
                this.DataTerminal.DataType = TypeTerminal.DataType;
                if (!VariantTerminal.IsConnected)
                {
                    // if variant is not wired, type propagate the type from type terminal to variant terminal
                    VariantTerminal.DataType = TypeTerminal.DataType;
                }
                else
                {
                    // The check uses the source's type rather than this terminal's own, so a wired
                    // array of variants or a refnum can keep its own type.
                    ValriTor variantTerminalType = VariantTerminal.ConnectedTerminal.DataType;
                    // For example, a 1D array of variants wired in with a 1D array on the type
                    // input keeps the source type, while a 2D type against the same source does
                    // not.
                    if (IsTypeTerminalCompatibleWithInput(variantTerminalType, TypeTerminal.DataType))
                    {
                        // If variant type is same as the type terminal type pull the type terminal's type to variant terminal
                        SemanticAnalysisTools.PullInputType(VariantTerminal);
                    }
                    else if (!variantTerminalType.IsVariant())
                    {
                        // If type is not same as the variant type and the type is not variant, type to variant terminal.
                        VariantTerminal.DataType = TypeTerminal.DataType;
                    }
                }
            }
            else
            {
                // Need actual type info to cast variant to actual type.
                // If Data terminal is wired, type to type terminal, otherwise type variant to variant terminal
                bool hasImmediateSinkTerminals = this.DataTerminal.GetImmediateSinkTerminals().Any();
                // Only the first downstream sink decides the type, and with no sink both data and
                // type fall back to Variant. For example, a data output wired only to an I32 input
                // makes data and type I32.
                DataTerminal.DataType = hasImmediateSinkTerminals ? this.DataTerminal.GetImmediateSinkTerminals().ElementAt(0).DataType : PFTypes.Variant;
                // The unwired type input mirrors whatever the data output received.
                TypeTerminal.DataType = DataTerminal.DataType;

                if (VariantTerminal.IsConnected)
                {
                    // A wired variant input keeps its source's type; an unwired one copies the
                    // data type.
                    VariantTerminal.DataType = VariantTerminal.ConnectedTerminal.DataType;
                }
                else
                {
                    VariantTerminal.DataType = DataTerminal.DataType;
                }
            }
            // All work is synchronous, so the task is already complete and the token is never
            // checked.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determines whether or not the type of the type terminal is (symantically) compatible with the type of the variant terminal.
        /// </summary>
        /// <param name="variantTerminalType">the type of the variant terminal</param>
        /// <param name="typeTerminalType">the type of the type terminal</param>
        /// <returns>true, if the type of the type terminal is (symantically) compatible with the type of the variant terminal</returns>
        private static bool IsTypeTerminalCompatibleWithInput(ValriTor variantTerminalType, ValriTor typeTerminalType)
        {
            // Only the array rank is compared, not the type input's element type. A 1D array of
            // variants with a 1D array of doubles on the type input passes; a 2D array there does
            // not.
            if (variantTerminalType.IsArray() && variantTerminalType.GetElementType().IsVariant() && (typeTerminalType.IsArray() &&
                typeTerminalType.GetRank() == variantTerminalType.GetRank()))
            {
                return true;
            }
            // Any two ActiveX refnums pass, with no further check on either type.
            if (typeTerminalType.IsActiveXRefnum() && variantTerminalType.IsActiveXRefnum())
            {
                return true;
            }
            // Everything else counts as incompatible here, including two identical non-array
            // types.
            return false;
        }

        /// <summary>
        /// Whether or not to decompose node during the given phase of compilation.
        /// </summary>
        /// <param name="targetInfo">information about the target</param>
        /// <returns>whether or not to decompose the node</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Exact, case-sensitive comparison. Every target other than FPGA hardware replaces the
            // node late in compilation; on FPGA hardware the node is not decomposed.
            if (targetInfo.TargetKind != "NationalInstruments.Target.FPGAHardware")
            {
                return DecomposeStrategy.LateDecomposition;
            }
            return DecomposeStrategy.None;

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
    }

}
