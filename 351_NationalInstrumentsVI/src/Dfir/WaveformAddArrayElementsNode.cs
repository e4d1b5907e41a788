using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary> Plugin node for the Dfir.AddArrayElementsPrimitive </summary>
    internal sealed class WaveformAddArrayElementsNode : WaveformUnaryNode, IOverloadGroup
    {
        internal const string InputTerminalIdentifier = "waveform";
        internal const string OutputTerminalIdentifier = "sum";

        private WaveformAddArrayElementsNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) :
            base(parentNode, terminalInfo)
        {
        }

        private WaveformAddArrayElementsNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary> Creates a new instance of the <see cref="WaveformAddArrayElementsNode"/>.</summary>
        public static WaveformAddArrayElementsNode Create(Diagram diagram)
        {
            // The default types are given explicitly because the output is a scalar sum, not a
            // waveform like the input.
            var terminalInfo = CreateTerminalData(InputTerminalIdentifier, OutputTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Double);
            return new WaveformAddArrayElementsNode(diagram, terminalInfo);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveformAddArrayElementsNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            ValriTor elementType = inputType.GetElementTypeIfArray();
            if (elementType.IsAnalogWaveform())
            {
                // The output is the waveform's sample type, made into an array shaped like the
                // input when the input is an array. A single double waveform therefore yields a
                // double, and an array of double waveforms yields an array of doubles.
                outputType = elementType.GetAnalogWaveformSampleType().MakeArrayUsingEphemeralFromTemplate(inputType);
                return true;
            }
            else
            {
                // On failure the output falls back to a plain double, matching the default output
                // type passed in Create.
                outputType = SolvaNia.Double;
                return false;
            }
        }

        /// <summary>Returns false because it should not overwrite its output's y/delta t/t0 properties.</summary>
        protected override bool UpdateWaveformData => false;

        /// <summary> Implements the function of the primitive that this node scripts to.</summary>
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            AddArrayElementsPrimitive addArrayElementsPrimitive = AddArrayElementsPrimitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, addArrayElementsPrimitive.InputTerminal, SourceModelIdSource.Propagated);
            outputTerminal = addArrayElementsPrimitive.OutputTerminal;
        }

        #region IOverloadGroup Implementation

        /// <summary>Gets the overload group identifier that should be used by members of this overload group, NOT including an instance name.</summary>
        public string OverloadGroup
        {
            get
            {
                // This must match the identifier used by the other members of the add array
                // elements overload group.
                return "NI:AddArrayElements";
            }
        }

        /// <summary>Gets the instance specific component id for the group member.</summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformAddArrayElementsNode).ToString(); }
        }

        /// <summary> Refers to the interpreted or original node that is connected to the built-in MocNode. </summary>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Gets the side index for the given terminal.
        /// </summary>
        /// <param name="terminal">Terminal that may be one of this node's terminals.</param>
        /// <returns>
        /// Side index for <paramref name="terminal"/> if it is a terminal of this node; otherwise SideIndex.Invalid.
        /// </returns>
        /// <remarks>Used to disambiguate overload candidates based on the structure to which they are wired.</remarks>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return base.GetSideIndexFromTerminal(terminal);
        }

        #endregion
    }
}
