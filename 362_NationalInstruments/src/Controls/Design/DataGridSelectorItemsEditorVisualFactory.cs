/*
 * Supplies the selector items editor visual for data grids: a shell content control hosting a
 * SelectorItemsEditControl, which gets its data through DataGridSelectorDataModelFactory.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Controls.Design
{
    public class DataGridSelectorItemsEditorVisualFactory : SelectorItemsEditorVisualFactory
    {
        /// <summary>
        /// The single shared instance is created on the first read of ForConfigurationPane, and
        /// Lazy's default mode makes that creation thread-safe.
        /// </summary>
        private static readonly Lazy<DataGridSelectorItemsEditorVisualFactory> _forConfigurationPaneInstance =
            new Lazy<DataGridSelectorItemsEditorVisualFactory>(() => new DataGridSelectorItemsEditorVisualFactory());

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellContentControl
            {
                Content = new SelectorItemsEditControl(new DataGridSelectorDataModelFactory())
            };
        }
    }
}
