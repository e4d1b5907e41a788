using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NationalInstruments.Restricted.TextCode.Editor.Text
{
    // Written new (declared in no part): the flash that EditorViewHelpers.HighlightTextRange shows over a text range it
    // brings into view. It draws a rounded outline that fades out once, then raises Completed (its adorner is removed then).
    internal class HighlightControl : Control
    {
        private static readonly Duration FadeDuration = new Duration(TimeSpan.FromSeconds(1));

        public HighlightControl()
        {
            IsHitTestVisible = false;
            Loaded += OnLoaded;
        }

        /// <summary>Gets or sets the horizontal radius of the outline's corners.</summary>
        public double RadiusX { get; set; }

        /// <summary>Gets or sets the vertical radius of the outline's corners.</summary>
        public double RadiusY { get; set; }

        /// <summary>Raised once the flash has faded out.</summary>
        public event EventHandler Completed;

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;
            var fade = new DoubleAnimation(1, 0, FadeDuration);
            fade.Completed += (s, args) => Completed?.Invoke(this, EventArgs.Empty);
            BeginAnimation(OpacityProperty, fade);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRoundedRectangle(null, new Pen(SystemColors.HighlightBrush, 2), new Rect(RenderSize), RadiusX, RadiusY);
        }
    }
}
