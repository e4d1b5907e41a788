using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Defines attached behavior to control property <see cref="ShellTextBlock.IsToolTipAllowed"/> base
    /// on the size changes of the <see cref="ShellTextBlock"/>, which normally lies inside <see cref="ShellComboBox"/>
    /// Since <see cref="ShellComboBox"/> has restricted the size of part of its irremovable items, so
    /// we only change the <see cref="ShellTextBlock.IsToolTipAllowed"/> from outside when it's necessary.
    /// </summary>
    public static class SignalRingToolTipVisibilityBehavior
    {
        /// <summary>
        /// Width reserved for the combo box's drop-down arrow, added to the text width when
        /// deciding whether the text is clipped.
        /// </summary>
        private static readonly double DropDownArrowWidth = 25;

        #region AutoToolTip attached property
        public static readonly DependencyProperty AutoToolTipProperty = DependencyProperty.RegisterAttached(
            "AutoToolTip",
            typeof(bool),
            typeof(SignalRingToolTipVisibilityBehavior),
            new PropertyMetadata(false, OnAutoToolTipPropertyChanged));

        public static bool GetAutoToolTip(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoToolTipProperty);
        }

        public static void SetAutoToolTip(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoToolTipProperty, value);
        }

        private static void OnAutoToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ShellTextBlock textBlock)
            {
                // NewValue is boxed, so Equals(true) compares the bool value; setting the property
                // to false only detaches the handler and leaves any tooltip already set in place.
                if (e.NewValue.Equals(true))
                {
                    ComputeAutoToolTip(textBlock);
                    // The tooltip is computed once immediately, because SizeChanged only fires on
                    // later layout passes.
                    textBlock.SizeChanged += TextBlock_SizeChanged;
                }
                else
                {
                    textBlock.SizeChanged -= TextBlock_SizeChanged;
                }
            }
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ComputeAutoToolTip(sender as ShellTextBlock);
        }

        /// <summary>
        /// To find whether there is a need to show ToolTip for IsToolTipAllowed property of <see cref="ShellTextBlock"/>;
        /// </summary>
        private static void ComputeAutoToolTip(ShellTextBlock textBlock)
        {
            // Outside a ShellComboBox there is nothing to compare against, so the tooltip is
            // always cleared.
            if (VisualTreeWalker.FindAncestorOfType<ShellComboBox>(textBlock) is FrameworkElement ancestorComboBox)
            {
                double marginSize = textBlock.Margin.Left + textBlock.Margin.Right;
                // Text plus horizontal margins plus the arrow wider than the combo box means the
                // text is clipped, so the full text is shown as a tooltip.
                if (textBlock.ActualWidth + marginSize + DropDownArrowWidth > ancestorComboBox.ActualWidth)
                {
                    ToolTipService.SetToolTip(textBlock, (textBlock as TextBlock)?.Text);
                    return;
                }
            }
            ToolTipService.SetToolTip(textBlock, null);
        }
        #endregion
    }
}
