using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A text input box with a thin border, for the editors' panes (the menu editor's item name and tag, the tab items'
    /// headers). The keys it doesn't handle itself go on to the commands and shortcuts around it.
    /// </summary>
    public class ThinTextBox : TextBox
    {
        /// <summary>The brush the text is drawn with (<see cref="TextBrush"/>).</summary>
        public static readonly System.Windows.DependencyProperty TextBrushProperty = System.Windows.DependencyProperty.Register(
            nameof(TextBrush), typeof(System.Windows.Media.Brush), typeof(ThinTextBox),
            new System.Windows.PropertyMetadata(null, (d, e) => ((ThinTextBox)d).Foreground = (System.Windows.Media.Brush)e.NewValue));

        /// <summary>Whether the box behaves as a form's field (<see cref="UseFormBehavior"/>).</summary>
        public static readonly System.Windows.DependencyProperty UseFormBehaviorProperty = System.Windows.DependencyProperty.Register(
            nameof(UseFormBehavior), typeof(bool), typeof(ThinTextBox),
            new System.Windows.PropertyMetadata(false, (d, e) => NationalInstruments.Controls.Primitives.TextBoxFormBehavior.SetEnableKeyboardCommitCancel((ThinTextBox)d, (bool)e.NewValue)));

        /// <summary>How the text is trimmed when it does not fit (<see cref="TextTrimming"/>).</summary>
        public static readonly System.Windows.DependencyProperty TextTrimmingProperty = System.Windows.DependencyProperty.Register(
            nameof(TextTrimming), typeof(SMTextTrimming), typeof(ThinTextBox), new System.Windows.PropertyMetadata(SMTextTrimming.None));

        /// <summary>Gets or sets how the text is trimmed when it does not fit (341's palette leaves end a long name with an
        /// ellipsis); the box's template reads it.</summary>
        public SMTextTrimming TextTrimming
        {
            get { return (SMTextTrimming)GetValue(TextTrimmingProperty); }
            set { SetValue(TextTrimmingProperty, value); }
        }

        /// <summary>Gets or sets the brush the text is drawn with.</summary>
        public System.Windows.Media.Brush TextBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(TextBrushProperty); }
            set { SetValue(TextBrushProperty, value); }
        }

        /// <summary>Gets or sets whether the box behaves as a form's field: Enter commits the text and Escape restores
        /// it.</summary>
        public bool UseFormBehavior
        {
            get { return (bool)GetValue(UseFormBehaviorProperty); }
            set { SetValue(UseFormBehaviorProperty, value); }
        }

        /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (this.CanProcessKeyEvent(e))
            {
                base.OnKeyDown(e);
            }
        }
    }
}
