using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using System;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Visual factory which creates a <see cref="TabItemsEditControl" /> as the visual.
    /// </summary>
    public class TabItemsEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// Single shared factory, built on first access.
        /// </summary>
        private static readonly Lazy<TabItemsEditorVisualFactory> _forConfigurationPaneInstance
            = new Lazy<TabItemsEditorVisualFactory>(() => new TabItemsEditorVisualFactory());

        /// <summary>
        /// Gets the default visual factory for this type of editor on the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="TabItemsEditorVisualFactory"/> class.
        /// </summary>
        public TabItemsEditorVisualFactory()
        {
            // The control has its own header row, so the label is suppressed.
            this.CreateLabel = false;
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellContentControl()
            {
                Content = new TabItemsEditControl(),
            };
        }
    }
}
