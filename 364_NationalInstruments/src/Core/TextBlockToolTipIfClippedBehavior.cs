using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides a TextBlock with the ability to automatically show a <see cref="ToolTip"/> if its
    /// text is clipped because of insufficient Width.
    /// </summary>
    public static class TextBlockToolTipIfClippedBehavior
    {
        /// <summary>
        /// Gets a <see cref="bool"/> from a <see cref="DependencyObject"/> indicating whether the
        /// <see cref="ToolTip"/> will be shown if the Text exceeds the available width of its parent.
        /// </summary>
        public static bool GetAutoToolTip(DependencyObject obj) { return (bool)obj.GetValue(AutoToolTipProperty); }

        /// <summary>
        /// Sets a <see cref="bool"/> value on a <see cref="DependencyObject"/> to apply or remove
        /// the AutoToolTip behavior.
        /// </summary>
        public static void SetAutoToolTip(DependencyObject obj, bool value) { obj.SetValue(AutoToolTipProperty, value); }

        /// <summary>
        /// Defaults to false; setting it to true on a TextBlock hooks resize and tooltip events,
        /// and other element types are ignored.
        /// </summary>
        public static readonly DependencyProperty AutoToolTipProperty =
            DependencyProperty.RegisterAttached("AutoToolTip", typeof(bool), typeof(TextBlockToolTipIfClippedBehavior),
                new PropertyMetadata(false, OnAutoToolTipPropertyChanged));

        private static void OnAutoToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBlock textBlock = d as TextBlock;
            if (textBlock == null)
                return;

            // e.NewValue is boxed, so Equals is used instead of comparing references.
            if (e.NewValue.Equals(true))
            {
                // Computed once immediately so a TextBlock that is already clipped gets its
                // tooltip before any resize happens.
                ComputeAutoToolTip(textBlock);
                textBlock.SizeChanged += TextBlock_SizeChanged;
                textBlock.ToolTipOpening += TextBlock_ToolTipOpening;
            }
            else
            {
                textBlock.SizeChanged -= TextBlock_SizeChanged;
                textBlock.ToolTipOpening -= TextBlock_ToolTipOpening;
            }
        }

        /// <summary>
        /// Refreshes the tooltip text if Text changed since the last size check, because a text
        /// change alone does not trigger SizeChanged.
        /// </summary>
        private static void TextBlock_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            TextBlock textBlock = (TextBlock)sender;
            // This cast throws if a non-string tooltip was assigned elsewhere.
            var toolTip = (string)textBlock.ToolTip;
            if (textBlock.Text != toolTip)
                ToolTipService.SetToolTip(textBlock, textBlock.Text);
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoToolTip(sender as TextBlock);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Handled")]
        private static void ComputeAutoToolTip(TextBlock textBlock)
        {
            // Compute the width of the text and its margins.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // DesiredSize includes the margins but ActualWidth does not, so the margins are
            // removed before comparing the two.
            var desiredWidth = textBlock.DesiredSize.Width - textBlock.Margin.Left - textBlock.Margin.Right;

            // Does the current ActualWidth limit the display of the text?
            if (textBlock.ActualWidth < desiredWidth)
                ToolTipService.SetToolTip(textBlock, textBlock.Text);
            else
                ToolTipService.SetToolTip(textBlock, null);
        }
    }
}
