using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the rulers of 309's control definition editors, along the
    // top and the left of the panel they measure.

    /// <summary>
    /// A ruler beside an editor's panel: ticks every ten units of the measured element, counted from its origin (a
    /// longer tick and the count every hundred), and the extent of a shadowed element (the one being placed) marked.
    /// </summary>
    public class GuidelineRulerControl : Control
    {
        /// <summary>Whether the ruler runs along the top (horizontal) or the left (vertical).</summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            nameof(Orientation), typeof(Orientation), typeof(GuidelineRulerControl),
            new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The element the ruler measures.</summary>
        public static readonly DependencyProperty MeasureObjectProperty = DependencyProperty.Register(
            nameof(MeasureObject), typeof(FrameworkElement), typeof(GuidelineRulerControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>The element whose extent the ruler marks, or null.</summary>
        public static readonly DependencyProperty ShadowObjectProperty = DependencyProperty.Register(
            nameof(ShadowObject), typeof(FrameworkElement), typeof(GuidelineRulerControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        private const double MinorTick = 10;
        private const double MajorTick = 100;

        /// <summary>Gets or sets whether the ruler is horizontal or vertical.</summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>Gets or sets the element the ruler measures.</summary>
        public FrameworkElement MeasureObject
        {
            get { return (FrameworkElement)GetValue(MeasureObjectProperty); }
            set { SetValue(MeasureObjectProperty, value); }
        }

        /// <summary>Gets or sets the element whose extent the ruler marks, or null.</summary>
        public FrameworkElement ShadowObject
        {
            get { return (FrameworkElement)GetValue(ShadowObjectProperty); }
            set { SetValue(ShadowObjectProperty, value); }
        }

        /// <summary>Gets or sets the edit control of the editor the ruler belongs to.</summary>
        public DocumentEditControl EditControl { get; set; }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            var horizontal = Orientation == Orientation.Horizontal;
            var length = horizontal ? ActualWidth : ActualHeight;
            var thickness = horizontal ? ActualHeight : ActualWidth;
            if (length <= 0 || thickness <= 0)
            {
                return;
            }
            drawingContext.DrawRectangle(Background, null, new Rect(0, 0, ActualWidth, ActualHeight));
            var origin = Offset(MeasureObject, horizontal) ?? 0;
            var pen = new Pen(Foreground ?? Brushes.Black, 1);
            var shadow = ShadowObject;
            var shadowStart = Offset(shadow, horizontal);
            if (shadowStart != null)
            {
                var extent = horizontal ? shadow.ActualWidth : shadow.ActualHeight;
                var band = horizontal ? new Rect(shadowStart.Value, 0, extent, thickness) : new Rect(0, shadowStart.Value, thickness, extent);
                drawingContext.DrawRectangle(SystemColors.HighlightBrush, null, band);
            }
            var first = Math.Ceiling(-origin / MinorTick) * MinorTick;
            for (var units = first; origin + units <= length; units += MinorTick)
            {
                var at = origin + units;
                var major = Math.Abs(units % MajorTick) < 0.5;
                var tick = major ? thickness : thickness / 3;
                if (horizontal)
                {
                    drawingContext.DrawLine(pen, new Point(at, thickness), new Point(at, thickness - tick));
                }
                else
                {
                    drawingContext.DrawLine(pen, new Point(thickness, at), new Point(thickness - tick, at));
                }
            }
        }

        private double? Offset(FrameworkElement element, bool horizontal)
        {
            if (element == null || !IsAncestorOrSiblingReachable(element))
            {
                return null;
            }
            var point = element.TranslatePoint(new Point(0, 0), this);
            return horizontal ? point.X : point.Y;
        }

        private bool IsAncestorOrSiblingReachable(FrameworkElement element)
        {
            // Both must be shown in one window for a point of one to be found in the other.
            return PresentationSource.FromVisual(element) != null && PresentationSource.FromVisual(this) != null;
        }
    }
}
