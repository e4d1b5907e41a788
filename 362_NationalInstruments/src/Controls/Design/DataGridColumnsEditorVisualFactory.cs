/*
 * Builds the configuration-pane editor for data grid columns. CreateVisual wraps a new
 * DataGridColumnsEditControl in a ShellContentControl, and Attach reaches back through that
 * wrapper to give the control its column types from the command parameter before the base attach
 * runs. Attach throws unless the control ends up with at least one DataGridColumnType to build
 * columns from.
 */
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Visual factory which creates a <see cref="DataGridColumnsEditControl" /> as the visual.
    /// </summary>
    public class DataGridColumnsEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// Lazy creates a single shared instance the first time ForConfigurationPane is read.
        /// </summary>
        private static readonly Lazy<DataGridColumnsEditorVisualFactory> _forConfigurationPaneInstance
            = new Lazy<DataGridColumnsEditorVisualFactory>(() => new DataGridColumnsEditorVisualFactory());

        /// <summary>
        /// Gets the default visual factory for this type of editor on the configuration pane.
        /// </summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridColumnsEditorVisualFactory"/> class.
        /// </summary>
        public DataGridColumnsEditorVisualFactory()
        {
            this.CreateLabel = false;
        }

        /// <inheritdoc />
        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The cast assumes the visual came from CreateVisual; any other visual makes it throw
            // InvalidCastException.
            var content = (DataGridColumnsEditControl)((ShellContentControl) visual.AsPlatformSpecificView).Content;
            if (command is ShellCommandInstance commandInstance && commandInstance.CommandParameter is IItemsEnumerableCommandParameter columnTypes)
            {
                // Items that are not DataGridColumnType are dropped; without this parameter, any
                // ColumnTypes already on the control are kept.
                content.ColumnTypes = columnTypes.Items.OfType<DataGridColumnType>().ToList();
            }
            if (content.ColumnTypes == null || content.ColumnTypes.Count == 0)
            {
                throw new InvalidOperationException($"The {nameof(DataGridColumnsEditorVisualFactory)} should be used with a {nameof(ShellCommandInstance)} and an {nameof(IItemsEnumerableCommandParameter)} where the {nameof(IItemsEnumerableCommandParameter.Items)} property contains at least one {nameof(DataGridColumnType)} instance.");
            }
            // Reached only after the column types have passed the check above.
            base.Attach(command, visual, context);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new ShellContentControl()
            {
                Content = new DataGridColumnsEditControl(),
            };
        }
    }
}
