using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new: the tool bar's combo box and the entries of a combo box, as 288's data viewer view shows its view
    // selector (the configuration pane's combo box is the factory's own).
    public partial class ComboBoxLayoutFactory
    {
        private static readonly Lazy<ComboBoxLayoutFactory> _forToolBarInstance = new Lazy<ComboBoxLayoutFactory>(() => new ComboBoxLayoutFactory { CreateLabel = false });

        /// <summary>Gets the factory of a tool bar's combo box: it shows no label.</summary>
        public static ICommandVisualLayoutFactory ForToolBar => _forToolBarInstance.Value;
    }

    /// <summary>Creates an entry of a combo box for a command.</summary>
    public class ComboBoxItemFactory : VisualFactory
    {
        private static readonly Lazy<ComboBoxItemFactory> _forConfigurationPane = new Lazy<ComboBoxItemFactory>(() => new ComboBoxItemFactory());

        /// <summary>Gets the shared factory of the entries.</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellComboBoxItem();
        }
    }
}
