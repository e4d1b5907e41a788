/*
 * Produces ShellDataGrid visuals without a label, and offers one lazily created shared instance
 * for configuration panes.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    public class DataGridVisualFactory : VisualFactory
    {
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// Lazy&lt;T&gt; with its default constructor builds the factory on first access and is
        /// thread-safe by default.
        /// </summary>
        private static readonly Lazy<DataGridVisualFactory> _forConfigurationPaneInstance =
            new Lazy<DataGridVisualFactory>();

        public DataGridVisualFactory() => CreateLabel = false;

        protected override PlatformVisual CreateVisual() => new ShellDataGrid();
    }
}
