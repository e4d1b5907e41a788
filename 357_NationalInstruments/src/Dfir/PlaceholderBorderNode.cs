using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Written new (the VI model's placeholder border node builds it; no part declared it): the compiled form of a border
    /// node that could not be converted; a <see cref="PlaceholderTunnel"/> on one diagram.
    /// </summary>
    public sealed class PlaceholderBorderNode : PlaceholderTunnel
    {
        private PlaceholderBorderNode(
            IEnumerable<CommonPluginNodeTerminalInfo> terminalInfos,
            string originalNodeName,
            string description,
            SourceModel.Direction direction,
            int outerTerminalsCount,
            int innerTerminalsPerDiagramCount,
            bool isSibling)
            : base(terminalInfos, originalNodeName, description, direction, outerTerminalsCount, innerTerminalsPerDiagramCount, isSibling)
        {
        }

        private PlaceholderBorderNode(Structure newParentStructure, PlaceholderBorderNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
        }

        /// <summary>Creates a placeholder border node.</summary>
        /// <param name="parentStructure">The structure (null: the builder places the fragment).</param>
        /// <param name="terminalInfos">The terminals: the outer ones first, then the inner ones.</param>
        /// <param name="originalNodeName">The name of the border node this one stands for.</param>
        /// <param name="description">The message attached to the error.</param>
        /// <param name="direction">The direction of the outer terminals.</param>
        /// <param name="outerTerminalsCount">The number of outer terminals.</param>
        /// <param name="innerTerminalsPerDiagramCount">The number of inner terminals.</param>
        /// <param name="isInput">Whether the terminals are siblings (see <see cref="PlaceholderTunnel.Sibling"/>).</param>
        /// <returns>The border node.</returns>
        public static PlaceholderBorderNode Create(
            Structure parentStructure,
            IEnumerable<CommonPluginNodeTerminalInfo> terminalInfos,
            string originalNodeName,
            string description,
            SourceModel.Direction direction,
            int outerTerminalsCount,
            int innerTerminalsPerDiagramCount,
            bool isInput)
        {
            var borderNode = new PlaceholderBorderNode(terminalInfos, originalNodeName, description, direction, outerTerminalsCount, innerTerminalsPerDiagramCount, isInput);
            borderNode.ReparentIfGiven(parentStructure);
            return borderNode;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PlaceholderBorderNode((Structure)newParentNode, this, copyInfo);
        }
    }
}
