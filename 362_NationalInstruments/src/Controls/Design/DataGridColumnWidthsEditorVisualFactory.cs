using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Visual Factory for the DataGridColumnWidths Editor Control
    /// </summary>
    public class DataGridColumnWidthsEditorVisualFactory : VisualFactory
    {
     
        /// <summary>
        /// Lazy ensures a single shared instance created on first access, with thread-safe
        /// initialization by default.
        /// </summary>
        private static readonly Lazy<DataGridColumnWidthsEditorVisualFactory> _forConfigurationPaneInstance =
            new Lazy<DataGridColumnWidthsEditorVisualFactory>(() => { return new DataGridColumnWidthsEditorVisualFactory(); });

        /// <summary>
        /// Returns the visual for displaying in the configuration pane
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane
        {
            get { return _forConfigurationPaneInstance.Value; }
        }

        /// <summary>
        /// Initializes a new instance of DataGridColumnWidthsEditorVisualFactory
        /// </summary>
        public DataGridColumnWidthsEditorVisualFactory()
        {
            // The editor draws its own content, so the factory suppresses the label it would
            // otherwise create.
            CreateLabel = false;
        }

        /// <summary>
        /// Creates the visual.
        /// </summary>
        /// <returns>The visual hosting the column widths editor.</returns>
        protected override PlatformVisual CreateVisual()
        {
            // Each call creates a new editor control; it shows nothing until Attach supplies a
            // selected data grid.
            return new ShellContentControl() { Content = new DataGridColumnWidthsEditorControl() };
        }
    }
}
