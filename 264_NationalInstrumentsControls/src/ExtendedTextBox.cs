using System.Windows;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Control that contains expanded options for formatting the text in the control.
    /// </summary>
    public class ExtendedTextBox : TextBox
    {
        /// <summary>
        /// Identifies the <see cref="WatermarkBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkBrushProperty;
        /// <summary>
        /// Identifies the <see cref="WatermarkText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty WatermarkTextProperty;
        /// <summary>
        /// Identifies the <see cref="FocusSelectionMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FocusSelectionModeProperty;

        static ExtendedTextBox()
        {
            // Points the default style key at this type so that the theme template for
            // ExtendedTextBox is used instead of the TextBox one.
            var defaultMeta = new FrameworkPropertyMetadata(typeof(ExtendedTextBox));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ExtendedTextBox), defaultMeta);

            WatermarkBrushProperty =
                DependencyProperty.Register(
                    "WatermarkBrush",
                    typeof(Brush),
                    typeof(ExtendedTextBox),
                    new PropertyMetadata(null));

            WatermarkTextProperty =
                DependencyProperty.Register(
                    "WatermarkText",
                    typeof(string),
                    typeof(ExtendedTextBox),
                    new PropertyMetadata(null));

            // The validation callback rejects integers that are not defined FocusSelectionMode
            // values. The default, Caret, keeps ordinary TextBox click behavior.
            FocusSelectionModeProperty =
                DependencyProperty.Register(
                    "FocusSelectionMode",
                    typeof(FocusSelectionMode),
                    typeof(ExtendedTextBox),
                    new PropertyMetadata(FocusSelectionMode.Caret),
                    DependencyPropertyCallbacks.IsValidEnum<FocusSelectionMode>);
        }

        /// <summary>
        /// Gets or sets the background <see cref="Brush"/> that represents the watermark of the control.
        /// </summary>
        public Brush WatermarkBrush
        {
            get { return (Brush)GetValue(WatermarkBrushProperty); }
            set { SetValue(WatermarkBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text that represents the watermark of the control.
        /// </summary>
        public string WatermarkText
        {
            get { return (string)GetValue(WatermarkTextProperty); }
            set { SetValue(WatermarkTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the behavior of text selection when the control receives input focus.
        /// </summary>
        public FocusSelectionMode FocusSelectionMode
        {
            get { return (FocusSelectionMode)GetValue(FocusSelectionModeProperty); }
            set { SetValue(FocusSelectionModeProperty, value); }
        }

        /// <summary>
        /// Called when an unhandled <see cref="Mouse.PreviewMouseLeftButtonDownEvent"/> routed event is raised on this element.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // This only acts on the click that brings focus in. Once keyboard focus is inside,
            // clicks place the caret as usual.
            if (FocusSelectionMode != FocusSelectionMode.Caret && !IsKeyboardFocusWithin)
            {
                // Marking the event handled stops TextBox from moving the caret to the click
                // point, which would undo the select-all.
                e.Handled = true;

                // Select first, then focus, so the control gets focus with the whole text already
                // selected.
                SelectAll();
                Focus();
            }
        }
    }
}
