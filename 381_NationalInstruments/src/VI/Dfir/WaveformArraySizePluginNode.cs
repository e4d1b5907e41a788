/*
 * Defines an array-size plugin node for a double analog waveform, with an Int32 "size(s)" output
 * and a waveform input. Type propagation requires the waveform input to be wired and coerces any
 * non-waveform input type to the double analog waveform type. If the size output is wired,
 * semantic analysis replaces the node with a property node that reads the waveform's "Y" array,
 * feeding an ArraySize primitive. The node takes part in the "NI:ArraySize" overload group, so it
 * can stand in for other ArraySize variants.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using SideIndex = NationalInstruments.CommonModel.SideIndex;
using TerminalSide = NationalInstruments.CommonModel.TerminalSide;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// PluginNode for the F# ArraySize (DblAnalogWaveform version).
    /// </summary>
    internal class WaveformArraySizePluginNode : PluginNode, IOverloadGroup
    {
        /// <summary>
        /// These names are declared in Create and used again through Terminal.Name when
        /// DecomposeAsync associates the replacement terminals, so both places must use the same
        /// value.
        /// </summary>
        public const string SizeTerminalId = "size(s)";
        public const string WaveformTerminalId = "waveform";

        public Terminal SizeTerminal
        {
            // The indexes follow the order of the list built in Create: size first, then waveform.
            // Reordering that list changes which terminal each property returns.
            get { return Terminals[0]; }
        }

        public Terminal WaveformTerminal
        {
            get { return Terminals[1]; }
        }

        private WaveformArraySizePluginNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        private WaveformArraySizePluginNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This is the only public way to build the node, because both constructors are private.
        /// The new node is parented to the given diagram.
        /// </summary>
        public static WaveformArraySizePluginNode Create(Diagram diagram)
        {
            var sourceInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = SizeTerminalId,
                    Direction = Direction.Output,
                    DataType = PFTypes.Int32
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = WaveformTerminalId,
                    Direction = Direction.Input,
                    DataType = PFTypes.DoubleAnalogWaveform
                },
            };
            var terminalInfo = new PluginNodeTerminalInfo(sourceInfo);
            return new WaveformArraySizePluginNode(diagram, terminalInfo);
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformArraySizePluginNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // An unwired waveform input is reported here before the pulled type is checked.
            SemanticAnalysisTools.TestRequiredTerminalConnected(WaveformTerminal);
            SemanticAnalysisTools.PullInputTypes(this);
            // Any pulled type that is not an analog waveform, such as a plain numeric, is replaced
            // with the double analog waveform type. An analog waveform of another sample type is
            // kept as it is.
            if (!WaveformTerminal.DataType.IsAnalogWaveform())
            {
                WaveformTerminal.DataType = PFTypes.DoubleAnalogWaveform;
            }
            // The output is Int32 whatever the input is, matching the size terminal declared in
            // Create.
            SizeTerminal.DataType = PFTypes.Int32;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.SemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // just return if none of the node outputs (non error) are wired
            if (!SizeTerminal.IsConnected)
            {
                // With the size unwired, no replacement nodes are scripted and no terminals are
                // associated.
                return AsyncHelpers.CompletedTask;
            }

            var propertyNode = PropertyNode.Create(diagram, PFTypes.DoubleAnalogWaveform, false);
            // The instance type follows the wire that is associated with the instance input,
            // rather than staying fixed at the type given to Create.
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            // The samples of a waveform live in its "Y" field as a one-dimensional double array.
            // Reading them lets the generic array-size primitive do the counting. For example, a
            // waveform holding 100 samples yields 100.
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, PFTypes.DoubleArray1D, "Y");
            var waveformIn = propertyNode.InstanceInTerminal;
            // The node's waveform input is redirected to the property node's instance input.
            terminalAssociator.AssociateTerminalByName(WaveformTerminal.Name, waveformIn);

            var arraySize = ArraySizePrimitive.Create(diagram);
            // PropertyItems[0] is the single "Y" item added above, and it feeds the primitive's
            // array input.
            WiringHelpers.WireTogether(propertyNode.PropertyItems[0].Terminal, arraySize.ArrayTerminal, SourceModelIdSource.NhlDg);
            terminalAssociator.AssociateTerminalByName(SizeTerminal.Name, arraySize.SizeTerminal);

            return AsyncHelpers.CompletedTask;
        }

        #region IOverloadGroup

        public string OverloadGroup
        {
            // Nodes that report the same group name are treated as overloads of one operation, and
            // this group is shared with other ArraySize nodes.
            get { return "NI:ArraySize"; }
        }

        public string OverloadGroupSubId
        {
            // The full type name tells this overload apart from other members of the same group.
            get { return typeof(WaveformArraySizePluginNode).ToString(); }
        }

        public Node OriginalNode { get; set; }

        public SideIndex GetSideIndexFromTerminal(Terminal terminal)
        {
            // Side placement is worked out from the node's own terminal collection by the shared
            // default helper.
            return OverloadHelpers.GetSideIndexFromTerminalDefault(Terminals, terminal);
        }

        #endregion IOverloadGroup
    }
}
