using System;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

// Written new (declared in no part): the radio button and radio group factories that 309's class editor shows a member's
// access scope with (one group of exclusive choices in the configuration pane).
namespace NationalInstruments.Design
{
    /// <summary>
    /// Shows a command (one choice of a group) as a <see cref="ShellRadioButton"/>; the radio buttons a
    /// <see cref="RadioGroupLayoutFactory"/> holds exclude each other.
    /// </summary>
    public class RadioButtonFactory : VisualFactory
    {
        private static readonly Lazy<RadioButtonFactory> _forConfigurationPane = new Lazy<RadioButtonFactory>(() => new RadioButtonFactory { CreateLabel = true });

        /// <summary>Gets the shared factory of radio buttons in the configuration pane (labelled).</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <summary>Gets or sets whether the radio button shows the command's small image before its label.</summary>
        public bool ShowImage { get; set; }

        /// <summary>Gets or sets the padding of the radio button; null leaves its own.</summary>
        public System.Windows.Thickness? Padding { get; set; }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var radioButton = new ShellRadioButton();
            if (Padding.HasValue)
            {
                radioButton.Padding = Padding.Value;
            }
            return radioButton;
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context = null)
        {
            base.Attach(command, visual, context);
            if (ShowImage)
            {
                CheckBoxFactory.SetImageAndLabelContent(command, GetPrimaryVisual(visual));
            }
        }
    }

    /// <summary>
    /// Lays out a group's children (radio buttons) one under the other in one panel, so that they are one group of
    /// exclusive choices.
    /// </summary>
    public class RadioGroupLayoutFactory : VisualLayoutFactory
    {
        private static readonly Lazy<RadioGroupLayoutFactory> _forConfigurationPane = new Lazy<RadioGroupLayoutFactory>(() => new RadioGroupLayoutFactory());

        /// <summary>Gets the shared factory of radio groups in the configuration pane.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var panel = GetPrimaryVisual(visual).Visual as StackPanel;
            return panel == null ? null : new CollectionOrderVisualCollectionProvider(panel.Children);
        }

        /// <inheritdoc />
        public override ICommandVisualFactory GetDefaultVisualFactory(ICommandEx command)
        {
            return RadioButtonFactory.ForConfigurationPane;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new StackPanel { Orientation = Orientation.Vertical };
        }
    }
}
