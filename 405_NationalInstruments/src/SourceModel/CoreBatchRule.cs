using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The core rules of diagrams. A place-resize (an element placed and sized in one gesture, as a structure drawn
    /// around other elements) is marked on its transaction with the tag named <see cref="PlaceResizeTagName"/>.
    /// </summary>
    public partial class CoreBatchRule : ModelBatchRule
    {
        /// <summary>
        /// Keeps the nodes whose bounds the transaction changed at least their minimum size (written new: the rule the
        /// definitions add; it grows a node made smaller than its minimum back to it), then lets the nested diagrams of
        /// resized structures rearrange their elements (<see cref="ArrangeNestedDiagrams"/>).
        /// </summary>
        public override void ExecuteRule(IEnumerable<TransactionItem> items, IRuleExecuteContext context)
        {
            var nodes = items.Where(item => item.PropertyName == nameof(Node.Bounds)).Select(item => item.TargetElement).OfType<Node>().Distinct().ToList();
            foreach (var node in nodes)
            {
                var minimum = node.MinimumSize;
                if (node.Width < minimum.Width || node.Height < minimum.Height)
                {
                    node.Bounds = new SMRect(node.Left, node.Top, System.Math.Max(node.Width, minimum.Width), System.Math.Max(node.Height, minimum.Height));
                }
            }
            ArrangeNestedDiagrams(items, context);
        }

        /// <summary>
        /// Sizes a panel around its children: its width and height reach the children's right and bottom edges (their
        /// positions are relative to the panel) plus the margin, and never fall below the minimum size. Set in the
        /// current transaction.
        /// </summary>
        /// <param name="parent">The panel.</param>
        /// <param name="minimumSize">The smallest size the panel is given.</param>
        /// <param name="margin">The room kept beyond the children's right and bottom edges.</param>
        public static void AutoAdjustParentBoundsAroundChildren(LayoutControlModel parent, SMSize minimumSize, float margin = 0)
        {
            var width = minimumSize.Width;
            var height = minimumSize.Height;
            foreach (var child in parent.Children)
            {
                width = System.Math.Max(width, (float)(child.Left + child.Width + margin));
                height = System.Math.Max(height, (float)(child.Top + child.Height + margin));
            }
            if (parent.Width != width || parent.Height != height)
            {
                parent.Bounds = new SMRect(parent.Left, parent.Top, width, height);
            }
        }

        /// <summary>The name of the tag that marks a place-resize.</summary>
        public const string PlaceResizeTagName = "NI.PF.PlaceResize";

        /// <summary>Gets whether the transaction (or the context its rules run in) is a place-resize.</summary>
        /// <param name="owner">The owner of the transaction's tags.</param>
        public static bool IsPlaceResize(ITagCollectionOwner owner)
        {
            return owner != null && owner.HasTag(PlaceResizeTagName);
        }
    }
}
