using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the check a container's size rule makes when a resize shrinks the container (362's control container
    // rule for clusters and tab pages). A child that no longer fits is recorded on the transaction as a too-small resize
    // (the older source model's "ResizeNodeTooSmall" tag with the amount the resize failed by), for the interactive
    // resize that made the transaction to read.
    public partial class CoreBatchRule
    {
        /// <summary>
        /// Checks whether a child still fits into the bounds its container was resized to, on the axes the container
        /// shrank along; a child that does not is recorded on the transaction with a <see cref="ResizeTooSmallTag"/>.
        /// </summary>
        /// <param name="context">The context of the rule that checks.</param>
        /// <param name="containerBounds">The container's new bounds (the room its children have).</param>
        /// <param name="checkWidth">Whether the container shrank in width.</param>
        /// <param name="checkHeight">Whether the container shrank in height.</param>
        /// <param name="child">The child, placed relative to the container.</param>
        /// <returns>Whether the resize is too small for the child.</returns>
        public static bool CheckForResizeTooSmall(IRuleExecuteContext context, SMRect containerBounds, bool checkWidth, bool checkHeight, IViewElement child)
        {
            var deltaX = checkWidth ? GetShortfall(child.Left, child.Width, containerBounds.Width) : 0;
            var deltaY = checkHeight ? GetShortfall(child.Top, child.Height, containerBounds.Height) : 0;
            if (deltaX == 0 && deltaY == 0)
            {
                return false;
            }
            var tag = TagCollectionHelpers.GetFirstTag<ResizeTooSmallTag>(context.ParentTransaction);
            if (tag == null)
            {
                context.ParentTransaction.AddTag(new ResizeTooSmallTag(new SMPoint(deltaX, deltaY)));
            }
            else
            {
                // The largest shortfall on each axis is kept.
                tag.Delta = new SMPoint(System.Math.Max(tag.Delta.X, deltaX), System.Math.Max(tag.Delta.Y, deltaY));
            }
            return true;
        }

        // How far a child at start with the given extent lies outside room: the part before zero, else the part past the
        // end; zero when it fits.
        private static double GetShortfall(double start, double extent, double room)
        {
            if (start < 0)
            {
                return -start;
            }
            var over = start + extent - room;
            return over > 0 ? over : 0;
        }
    }

    /// <summary>
    /// Marks a transaction whose resize left a container too small for a child, with how much room was missing.
    /// </summary>
    public sealed class ResizeTooSmallTag : BasicTag
    {
        /// <summary>The name of the tag.</summary>
        public const string ResizeTooSmallTagName = "ResizeNodeTooSmall";

        /// <summary>Initializes a new instance of the <see cref="ResizeTooSmallTag"/> class.</summary>
        /// <param name="delta">How much room was missing in width (X) and height (Y).</param>
        public ResizeTooSmallTag(SMPoint delta)
            : base(ResizeTooSmallTagName)
        {
            Delta = delta;
        }

        /// <summary>Gets or sets how much room was missing in width (X) and height (Y).</summary>
        public SMPoint Delta { get; set; }
    }
}
