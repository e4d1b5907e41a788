namespace NationalInstruments.VI.Dfir
{
    using System.Collections.Generic;
    using NationalInstruments.CommonModel;
    using Dfir = NationalInstruments.Dfir;
    using SourceModelIdSource = NationalInstruments.Dfir.SourceModelIdSource;

    /// <summary>
    /// A node that performs wf+1. Written new: the Increment waveform node (351's WaveformIncrement) creates it and no
    /// part holds it; it follows its sibling <see cref="WaveformDecrementNode"/>.
    /// </summary>
    public sealed class WaveformIncrementNode : WaveformUnaryNode, Dfir.IOverloadGroup
    {
        private WaveformIncrementNode(Dfir.Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo) { }

        private WaveformIncrementNode(Dfir.Node parentNode, Dfir.Plugin.PluginNode nodeToCopy, Dfir.NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Creates a <see cref="WaveformIncrementNode"/> in the specified diagram.
        /// </summary>
        /// <param name="diagram"><see cref="Dfir.Diagram"/> in which to create the node.</param>
        public static WaveformIncrementNode Create(Dfir.Diagram diagram)
        {
            IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo = CreateTerminalData("x", "x+1");
            return new WaveformIncrementNode(diagram, terminalInfo);
        }

        /// <inheritdoc/>
        protected override Dfir.Node CopyNodeInto(Dfir.Node newParentNode, Dfir.NodeCopyInfo copyInfo)
        {
            return new WaveformIncrementNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        protected override void ScriptPrimitiveCode(Dfir.Diagram diagram, Dfir.Terminal inputTerminal, out Dfir.Terminal outputTerminal)
        {
            var op = Dfir.IncrementPrimitive.Create(diagram);
            Dfir.WiringHelpers.WireTogether(inputTerminal, op.InputTerminal, SourceModelIdSource.GraphicSource);
            outputTerminal = op.OutputTerminal;
        }

        /// <inheritdoc/>
        public string OverloadGroup { get { return "NI:Increment"; } }

        /// <inheritdoc/>
        public string OverloadGroupSubId { get { return typeof(WaveformIncrementNode).ToString(); } }

        /// <inheritdoc/>
        public Dfir.Node OriginalNode { get; set; }

        /// <inheritdoc/>
        NationalInstruments.CommonModel.SideIndex Dfir.IOverloadGroup.GetSideIndexFromTerminal(Dfir.Terminal terminal)
        {
            return base.GetSideIndexFromTerminal(terminal);
        }
    }
}
