/*
 * Draws breakpoint highlights as boxes on a dedicated adornment layer, one box per tagged range on
 * each view line. For each tag range the base class reports, AddAdornment builds a non-interactive
 * Border sized to the text bounds and coloured from the tag. It pins the Border at the rounded
 * top-left corner so that the box tracks its range. Closing clears the layer and removes the
 * manager from the view's property bag, where the provider base caches it.
 */
using System;
using System.ComponentModel.Composition;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using QuaneniaSoftware.Text.Tagging;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Text;

using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class BreakpointHighlightAdornmentManager : DecorationAdornmentManagerBase<IEditorView, BreakpointHighlightTag>
    {
        public BreakpointHighlightAdornmentManager(IEditorView view) : base(view, Design.Internal.EditorAdornmentLayerDefinitions.BreakpointHighlight)
        {
        }

        protected override void AddAdornment(ITextViewLine viewLine, TagSnapshotRange<BreakpointHighlightTag> tagRange, TextBounds bounds)
        {
            var highlightingBox = GetHighlightingBox(tagRange.Tag, bounds.Width, bounds.Height);
            // Rounding the position to whole pixels, together with aliased edges, keeps the
            // 1-pixel border sharp.
            var point = new System.Windows.Point(Math.Round(bounds.Left), Math.Round(bounds.Top));
            // ExpandBothEdges lets the adornment's range grow with text inserted at either edge.
            AdornmentLayer.AddAdornment(highlightingBox, point, viewLine, tagRange.SnapshotRange, QuaneniaSoftware.Text.TextRangeTrackingModes.ExpandBothEdges, null);
        }

        protected override void OnClosed()
        {
            AdornmentLayer.RemoveAllAdornments();
            base.OnClosed();
            // Removing the cache entry lets a later GetAdornmentManager call create a fresh
            // manager for this view.
            View.Properties.Remove(typeof(BreakpointHighlightAdornmentManager));
        }

        private UIElement GetHighlightingBox(BreakpointHighlightTag tag, double width, double height)
        {
            Brush borderBrush = new SolidColorBrush(tag.BorderHighlight);
            Brush background = new SolidColorBrush(tag.BackgroundHighlight);

            var border = new Border()
            {
                IsHitTestVisible = false,
                Width = width,
                Height = height,
                BorderThickness = GetBorderThicknessForTag(tag),
                BorderBrush = borderBrush,
                Background = background,
                CornerRadius = GetCornerRadiusForTag(tag),
                Tag = tag
            };
            RenderOptions.SetEdgeMode(border, EdgeMode.Aliased);

            return border;
        }

        private System.Windows.Thickness GetBorderThicknessForTag(BreakpointHighlightTag tag)
        {
            // The top and bottom edges are always 1 pixel. The side edges are drawn only where the
            // piece holds the range's start or end. For example, a tag with ContainsRangeBegin
            // true and ContainsRangeEnd false gets a left edge and no right edge, so the piece
            // joins the next one without a seam.
            return new System.Windows.Thickness()
            {
                Top = 1,
                Bottom = 1,
                Left = tag.ContainsRangeBegin ? 1 : 0,
                Right = tag.ContainsRangeEnd ? 1 : 0,
            };
        }

        private System.Windows.CornerRadius GetCornerRadiusForTag(BreakpointHighlightTag tag)
        {
            // All four radii are zero, which gives square corners.
            return new System.Windows.CornerRadius()
            {
                TopLeft = 0,
                BottomLeft = 0,
                TopRight = 0,
                BottomRight = 0,
            };
        }
    }
}
