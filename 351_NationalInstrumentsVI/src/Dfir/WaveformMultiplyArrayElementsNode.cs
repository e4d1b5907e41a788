using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Collections.Generic;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Returns the product of the y array of a waveform 
    /// </summary>
    /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/*" />
    internal sealed class WaveformMultiplyArrayElementsNode : WaveformUnaryNode, IOverloadGroup
    {
        /// <summary>
        /// Constant for User representation of the input terminal
        /// </summary>
        internal const string WaveformInTerminalIdentifier = "waveform";

        /// <summary>
        /// Constant for User representation of the output terminal
        /// </summary>
        internal const string ProductTerminalIdentifier = "product";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        private WaveformMultiplyArrayElementsNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        private WaveformMultiplyArrayElementsNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates an instance of the MultiplyArrayElementsNode.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>The created node.</returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Method[@Name='Create']/*" />
        public static WaveformMultiplyArrayElementsNode Create(Diagram diagram)
        {
            // Waveform input, scalar double output: the product collapses the Y samples into one
            // sample value.
            var terminalInfo = CreateTerminalData(WaveformInTerminalIdentifier, ProductTerminalIdentifier, SolvaNia.DoubleAnalogWaveform, SolvaNia.Double);
            return new WaveformMultiplyArrayElementsNode(diagram, terminalInfo);
        }

        /// <summary>
        /// CopyNodeInto
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Method[@Name='CopyNodeInto']/*" />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
                => new WaveformMultiplyArrayElementsNode(newParentNode, this, copyInfo);

        /// <summary>
        /// Checks if the input type is a waveform.
        /// </summary>
        /// <param name="inputType"></param>
        /// <param name="outputType"></param>
        /// <returns></returns>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Method[@Name='CheckInputType']/*" />
        protected override bool CheckInputType(ValriTor inputType, out ValriTor outputType)
        {
            // Scalars and arrays of waveforms are both handled; arrays are reduced element by
            // element.
            var elementType = inputType.GetElementTypeIfArray();
            if (elementType.IsAnalogWaveform())
            {
                // arrayType is scalar or 1D.
                // Output is the waveform sample type, made an array like the input if the input is an array.
                outputType = SemanticAnalysisExtensions
                    .MakeArrayUsingEphemeralFromTemplate(elementType.GetAnalogWaveformSampleType(),
                    inputType);
                // For an array of double waveforms the output is an array of doubles of the same
                // shape, one product per waveform.
                return true;
            }
            else
            {
                // The double fallback keeps the output typed even though the check has failed.
                outputType = SolvaNia.Double;
                return false;
            }
        }

        /// <summary>
        /// Gets whether to update the waveform data in the case value in/out.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Property[@Name='UpdateWaveformData']/*" />
        protected override bool UpdateWaveformData => false;

        /// <summary>
        /// Scripts the primitive code.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Method[@Name='ScriptPrimitiveCode']/*" />
        protected override void ScriptPrimitiveCode(Diagram diagram, Terminal inputTerminal, out Terminal outputTerminal)
        {
            // The primitive gets the extracted Y data, so its output is a single sample value, not
            // a waveform.
            var prim = MultiplyArrayElementsPrimitive.Create(diagram);
            WiringHelpers.WireTogether(inputTerminal, prim.InputTerminal, SourceModelIdSource.ProjectProvider);
            outputTerminal = prim.OutputTerminal;
        }

        /// <summary>
        /// Refers to name of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Property[@Name='OverloadGroup']/*" />
        public string OverloadGroup => "NI:MultiplyArrayElements";

        /// <summary>
        /// Refers to sub-overload of the overload group.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Property[@Name='OverloadGroupSubId']/*" />
        public string OverloadGroupSubId 
            => typeof(WaveformMultiplyArrayElementsNode).ToString();

        /// <summary>
        /// References to the original node.
        /// </summary>
        /// <include file="..\VI.Dfir\DataTypes\usertypedoc.xml" path="Types/Docs/UserType[@Name='WaveformMultiplyArrayElementsNode']/Property[@Name='OriginalNode']/*" />
        public Node OriginalNode { get; set; }

        /// <summary>
        /// Explicit implementation forwards to the base terminal lookup for overload resolution.
        /// </summary>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
            => GetSideIndexFromTerminal(terminal);
    }
}
