using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers of the labels of diagram elements.
    /// </summary>
    public static class LabelHelpers
    {
        /// <summary>
        /// Shows or hides a node's label; a node without a label is given one when it is shown.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="visible">Whether the label is shown.</param>
        public static void SetLabelVisible(this Node node, bool visible)
        {
            var label = node.Label;
            if (label == null)
            {
                if (!visible)
                {
                    return;
                }
                label = new DiagramLabel();
                node.AddComponent(label);
            }
            label.Visible = visible;
        }

        /// <summary>
        /// Gets the bounds of a node widened to take in its labels (the labels it owns), in the coordinates of the
        /// node's parent.
        /// </summary>
        public static SMRect GetUnionBoundsFromLabelAndNode(Node node)
        {
            var viewNode = node as IViewElement;
            if (viewNode == null)
            {
                return SMRect.EmptySMRect;
            }
            var rect = viewNode.Bounds;
            var parent = viewNode.GetParent();
            foreach (var label in node.Components.OfType<DiagramLabel>().OfType<IViewElement>())
            {
                rect.Union(label.TransformRect(new SMRect(0, 0, label.Width, label.Height), parent));
            }
            return rect;
        }
    }
}
