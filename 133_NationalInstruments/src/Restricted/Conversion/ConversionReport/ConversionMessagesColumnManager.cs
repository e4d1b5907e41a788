/*
 * Defines the fixed set of columns for the conversion message table, as static fields built
 * through a chain of factory overloads. An ordered array of all columns gives the table layout,
 * and a smaller set is handed out for filtering. Each column is a DataColumn keyed by an XName in
 * one fixed namespace, has a null default value and cannot be batch edited. Status and Notes are
 * created editable; every other column is read-only.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
	internal static class ConversionMessagesColumnManager
	{
		/// <summary>
		/// Only Status gets a display name from resources and a bool type; every other column uses
		/// its name as its display name.
		/// </summary>
		internal static readonly MessageColumn StatusColumn = CreateColumn(ConversionReportHelper.Status, ConversionReportResources.StatusDisplayName, typeof(bool), false);

		internal static readonly MessageColumn SeverityColumn = CreateColumn(ConversionReportHelper.TabHeadingSeverity, typeof(string));

		internal static readonly MessageColumn MessageIdColumn = CreateColumn(ConversionReportHelper.TabHeadingMessageId, typeof(string));

		internal static readonly MessageColumn MessageColumn = CreateColumn(ConversionReportHelper.MessageLabel, typeof(string));

		internal static readonly MessageColumn NextGenFileColumn = CreateColumn(ConversionReportHelper.TabHeadingFile, typeof(string));

		internal static readonly MessageColumn CategoryColumn = CreateColumn(ConversionReportHelper.TabHeadingCategory, typeof(string));

		internal static readonly MessageColumn NotesColumn = CreateColumn(ConversionReportHelper.Notes, typeof(string), false);

		/// <summary>
		/// Static initializers run in textual order, so this array and the filter set must stay
		/// below the column fields or they would hold nulls. The array order is the table order,
		/// with File placed before Message.
		/// </summary>
		internal static MessageColumn[] Columns = new[]
		{
			StatusColumn,
			SeverityColumn,
			MessageIdColumn,
			NextGenFileColumn,
			MessageColumn,
			CategoryColumn,
			NotesColumn
		};

		/// <summary>
		/// Status is left out, so filtering applies only to the text columns.
		/// </summary>
		internal static IEnumerable<IDataColumn> ColumnsToApplyFilter = new[]
		{
			SeverityColumn,
			MessageIdColumn,
			NextGenFileColumn,
			MessageColumn,
			CategoryColumn,
			NotesColumn
		};

		internal static IEnumerable<IDataColumn> ColumnsToFilter()
		{
			return ColumnsToApplyFilter;
		}

		/// <summary>
		/// The two shorter overloads reuse the column name as the display name; this one also makes
		/// the column read-only.
		/// </summary>
		private static MessageColumn CreateColumn(string columnName, Type type)
		{
			return CreateColumn(columnName, columnName, type, true);
		}

		private static MessageColumn CreateColumn(string columnName, Type type, bool isReadOnly)
		{
			return CreateColumn(columnName, columnName, type, isReadOnly);
		}

		private static MessageColumn CreateColumn(string columnName, string displayName, Type type, bool isReadOnly)
		{
			return new MessageColumn(columnName, displayName, type, isReadOnly);
		}
	}

	/// <summary>
	/// Represent if a column will appear in the get info in conversion message report front pannel.
	/// </summary>
	internal class MessageColumn : DataColumn
	{
		private const string MessagesNamespace = "http://www.ni.com/conversion_message";

		/// <summary>
		/// The name is placed in the messages namespace, so two columns with the same local name in
		/// another namespace stay distinct.
		/// </summary>
		public MessageColumn(string name, string displayName, Type type, bool isReadOnly) : base(XName.Get(name, MessagesNamespace), displayName, type, isReadOnly)
		{
		}

		public override object DefaultValue => null;

		public override bool IsBatchEditable => false;
	}
}
