using System;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Produces read only checkboxes which cannot be toggled by the user.
    /// </summary>
    public class ReadOnlyCheckBoxFactory : CheckBoxFactory
    {
        /// <summary>
        /// One shared instance is created on first access and reused by every configuration pane
        /// checkbox.
        /// </summary>
        private static readonly Lazy<ReadOnlyCheckBoxFactory> _forConfigurationPaneInstance = new Lazy<ReadOnlyCheckBoxFactory>();

        /// <summary>
        /// Static property to get a command visual factory that creates a read only check box for the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Create a new read only check box factory.
        /// </summary>
        public ReadOnlyCheckBoxFactory()
        {
            CreateLabel = true;
        }

        /// <summary>
        /// Perform custom attach logic for read only checkboxes.
        /// </summary>
        /// <param name="command">The command to attach to.</param>
        /// <param name="visual">The visual to attach to.</param>
        /// <param name="context">The context for the command with which the visual would be attached to.</param>
        public override void Attach(ICommandEx command, global::NationalInstruments.Core.PlatformVisual visual, ICommandAttachContext context)
        {
            // The base attach runs first so the label container and primary visual exist before
            // they are adjusted.
            base.Attach(command, visual, context);

            var checkBoxLabelContainer = visual.AsType<ConfigurationPaneLabelContainer>();
            if (checkBoxLabelContainer != null)
            {
                // The label stays enabled so its text reads normally even though the checkbox
                // itself is disabled.
                checkBoxLabelContainer.Label.IsEnabled = true;
                // The label column gets 1.5 parts of the width to the checkbox column's 1, a 60/40
                // split.
                checkBoxLabelContainer.ColumnDefinitions[0].Width = new System.Windows.GridLength(1.5, System.Windows.GridUnitType.Star);
                checkBoxLabelContainer.ColumnDefinitions[1].Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
            }

            var shellCheckBox = GetPrimaryVisual(visual).AsType<ShellCheckBox>();
            if (shellCheckBox != null)
            {
                // Disabling blocks toggling, and clearing Content avoids showing the text twice,
                // since the label container already shows it.
                shellCheckBox.IsEnabled = false;
                shellCheckBox.Content = string.Empty;
            }
        }
    }
}
