/*
 * Converts a classic table control heap object into a TableModel. CreateControlAsync builds a
 * fresh TableModel when the control's data type is an array and otherwise defers to the base
 * class. ConfigureControlAsync runs the base configuration first, then fills in table-specific
 * state only when the result is a TableModel. That state covers positional headers, header
 * visibility taken from flag bits, row and column sizes taken from the attribute list, and a
 * logged message for each unsupported table flag. ApplyAttribute is called once per attribute and
 * writes into dictionaries it creates lazily on the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
	[ClassID(ClassID.TableControl)]
	[ClassicSource("//labview/branches/2013/dev/source/heapobjs/TableControl.cpp#4")]
	public class TableControl : BaseTableControl
	{
		/// <summary>
		/// Each of the three selection properties is read through the named special parser, so its
		/// runtime type is whatever that parser produces.
		/// </summary>
		[HeapTagName(HeapTagName.MinDataSel)]
		[TagDataType(TagDataType.Special0)]
		[SpecialParserType("MultipleInt32SpecialParser")]
		public object MinimumDataSelection { get; set; }

		[HeapTagName(HeapTagName.MaxDataSel)]
		[TagDataType(TagDataType.Special0)]
		[SpecialParserType("MultipleInt32SpecialParser")]
		public object MaximumDataSelection { get; set; }

		[HeapTagName(HeapTagName.PivotDataSel)]
		[TagDataType(TagDataType.Special0)]
		[SpecialParserType("MultipleInt32SpecialParser")]
		public object PivotDataSelection { get; set; }

		/// <summary>
		/// The array test is the only branch; for non-array data types, control creation is left
		/// entirely to BaseTableControl.
		/// </summary>
		protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
		{
			bool flag = controlContext.ControlDataType.IsArray();
			Task<ControlCreationResult> nonGenericTask;
			if (flag)
			{
				TableModel tableModel = TableModel.Create(ElementCreateInfo.ForNew);
				nonGenericTask = Task.FromResult<ControlCreationResult>(new ControlCreationResult(tableModel));
			}
			else
				nonGenericTask = base.CreateControlAsync(context, controlContext);
			return nonGenericTask;
		}

		protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
		{
			_ = controlContext.ControlDataType;
			// The base configuration runs before any table-specific assignment, so the values set
			// below override whatever the base call wrote to the same model.
			await base.ConfigureControlAsync(context, visualModel, controlContext);
			var arrayControl = visualModel as TableModel;
			if (arrayControl != null)
			{
				int keyIndex = 0;
				// keyIndex is captured by the lambda and incremented once per element, so the keys
				// follow enumeration order, for example headers ["A","B"] give {0:"A",1:"B"}.
				arrayControl.RowHeaders = this.RowHeaders.ToDictionary(x => keyIndex++, x => x);
				// The counter is reset so column header keys also start at 0 rather than
				// continuing after the last row key.
				keyIndex = 0;
				arrayControl.ColumnHeaders = this.ColumnHeaders.ToDictionary(x => keyIndex++, x => x);
				// Row header visibility comes from the GrpNoDCOMask bit of the object flags, and
				// column header visibility on the next line comes from GrpIndependentObjectsMask.
				arrayControl.RowHeaderVisibility = (base.Flags & BasicObjectFlag.GrpNoDCOMask) != 0 ? Visibility.Visible : Visibility.Collapsed;
				arrayControl.ColumnHeaderVisibility = (base.Flags & BasicObjectFlag.GrpIndependentObjectsMask) != 0 ? Visibility.Visible : Visibility.Collapsed;
				// The label text, or the table resource string when there is no label text, names
				// the control in every message logged below and inside ApplyAttribute.
				string nodeName = ((this.Label != null && this.Label.Text.Value != null) ? this.Label.Text.Value : ClassicNodeResources.Table);
				foreach (BaseTableControlAttribute attribute in this.AttributeList)
				{
					this.ApplyAttribute(context, attribute, arrayControl, nodeName);
				}
				arrayControl.IsHeaderEditable = (this.TableFlags & TableFlags.EditHeadersAtRuntime) != 0;
				// These three table flags have no counterpart on the model, so each set flag only
				// produces a "property not supported" message and changes nothing.
				if ((this.TableFlags & TableFlags.NoHorizontalLines) != 0)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(nodeName, ClassicNodeResources.NoHorizontalLines));
				}
				if ((this.TableFlags & TableFlags.NoVerticalLines) != 0)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(nodeName, ClassicNodeResources.NoVerticalLines));
				}
				if ((this.TableFlags & TableFlags.Multiline) != 0)
				{
					context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(nodeName, ClassicNodeResources.MultiLineInput));
				}
			}
		}

		/// <summary>
		/// A CellColumn of -2 makes the attribute set a row height, and a CellRow of -2 makes it
		/// set a column width or the row header width. Attributes matching neither case are
		/// ignored.
		/// </summary>
		private void ApplyAttribute(BasicObjectConversionContext context, BaseTableControlAttribute attribute, TableModel tableModel, string nodeName)
		{
			if (attribute.CellColumn == -2)
			{
				if (attribute.CellRow >= 0)
				{
					if (tableModel.RowHeights == null)
					{
						tableModel.RowHeights = new Dictionary<int, CellLength>();
					}
					// Dictionary.Add throws on a duplicate key, so two attributes for the same row
					// would stop the conversion here.
					tableModel.RowHeights.Add(attribute.CellRow, new CellLength((double)attribute.Height));
				}
			}
			else if (attribute.CellRow == -2)
			{
				if (attribute.CellColumn >= 0)
				{
					if (tableModel.ColumnWidths == null)
					{
						tableModel.ColumnWidths = new Dictionary<int, System.Windows.Controls.DataGridLength>();
					}
					// A width below 20 is logged but still applied unchanged on the next line.
					if (attribute.Width < 20)
					{
						context.ErrorLog.LogMessage(ConversionMessageFactory.TableColumnWidthTooSmall(nodeName, attribute.CellColumn, attribute.Width));
					}
					tableModel.ColumnWidths.Add(attribute.CellColumn, new System.Windows.Controls.DataGridLength((double)attribute.Width));
				}
				else if (attribute.CellColumn == -1)
				{
					tableModel.RowHeaderWidth = (double)attribute.Width;
				}
			}
		}
	}
}
