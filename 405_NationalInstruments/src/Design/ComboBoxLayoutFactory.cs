using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Lays out a group of commands as a combo box: the group's command is the combo box, its children's visuals are the
    /// combo box's items, in order (the choices of a setting in the configuration pane).
    /// </summary>
    public partial class ComboBoxLayoutFactory : VisualLayoutFactory
    {
        private static readonly Lazy<ComboBoxLayoutFactory> _forConfigurationPaneInstance = new Lazy<ComboBoxLayoutFactory>();

        /// <summary>Initializes a new instance of the <see cref="ComboBoxLayoutFactory"/> class: the combo box shows the
        /// group's label, its items none.</summary>
        public ComboBoxLayoutFactory()
        {
            CreateLabel = true;
            ChildrenShouldHaveLabels = false;
            ShouldMergeContent = false;
        }

        /// <summary>Gets the instance for the configuration pane.</summary>
        public static ICommandVisualLayoutFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var comboBox = (GetCommandSourceForVisual(visual) as ShellContentControl)?.Content as ShellComboBox;
            return comboBox == null ? null : new CollectionOrderVisualCollectionProvider(comboBox.Items);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellContentControl { Content = new ShellComboBox() };
        }
    }
}
