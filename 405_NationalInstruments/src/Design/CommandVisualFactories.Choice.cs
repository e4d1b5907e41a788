using System;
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
        private static readonly Lazy<StaticTextFactory> _forConfigurationPane = new Lazy<StaticTextFactory>(() => new StaticTextFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of static texts in the configuration pane (labelled, the text its parameter's).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        private static readonly Lazy<StaticTextFactory> _forConfigurationPaneSubText = new Lazy<StaticTextFactory>(() => new StaticTextFactory { CreateLabel = false, TextWrapping = TextWrapping.Wrap });

        /// <summary>Gets the shared factory of a note under the item above it in the configuration pane (no label; the text
        /// wraps): 337's serial port buffer ranges, 295's and 354's notes.</summary>
        public static ICommandVisualFactory ForConfigurationPaneSubText => _forConfigurationPaneSubText.Value;

        /// <summary>Gets or sets the text shown, or null for the command's.</summary>
        public string Text { get; set; }

        /// <summary>Gets or sets the weight of the text's font.</summary>
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        /// <summary>Gets or sets how a text too long is cut.</summary>
        public TextTrimming TextTrimming { get; set; }

        /// <summary>Gets or sets the vertical alignment of the text in its place.</summary>
        public VerticalAlignment TextVerticalAlignment { get; set; } = VerticalAlignment.Stretch;

        /// <summary>Gets or sets the horizontal alignment of the text's lines.</summary>
        public TextAlignment TextAlignment { get; set; } = TextAlignment.Left;

        /// <summary>Gets or sets whether a text too long for its place wraps onto further lines.</summary>
        public TextWrapping TextWrapping { get; set; } = TextWrapping.NoWrap;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var textBlock = new ShellTextBlock { FontWeight = FontWeight, TextTrimming = TextTrimming, VerticalAlignment = TextVerticalAlignment, TextAlignment = TextAlignment, TextWrapping = TextWrapping };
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
            return base.CanReuse(other) && factory.Text == Text && factory.FontWeight == FontWeight && factory.TextTrimming == TextTrimming
                && factory.TextVerticalAlignment == TextVerticalAlignment && factory.TextAlignment == TextAlignment && factory.TextWrapping == TextWrapping;
        }
    }

    /// <summary>
    /// Shows a command (a choice parameter) as a <see cref="ShellComboBox"/> of its choices.
    /// </summary>
    public class ChoiceComboBoxFactory : VisualFactory
    {
        private static readonly Lazy<ChoiceComboBoxFactory> _forConfigurationPane = new Lazy<ChoiceComboBoxFactory>(() => new ChoiceComboBoxFactory { CreateLabel = true });
        private static readonly Lazy<ChoiceComboBoxFactory> _forToolBar = new Lazy<ChoiceComboBoxFactory>(() => new ChoiceComboBoxFactory { CreateLabel = false });

        /// <summary>Gets the factory of a combo box in a tool bar: no label of its own (259/390's distribution and package
        /// reference tool bars).</summary>
        public static ICommandVisualFactory ForToolBar => _forToolBar.Value;


        /// <summary>Gets the shared factory of choice combo boxes in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        private static readonly Lazy<ChoiceComboBoxFactory> _forConfigurationPaneEditable = new Lazy<ChoiceComboBoxFactory>(() => new ChoiceComboBoxFactory { CreateLabel = true, IsEditable = true });

        /// <summary>Gets the shared factory of labelled choice combo boxes in the configuration pane into which a value may
        /// also be typed (337's COM port number, 295's and 354's entries).</summary>
        public static ICommandVisualFactory ForConfigurationPaneEditable => _forConfigurationPaneEditable.Value;

        /// <summary>Gets or sets the template of the choices, or null for the combo box's own.</summary>
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>Gets or sets whether a value can be typed into the combo box besides its choices (362's plot line
        /// thickness).</summary>
        public bool IsEditable { get; set; }

        /// <summary>Gets or sets the width of the combo box (NaN: sized by its place).</summary>
        public double Width { get; set; } = double.NaN;

        /// <summary>Gets or sets the least width of the combo box's drop-down list (NaN: the box's own width; 341's
        /// system list opens 300 wide).</summary>
        public double PopupMinWidth { get; set; } = double.NaN;

        /// <summary>Gets or sets whether the drop-down list makes the visuals of only the choices in view (219's glyph
        /// picker: one choice a glyph).</summary>
        public bool Virtualize { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var comboBox = new ShellComboBox { Width = Width };
            if (ItemTemplate != null)
            {
                comboBox.ItemTemplate = ItemTemplate;
            }
            comboBox.IsEditable = IsEditable;
            if (Virtualize)
            {
                comboBox.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(VirtualizingStackPanel)));
                VirtualizingPanel.SetIsVirtualizing(comboBox, true);
            }
            if (!double.IsNaN(PopupMinWidth))
            {
                var popupMinWidth = PopupMinWidth;
                // The drop-down's list is the child of the template's popup part (PART_Popup of the combo box's template).
                comboBox.DropDownOpened += (sender, e) =>
                {
                    var box = (ShellComboBox)sender;
                    if (box.Template?.FindName("PART_Popup", box) is System.Windows.Controls.Primitives.Popup popup && popup.Child is FrameworkElement list)
                    {
                        list.MinWidth = popupMinWidth;
                    }
                };
            }
            return comboBox;
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            var factory = other as ChoiceComboBoxFactory;
            return base.CanReuse(other) && factory != null && factory.ItemTemplate == ItemTemplate && factory.IsEditable == IsEditable
                && factory.Width.Equals(Width) && factory.PopupMinWidth.Equals(PopupMinWidth) && factory.Virtualize == Virtualize;
        }
    }
}
