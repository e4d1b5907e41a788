using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

// Written new (declared in no part): the factories that show a command as a static text or as a combo box of its
// choices, with the settings 205's test panel sets on them.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command as a <see cref="ShellTextBlock"/>: the text given, else the command's text parameter's.
    /// </summary>
    public class StaticTextFactory : VisualFactory
    {
        /// <summary>Gets or sets the text shown, or null for the command's.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the weight of the text's font.</summary>
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        /// <summary>Gets or sets how a text too long is cut.</summary>
        public TextTrimming TextTrimming { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBlock = new ShellTextBlock { FontWeight = FontWeight, TextTrimming = TextTrimming };
            if (Text != null)
            {
                textBlock.Text = Text;
            }
            else
            {
                textBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("CommandParameter.Text") { RelativeSource = System.Windows.Data.RelativeSource.Self });
            }
            return textBlock;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var factory = other as StaticTextFactory;
            return base.CanReuse(other) && factory.Text == Text && factory.FontWeight == FontWeight && factory.TextTrimming == TextTrimming;
        }
    }

    /// <summary>
    /// Shows a command (a choice parameter) as a <see cref="ShellComboBox"/> of its choices.
    /// </summary>
    public class ChoiceComboBoxFactory : VisualFactory
    {
        /// <summary>Gets or sets the template of the choices, or null for the combo box's own.</summary>
        public DataTemplate ItemTemplate { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var comboBox = new ShellComboBox();
            if (ItemTemplate != null)
            {
                comboBox.ItemTemplate = ItemTemplate;
            }
            return comboBox;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            return base.CanReuse(other) && ((ChoiceComboBoxFactory)other).ItemTemplate == ItemTemplate;
        }
    }
}
