/*
 * Supplies the images for a growable logical exclusive-or node. In icon view, once the node is
 * taller than its minimum, RenderData first yields three stretched backdrop pieces (a left piece,
 * a left bar and a right piece), then the XOR background and glyph. IconData picks a NOT XOR or an
 * XOR background from the output terminal's inverted flag, then adds the same glyph. Both are
 * iterators, so each enumeration reflects the current bounds and inversion.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for the Primitive LogicalExclusiveOr node
    /// </summary>
    public sealed class LogicalExclusiveOrViewModel : GrowableArithmeticViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalExclusiveOrViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public LogicalExclusiveOrViewModel(LogicalExclusiveOr element) :
            base(element)
        {
        }

        /// <summary>
        /// Gets the ExclusiveOr primitive.
        /// </summary>
        /// <value>
        /// The ExclusiveOr primitive.
        /// </value>
        public LogicalExclusiveOr LogicalExclusiveOr
        {
            // Casts the base Element. The constructor only accepts a LogicalExclusiveOr, so the
            // cast holds for elements set through it.
            get { return (LogicalExclusiveOr)Element; }
        }

        /// <summary>
        /// Gets the render data.
        /// </summary>
        /// <value>
        /// The render data.
        /// </value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                if (IsIconView)
                {
                    // The backdrop appears only when the height exceeds the minimum by more than
                    // 0.1. For example, with a minimum of 40, a height of 40.05 shows none, while
                    // 40.2 shows all three pieces.
                    if (Bounds.Height > MinimumSize.Height + 0.1)
                    {
                        // The three backdrop pieces are yielded in a fixed order: left piece, then
                        // left bar, then right piece.
                        var firstLeftBackdropImage = new ViewModelImageData(this);
                        firstLeftBackdropImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ExclusiveOrGrowableBackground-Left");
                        firstLeftBackdropImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                        firstLeftBackdropImage.VerticalAlignment = VerticalAlignment.Stretch;
                        firstLeftBackdropImage.Stretch = Stretch.Fill;
                        firstLeftBackdropImage.Slicing = new Thickness(2, 1, 1, 2);
                        // Thickness order is left, top, right, bottom. The left piece starts 18.5
                        // units down, and its bottom margin of -0.5 lets it run half a unit past
                        // the node's bottom edge.
                        firstLeftBackdropImage.Margin = new Thickness(0, 18.5, 0, -0.5);

                        yield return firstLeftBackdropImage;

                        // The bar uses the same stretch and slicing as the left piece but starts
                        // one unit higher, at 17.5.
                        var secondLeftBackdropImage = new ViewModelImageData(this);
                        secondLeftBackdropImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ExclusiveOrGrowableBackground-Left-Bar");
                        secondLeftBackdropImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                        secondLeftBackdropImage.VerticalAlignment = VerticalAlignment.Stretch;
                        secondLeftBackdropImage.Stretch = Stretch.Fill;
                        secondLeftBackdropImage.Slicing = new Thickness(2, 1, 1, 2);
                        // The top margin here differs from the first left piece by exactly one
                        // unit, which offsets the two left images vertically.
                        secondLeftBackdropImage.Margin = new Thickness(0, 17.5, 0, -0.5);
                        yield return secondLeftBackdropImage;

                        // The right piece has its own slicing (2, 1, 2, 10) and starts 10 units
                        // down.
                        var rightBackdropImage = new ViewModelImageData(this);
                        rightBackdropImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/ExclusiveOrGrowableBackground-Right");
                        rightBackdropImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                        rightBackdropImage.VerticalAlignment = VerticalAlignment.Stretch;
                        rightBackdropImage.Stretch = Stretch.Fill;
                        rightBackdropImage.Slicing = new Thickness(2, 1, 2, 10);
                        // The right margin of 1 keeps this piece one unit in from the node's right
                        // edge, unlike the OR node's right piece, which has none.
                        rightBackdropImage.Margin = new Thickness(0, 10, 1, 0);
                        yield return rightBackdropImage;
                    }
                }

                // The background and glyph are yielded in every view, after any backdrop pieces.
                var backgroundImage = new ViewModelImageData(this);
                backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveXor");
                yield return backgroundImage;

                var contentImage = new ViewModelImageData(this);
                contentImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalExclusiveOr");
                yield return contentImage;
            }
        }

        /// <summary>
        /// Gets the icon data.
        /// </summary>
        /// <value>
        /// The icon data.
        /// </value>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                var backgroundImage = new ViewModelIconData(this);
                // Only the background depends on inversion; the glyph yielded below is the same
                // for XOR and NOT XOR.
                if (LogicalExclusiveOr.OutputTerminal.Inverted)
                {
                    backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveNotXor");
                }
                else
                {
                    backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveXor");
                }
                yield return backgroundImage;

                // The icon glyph uses the same resource as the diagram glyph in RenderData.
                var contentImage = new ViewModelIconData(this);
                contentImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalExclusiveOr");
                yield return contentImage;
            }
        }
    }
}
