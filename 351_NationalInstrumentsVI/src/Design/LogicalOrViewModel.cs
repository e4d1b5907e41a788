/*
 * Supplies the images for a growable logical OR node. In icon view, once the node is taller than
 * its minimum, RenderData yields a left and a right stretched backdrop piece, then the OR
 * background and glyph. IconData picks a NOT OR or an OR background depending on whether the
 * output terminal is inverted, then adds the same glyph. Both are iterators, so every enumeration
 * reads the current bounds and inversion state.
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
    /// View model for the Primitive LogicalOr node
    /// </summary>
    public sealed class LogicalOrViewModel : GrowableArithmeticViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalOrViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public LogicalOrViewModel(LogicalOr element) :
            base(element)
        {
        }

        /// <summary>
        /// Gets the Or primitive.
        /// </summary>
        /// <value>
        /// The Or primitive.
        /// </value>
        public LogicalOr LogicalOr
        {
            // Casts the base Element. The constructor only accepts a LogicalOr, so the cast holds
            // for elements set through it.
            get { return (LogicalOr)Element; }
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
                    // The 0.1 tolerance means a node must be clearly taller than its minimum
                    // before the backdrop shows. For example, with a minimum of 40, a height of
                    // 40.05 gives none, while 40.2 gives both pieces.
                    if (Bounds.Height > MinimumSize.Height + 0.1)
                    {
                        // The left piece is yielded before the right piece, and both come before
                        // the background and glyph.
                        var leftBackdropImage = new ViewModelImageData(this);
                        leftBackdropImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalOrGrowableBackground-Left");
                        leftBackdropImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                        leftBackdropImage.VerticalAlignment = VerticalAlignment.Stretch;
                        leftBackdropImage.Stretch = Stretch.Fill;
                        leftBackdropImage.Slicing = new Thickness(2, 1, 1, 2);
                        // Thickness order is left, top, right, bottom. The piece starts 18.5 units
                        // down, and the bottom margin of -0.5 lets it overhang the node's bottom
                        // by half a unit.
                        leftBackdropImage.Margin = new Thickness(0, 18.5, 0, -0.5);
                        
                        yield return leftBackdropImage;

                        // The right piece uses a larger bottom slice (10) than the left piece (2).
                        var rightBackdropImage = new ViewModelImageData(this);
                        rightBackdropImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalOrGrowableBackground-Right");
                        rightBackdropImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                        rightBackdropImage.VerticalAlignment = VerticalAlignment.Stretch;
                        rightBackdropImage.Stretch = Stretch.Fill;
                        rightBackdropImage.Slicing = new Thickness(2, 1, 2, 10);
                        // The right piece starts 10 units below the top and reaches the node's
                        // right and bottom edges with no margin.
                        rightBackdropImage.Margin = new Thickness(0, 10, 0, 0);
                        yield return rightBackdropImage;
                    }
                }

                // The background and glyph are yielded in every view, whether or not the backdrop
                // was drawn.
                var backgroundImage = new ViewModelImageData(this);
                backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveOr");
                yield return backgroundImage;

                var contentImage = new ViewModelImageData(this);
                contentImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalOr");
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
                // Only the background depends on inversion; the glyph yielded below is shared by
                // OR and NOT OR.
                if (LogicalOr.OutputTerminal.Inverted)
                {
                    backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveNotOr");
                }
                else
                {
                    backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveOr");
                }
                yield return backgroundImage;

                // The icon glyph uses the same resource as the diagram glyph in RenderData.
                var contentImage = new ViewModelIconData(this);
                contentImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalOr");
                yield return contentImage;
            }
        }
    }
}
