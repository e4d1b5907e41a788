/*
 * Draws the boxes behind highlighted text. For each HighlightTag range that the decoration base
 * class hands to AddAdornment, a semi-transparent bordered box is built to the range's text bounds
 * and placed on the code-highlight adornment layer. The colour and the side edges come from the
 * wrapped CodeHighlightTag, so a piece of a range that lacks the range's start or end is drawn
 * without that side edge. Closing empties the layer and removes the manager's entry from the
 * view's property bag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.TextCode.Editor.Text.Tagging;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class CodeHighlightAdornmentManager : DecorationAdornmentManagerBase<IEditorView, HighlightTag>
    {
        public CodeHighlightAdornmentManager(IEditorView view)
            : base(view, EditorAdornmentLayerDefinitions.CodeHighlight)
        {
        }

        /// <summary>
        /// The same RGB is used twice: the border at alpha 192 of 255 (about 75% opaque) and the
        /// fill at alpha 64 (about 25%). A tag colour of pure red therefore gives a strong red
        /// outline over a faint red wash, and the text stays readable. The box has hit testing off
        /// so clicks reach the editor beneath it.
        /// </summary>
        UIElement GetHighlightingBox(CodeHighlightTag tag, double width, double height)
        {
            var color = tag.Highlight;

            Brush border = new SolidColorBrush(Color.FromArgb(192, color.R, color.G, color.B));
            Brush background = new SolidColorBrush(Color.FromArgb(64, color.R, color.G, color.B));

            var highlightingBox = new Border
            {
                IsHitTestVisible = false,
                Width = width,
                Height = height,
                BorderThickness = GetBorderThicknessForTag(tag),
                BorderBrush = border,
                Background = background,
                CornerRadius = GetCornerRadiusForTag(tag),
                Tag = tag
            };

            // Aliased edges keep the 1-unit borders crisp instead of smearing them across two
            // pixels.
            RenderOptions.SetEdgeMode(highlightingBox, EdgeMode.Aliased);
            return highlightingBox;
        }

        /// <summary>
        /// Top and bottom are always drawn, but the left edge only appears on the piece holding the
        /// range's start and the right edge only on the piece holding its end. A range split over
        /// two lines thus shows a box open on its right on the first line and open on its left on
        /// the second.
        /// </summary>
        private Thickness GetBorderThicknessForTag(CodeHighlightTag tag)
        {
            return new Thickness()
            {
                Top = 1,
                Bottom = 1,
                Left = tag.ContainsRangeBegin ? 1 : 0,
                Right = tag.ContainsRangeEnd ? 1 : 0
            };
        }

        private CornerRadius GetCornerRadiusForTag(CodeHighlightTag tag)
        {
            return new CornerRadius()
            {
                TopLeft = tag.ContainsRangeBegin ? 0 : 0,
                BottomLeft = tag.ContainsRangeBegin ? 0 : 0,
                TopRight = tag.ContainsRangeEnd ? 0 : 0,
                BottomRight = tag.ContainsRangeEnd ? 0 : 0
            };
        }

        /// <summary>
        /// Bounds are rounded to whole units before placement so the aliased border lands on pixel
        /// boundaries. The adornment is tied to the tag's snapshot range with end tracking, so it
        /// follows the text as the document is edited.
        /// </summary>
        protected override void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<HighlightTag> tagRange, TextBounds bounds)
        {
            var highlightingBox = GetHighlightingBox(tagRange.Tag.CodeHighlightTag, bounds.Width, bounds.Height);
            Point point = new Point(Math.Round(bounds.Left), Math.Round(bounds.Top));

            AdornmentLayer.AddAdornment(highlightingBox, point, viewLine, tagRange.SnapshotRange, TextRangeTrackingModes.TrackEndWithSnapshotRange);
        }

        /// <summary>
        /// Adornments are cleared before the base close runs. Removing the property-bag entry keyed
        /// by this type afterwards means later lookups on the view no longer find a closed manager.
        /// </summary>
        protected override void OnClosed()
        {
            AdornmentLayer.RemoveAllAdornments();

            base.OnClosed();

            View.Properties.Remove(typeof(CodeHighlightAdornmentManager));
        }
    }
}
