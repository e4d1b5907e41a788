using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Utility;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive node computing the index and value of the maximum and minumum values of an array
    /// </summary>
    public class WaveformArrayMaxAndMinPluginNode : PluginPrimitiveNode, IOverloadGroup
    {
        #region Constructors
        /// <summary>
        /// Both static tables are built once and shared by every instance of this node.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData;
        private static readonly List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor. This only runs when any static member is called.
        /// </summary>
        static WaveformArrayMaxAndMinPluginNode()
        {
            // Terminal order sets the index used by the Terminals[...] accessors below: 0 is the
            // array, 1 the max value, 2 the max index, 3 the min value and 4 the min index.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData(
                                    "array",
                                    0,
                                    0,
                                    true, false, true, false, false, false, false,
                                    PFTypes.DoubleAnalogWaveform,
                                    new SideIndex(TerminalSide.Left, 0)),
                
                new TypeSpecificTerminalData(
                                    "max value",
                                    1,
                                    0,
                                    false, true, false, false, false, false, false,
                                    PFTypes.Double,
                                    new SideIndex(TerminalSide.Right, 0)),
                
                new TypeSpecificTerminalData(
                                    "max index(es)",
                                    2,
                                    0,
                                    false, true, false, false, false, false, false,
                                    PFTypes.Int32,
                                    new SideIndex(TerminalSide.Right, 1)),
                
                new TypeSpecificTerminalData(
                                    "min value",
                                    3,
                                    0,
                                    false, true, false, false, false, false, false,
                                    PFTypes.Double,
                                    new SideIndex(TerminalSide.Right, 2)),
                
                new TypeSpecificTerminalData(
                                    "min index(es)",
                                    4,
                                    0,
                                    false, true, false, false, false, false, false,
                                    PFTypes.Int32,
                                    new SideIndex(TerminalSide.Right, 3)),
                
            };


            // This data points at the ArrayMaxAndMin primitive and reuses StaticResourceId, so
            // ResourceId and this data always agree.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.ArrayMaxAndMinPrimitive,
                                                          11,
                                                          /*name*/ "Array Max & Min",
                                                          /*resourceId*/ StaticResourceId,
                                                          /*maxGroup*/ 5,
                                                          /*maxGroupIndex*/ 1,
                                                          /*groupDepth*/ 4,
                                                          /*minFinalTerminalId*/ 4808,
                                                          /*resizeChunksX*/ 8,
                                                          /*resizeChunksY*/ 2,
                                                          /*embedTerminalOffsetsInResourceString*/ false,
                                                          /*terminalData*/ _terminalData,
                                                          false,
                                                          false,
                                                          false);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="WaveformArrayMaxAndMinPluginNode"/> class.
        /// </summary>
        private WaveformArrayMaxAndMinPluginNode(Diagram diagram) : base(diagram, GetTerminalInfo(_terminalData)) { }

        /// <summary>
        /// Creates a new instance of the <see cref="WaveformArrayMaxAndMinPluginNode"/> class.
        /// </summary>
        /// <param name="newParentDiagram">The diagram to put the node in.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">A copy info object</param>
        private WaveformArrayMaxAndMinPluginNode(Diagram newParentDiagram, WaveformArrayMaxAndMinPluginNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        #endregion

        #region Static Constructors
        /// <summary>
        /// Create an instance of the Array Max And Min primitive.
        /// </summary>
        /// <param name="diagram">The diagram to put the node in.</param>
        /// <returns> A new instance of the <see cref="WaveformArrayMaxAndMinPluginNode"/> class. </returns>
        public static WaveformArrayMaxAndMinPluginNode Create(Diagram diagram)
        {
            // Terminals are built from the shared static table, so every instance has the same
            // five terminals in the same order.
            return new WaveformArrayMaxAndMinPluginNode(diagram);
        }
        #endregion

        #region TypeSpecificPrimitiveData
        /// <summary>
        /// Get the specific primitive resource ID
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// Get the type specific primitive data
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData { get { return _primitiveData; } }

        /// <summary>
        /// Get the type specific primitive data
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData { get { return StaticTypeSpecificData; } }
        #endregion

        #region TypeSpecificTerminalData
        /// <summary>Retrieves type specific terminal data for a specific terminal.</summary>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only indexes 0 to 4 are valid, one for each entry in _terminalData; any other index
            // fails verification before the list is read.
            Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>Retrieves type specific terminal data for a specific terminal.</summary>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }
        #endregion

        #region Copy

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy uses the copy constructor, so it takes its terminals from the node being
            // copied rather than from the static table.
            return new WaveformArrayMaxAndMinPluginNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion
        #region Public Members

        /// <summary>
        /// Time domain data representing an analog waveform or analog waveform array
        /// </summary>
        public Terminal ArrayTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// A double value
        /// </summary>
        public Terminal MaxValueTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The index(es) of the maximum value
        /// </summary>
        public Terminal MaxIndexTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// A double value
        /// </summary>
        public Terminal MinValueTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The index(es) of the minumum value
        /// </summary>
        public Terminal MinIndexTerminal
        {
            get { return Terminals[4]; }
        }

        #endregion

        #region Overrides

        /// <summary>Indicates when this node needs to decompose.</summary>
        /// <param name="targetInfo">Note that this may be null in alternate phase compilations.  In such cases, you must not rely on targetInfo being non-null.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is always replaced before optimization, so optimizers only ever see the
            // property node and primitive built in DecomposeAsync.
            return DecomposeStrategy.BeforeOptimization;
        }
        #endregion

        #region IOverloadGroup members

        /// <summary>A string that identifies an overload group. This can be any arbitrary string.</summary>
        public string OverloadGroup
        {
            get { return "NI:ArrayMaxAndMin"; }
        }

        /// <summary>
        /// Uniquely identifies an inline node within an overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformArrayMaxAndMinPluginNode).ToString(); }
        }

        /// <summary>
        /// By what member was this to an overload group
        /// </summary>
        public Node OriginalNode { get; set; }

        #endregion

        #region Wire Helpers

        /// <summary>Gets the side index from terminal.</summary>
        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // The side index is looked up in the same static table that set each terminal's
            // position.
            return GetSideIndexFromTerminalHelper(_terminalData, terminal);
        }
        #endregion

        #region Type Propagation

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
                                                      CompileCancellationToken cancellationToken)
        {
            // The array input is required; if it is unwired an error is attached here, but the
            // output types are still set below.
            SemanticAnalysisTools.TestRequiredTerminalConnected(ArrayTerminal);
            SemanticAnalysisTools.PullInputType(ArrayTerminal);

            // The outputs start with default types so they are valid even when the input type is
            // rejected.
            MaxIndexTerminal.DataType = PFTypes.Int32;
            MinIndexTerminal.DataType = PFTypes.Int32;
            MaxValueTerminal.DataType = PFTypes.Double;
            MinValueTerminal.DataType = PFTypes.Double;

            // A complex waveform is flagged as a type conflict, and the input is then forced to a
            // double waveform so later steps see a supported type.
            if (ArrayTerminal.DataType.IsComplexAnalogWaveform())
            {
                DfirMessageHelper.SetDfirMessage(ArrayTerminal,
                    TerminalUserMessages.CreateTypeConflictMessage(ArrayTerminal.DataType, PFTypes.DoubleAnalogWaveform));
                ArrayTerminal.DataType = PFTypes.DoubleAnalogWaveform;
            }
            else if (ArrayTerminal.DataType.IsAnalogWaveform())
            {
                // If the data type of the Array terminal is an analogwaveform, set wdt to the sample
                MaxValueTerminal.DataType = ArrayTerminal.DataType.GetAnalogWaveformSampleType();
                // Min follows Max, so both value outputs keep the same sample type.
                MinValueTerminal.DataType = MaxValueTerminal.DataType;
            }
            else
            {
                // Any type that is not an analog waveform falls back to a double waveform; no
                // message is set for this case.
                ArrayTerminal.DataType = PFTypes.DoubleAnalogWaveform;
            }

            return AsyncHelpers.CompletedTask;
        }

        #endregion

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
                                            CompileCancellationToken cancellationToken)
        {
            // With no output wired there is nothing to compute, so no replacement code is built.
            if (!MaxValueTerminal.IsConnected && !MaxIndexTerminal.IsConnected && !MinValueTerminal.IsConnected && !MinIndexTerminal.IsConnected)
            {
                // Don't decompose if all of the terminals are unwired
                return AsyncHelpers.CompletedTask;
            }

            // The property node reads the waveform's "Y" samples as a 1D double array. It takes
            // its instance type from the wired source, so it is not fixed to a double waveform.
            PropertyNode propertyNode = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, new string[] { "Y" });
            terminalAssociator.AssociateTerminalByName(ArrayTerminal.Name, propertyNode.InstanceInTerminal);
            ArrayMaxAndMinPrimitive primitive = ArrayMaxAndMinPrimitive.Create(diagram);
            // The primitive works on the plain sample array, so indexes it returns are sample
            // positions within Y.
            WiringHelpers.WireTogether(propertyNode.PropertyItems[0].Terminal, primitive.ArrayTerminal);
            // Terminals are matched by name, so the order of these four calls does not matter.
            terminalAssociator.AssociateTerminalByName(MaxValueTerminal.Name, primitive.MaxValueTerminal);
            terminalAssociator.AssociateTerminalByName(MinValueTerminal.Name, primitive.MinValueTerminal);
            terminalAssociator.AssociateTerminalByName(MinIndexTerminal.Name, primitive.MinIndexTerminal);
            terminalAssociator.AssociateTerminalByName(MaxIndexTerminal.Name, primitive.MaxIndexTerminal);

            return AsyncHelpers.CompletedTask;
        }


        /// <summary>
        /// The resource ID of this primitive.
        /// </summary>
        public const int StaticResourceId = 1907;
    }
}
