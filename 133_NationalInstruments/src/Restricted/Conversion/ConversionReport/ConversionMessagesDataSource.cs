/*
 * Table data source that shows one row per conversion message. The constructor registers a
 * descriptor for every managed column, and assigning AllMessages clears the table and adds a
 * MessageRow for each message. Edits made through SetValue are applied by the base class and then
 * reported through MessageChanged. Sorting defers to the base class and then moves blank rows to
 * the end.
 */
using NationalInstruments.Controls.Tables.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	internal class ConversionMessagesDataSource : ContentDataSource
	{
		private Collection<ConversionUserMessage> _allMessages = new Collection<ConversionUserMessage>();

		internal Collection<ConversionUserMessage> AllMessages
		{
			get
			{
				return _allMessages;
			}

			set
			{
				_allMessages = value;
				// Rows are rebuilt only when the property is assigned; adding to the existing
				// collection in place does not refresh the table.
				RefreshMessages();
			}
		}
		public event EventHandler MessageChanged;

		// _conversionUserMessageControlViewModel will be null if no usermessage0.dat file can be found or the file is broken.
		public ConversionUserMessageControlViewModel ConversionUserMessageControlViewModel { get; private set; }

		public ConversionMessagesDataSource(ConversionUserMessageControlViewModel viewModel)
		{
			ConversionUserMessageControlViewModel = viewModel;
			InitializeColumns();
		}

		internal IEnumerable<IDataColumn> FilterColumns => ConversionMessagesColumnManager.ColumnsToFilter();

		private void RefreshMessages()
		{
			Clear();
			AddAllMessages();
		}

		private void AddAllMessages()
		{
			// Assigning null leaves the table empty, because Clear has already run.
			if (AllMessages == null)
			{
				return;
			}

			// The projection is lazy and runs when AddItems enumerates it.
			IEnumerable<MessageRow> messageRows = AllMessages.Select(message =>  new MessageRow(message));
			AddItems(messageRows);
		}

		private void InitializeColumns()
		{
			AllColumns.AddItems(
				ConversionMessagesColumnManager.Columns.Select(column => new ColumnDescriptor(column)).ToList());
		}

		public override IEnumerable<int> SetValue(IEnumerable<DataRowRange> rowRanges, IDataColumn column, object value)
		{
			var rows = base.SetValue(rowRanges, column, value);
			// The event fires after the base class has applied the value, even when no rows were
			// affected.
			OnMessageChanged(this, EventArgs.Empty);
			return rows;
		}

		protected virtual void OnMessageChanged(object sender, EventArgs e)
		{
			MessageChanged?.Invoke(sender, e);
		}

		/// <summary>
		/// Sort the table to move the blank row be always at the end of list.
		/// </summary>
		protected override List<IRowContent> SortRowsByDescriptions(IEnumerable<IRowContent> rows, IReadOnlyList<SortDescription> sortDescriptionList, SortDescription groupSortDescription)
		{
			List<IRowContent> rowContentList = base.SortRowsByDescriptions(rows, sortDescriptionList, groupSortDescription);

			// With no sort descriptions the descriptor is null, and the blank rows are still moved
			// to the end.
			var columnDescriptor = sortDescriptionList.FirstOrDefault()?.ColumnDescriptor;
			return MoveBlankRowsToEndOfList(rowContentList, columnDescriptor);
		}
	}
}
