using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// Supports File Row Presentation for Component Editor Tabs. Inherits <see cref="NationalInstruments.ComponentEditor.Design.ComponentSourceTableRowViewModel"/>.
	/// </summary>
	public class SupportFileRowViewModel : ComponentSourceTableRowViewModel
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="NationalInstruments.ComponentEditor.Design.SupportFileRowViewModel"/> class.
        /// </summary>
        /// <param name="rowContent">The row content.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="tableViewModel">The component source table view model.</param>
        public SupportFileRowViewModel(IRowContent rowContent, DataSource<IRowContent> dataSource, ContentSctViewModel tableViewModel)
            : base(rowContent, dataSource, tableViewModel)
        {
        }

        /// <summary>
        /// Returns whether or not a cell value for a given column can be set.
        /// </summary>
        /// <param name="column">The column to check value setting access.</param>
		protected override bool CanSetCellValue(IDataColumn column)
		{
            // Export and top-level columns stay read-only for support file rows; every other
            // column can be edited.
            return column != ComponentItemRowContent.DataSource.ExportColumnDescriptor.Column && column != ComponentItemRowContent.DataSource.TopLevelColumnDescriptor.Column;
		}

		/// <summary>
		/// Creates the command content for the row, adding the always include build option to the configuration pane.
		/// </summary>
		public override void CreateCommandContent(ICommandPresentationContext context)
		{
			// Base content is added first so the build options group appears after the shared row
			// commands.
			base.CreateCommandContent(context);

			using (context.AddConfigurationPaneContent())
			{
				// Adds the ConfigurationPane to the right hand column when Component Item is selected in the Component Editor Library Tables.
				using (context.AddGroup(ComponentSourceTableCommandContentProvider.ComponentItemBuildOptionsCommand))
				{
					// The command targets this row's component definition, so toggling the check
					// box changes only this item's always-include option.
					var commandInstance = new ShellCommandInstance(ComponentSourceTableCommandContentProvider.SetAlwaysIncludeCommand, ComponentDefinition);
					context.Add(commandInstance, CheckBoxFactory.ForConfigurationPane);
				}
			}
		}

		/// <inheritdoc />
		public override System.Windows.Media.ImageSource SmallImageSource
		{
			// Loaded on each get; the path is relative to this assembly's resources.
			get { return ResourceHelpers.LoadBitmapImage(this, "Resources\\FilesPane_16x16.png"); }
		}

		/// <inheritdoc />
		public override System.Windows.Media.ImageSource LargeImageSource
		{
			get { return ResourceHelpers.LoadBitmapImage(this, "Resources\\FilesPane_40x40.png"); }
		}
    }
}
