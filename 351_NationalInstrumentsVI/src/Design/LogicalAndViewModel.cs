/*
 * Supplies the images for a growable logical AND node. RenderData adds a stretched backdrop in
 * icon view once the node is taller than its minimum, then yields the AND background and glyph.
 * IconData picks a NAND or an AND background depending on whether the output terminal is inverted,
 * then adds the same glyph. Both are iterators, so each enumeration rebuilds the images from the
 * current bounds and inversion state.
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
    /// View model for the Primitive LogicalAnd node
    /// </summary>
    public sealed class LogicalAndViewModel : GrowableArithmeticViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalAndViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public LogicalAndViewModel(LogicalAnd element) :
            base(element)
        {
        }

        /// <summary>
        /// Gets the And primitive.
        /// </summary>
        /// <value>
        /// The And primitive.
        /// </value>
        public LogicalAnd LogicalAnd
        {
            // Casts the base Element. The constructor only accepts a LogicalAnd, so the cast holds
            // for elements set through it.
            get { return (LogicalAnd)Element; }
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
                    // The 0.1 tolerance keeps a node at or just above its minimum free of the
                    // backdrop. For example, with a minimum height of 40, a height of 40.05 draws
                    // no backdrop, while 40.2 does.
                    if (Bounds.Height > MinimumSize.Height + 0.1)
                    {
                        var backdropImage = new ViewModelImageData(this);
                        backdropImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/Grow_LogicalAnd_Background");
                        backdropImage.HorizontalAlignment = HorizontalAlignment.Stretch;
                        backdropImage.VerticalAlignment = VerticalAlignment.Stretch;
                        backdropImage.Stretch = Stretch.Fill;
                        // Thickness takes left, top, right, bottom, so the stretched backdrop
                        // starts 10 units below the node's top edge. Slicing uses the same order.
                        backdropImage.Margin = new Thickness(0, 10, 0, 0);
                        backdropImage.Slicing = new Thickness(1, 1, 9, 10);

                        yield return backdropImage;
                    }
                }

                // The background and glyph are yielded in every view, after the backdrop when
                // there is one.
                var backgroundImage = new ViewModelImageData(this);
                backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveAnd");
                yield return backgroundImage;

                var contentImage = new ViewModelImageData(this);
                contentImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalAnd");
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
                // for AND and NAND.
                if (LogicalAnd.OutputTerminal.Inverted)
                {
                    backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveNand");
                }
                else
                {
                    backgroundImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Palette/Backgrounds/PrimitiveAnd");
                }
                yield return backgroundImage;

                var contentImage = new ViewModelIconData(this);
                contentImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "/Resources/Diagram/Nodes/LogicalAnd");
                yield return contentImage;
            }
        }
    }
}
