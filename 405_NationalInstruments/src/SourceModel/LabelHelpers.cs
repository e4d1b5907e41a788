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

        /// <summary>Gets where a node's label stands (<see cref="LabelPosition.Default"/> when the node has no label).</summary>
        /// <param name="node">The node.</param>
        /// <returns>The position.</returns>
        public static LabelPosition GetLabelPosition(this Node node)
        {
            return node.Label?.Position ?? LabelPosition.Default;
        }

        /// <summary>
        /// Puts a node's label at a side of the node: the label keeps its size and is moved beside the node's bounds
        /// (above for the default position and top left, level with the node for left and right, below for bottom;
        /// beside a data accessor means to its right). A node without a label is left as it is.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="position">The position.</param>
        public static void SetLabelPosition(this Node node, LabelPosition position)
        {
            var label = node.Label;
            if (label == null)
            {
                return;
            }
            label.Position = position;
            var bounds = node.Bounds;
            var size = label.Bounds;
            float left, top;
            switch (position)
            {
                case LabelPosition.Left:
                    left = bounds.Left - size.Width;
                    top = bounds.Top;
                    break;
                case LabelPosition.Right:
                case LabelPosition.NearDataAccessor:
                    left = bounds.Right;
                    top = bounds.Top;
                    break;
                case LabelPosition.Bottom:
                    left = bounds.Left;
                    top = bounds.Bottom;
                    break;
                case LabelPosition.TopLeft:
                    left = bounds.Left - size.Width;
                    top = bounds.Top - size.Height;
                    break;
                default:
                    left = bounds.Left;
                    top = bounds.Top - size.Height;
                    break;
            }
            label.Bounds = new SMRect(left, top, size.Width, size.Height);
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
