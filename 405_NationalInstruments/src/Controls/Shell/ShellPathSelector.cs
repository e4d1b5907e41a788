using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The path selector of the shell's panes and dialogs.
    /// </summary>
    public class ShellPathSelector : PathSelector
    {
        /// <summary>
        /// Identifies the TextWrapping property.
        /// </summary>
        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register(
            "TextWrapping",
            typeof(TextWrapping),
            typeof(ShellPathSelector),
            new PropertyMetadata(TextWrapping.NoWrap, (sender, e) => ((ShellPathSelector)sender).ApplyTextWrapping()));

        /// <summary>
        /// Gets or sets how the path's text wraps in its box (a taller box shows a long path over several lines).
        /// </summary>
        public TextWrapping TextWrapping
        {
            get { return (TextWrapping)GetValue(TextWrappingProperty); }
            set { SetValue(TextWrappingProperty, value); }
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ApplyTextWrapping();
        }

        private void ApplyTextWrapping()
        {
            if (GetTemplateChild("PART_PathInput") is TextBox pathInput)
            {
                pathInput.TextWrapping = TextWrapping;
            }
        }
    }
}
