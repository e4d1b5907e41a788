/*
 * Supplies the behavior for a data viewer that shows conversion messages: it gives the viewer its
 * cell template provider and hooks row double-clicks to the view model's source-highlighting
 * handler. It also adds a CellDisabled property to every column, whose value comes from the row's
 * status (Resolved) value. The Notes column is given star width so it takes up the remaining
 * space.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using DataViewerTemplateColumn = NationalInstruments.Controls.DataGridTemplateColumn;
using DataViewerLength = System.Windows.Controls.DataGridLength;
using DataViewerLengthUnitType = System.Windows.Controls.DataGridLengthUnitType;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
   /// <summary>
   /// Class which defines behavior to be attached to a data viewer instance where Conversion Messages is
   /// used as the model for the view model.
   /// </summary>
   public class ConversionMessagesDataViewerBehavior : SctDataViewerBehavior
   {
      /// <inheritdoc />
      public override ISctCellTemplateProvider CellTemplateProvider => _cellTemplateProvider;
      /// <summary>
      /// One provider instance is created per behavior and returned every time CellTemplateProvider
      /// is read.
      /// </summary>
      private readonly ISctCellTemplateProvider _cellTemplateProvider = new ConversionReportCellTemplateProvider();

      /// <inheritdoc />
      protected override void OnAttached()
      {
         base.OnAttached();

         // The cast assumes the attached view model is a ConversionMessagesTableViewModel; any
         // other view model makes this throw when the behavior attaches.
         DataViewer.PreviewMouseDoubleClick +=
            ((ConversionMessagesTableViewModel)SctViewModel).HighlightSourceFileObject;
      }

      /// <summary>
      /// Property Descriptor for Cell Disabled property.
      /// </summary>
      protected static readonly PropertyDescriptor CellDisabledPropertyDescriptor =
         PropertyDescriptorHelpers.CreateDelegatingDescriptor<ContentSctRowViewModel>(CellDisabledPropertyName,
                                                                                      IsCellDisabled);

      /// <inheritdoc />
      protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptors(ColumnDescriptor columnDescriptor)
      {
         // Appends CellDisabled after the base descriptors, so every column, not only the status
         // column, can bind to the row's disabled state.
         return base.GetColumnPropertyDescriptors(columnDescriptor).Concat(CellDisabledPropertyDescriptor.ToEnumerable());
      }

      /// <summary>
      /// Name of the Cell Disabled property.
      /// </summary>
      public const string CellDisabledPropertyName = "CellDisabled";

      private static object IsCellDisabled(ContentSctRowViewModel rowViewModel)
      {
         // A row whose message is resolved yields true, so its cells are disabled; rows that are
         // not MessageRow, or that have no status value, yield false.
         return (rowViewModel.RowContent as MessageRow)?.GetValue(ConversionMessagesColumnManager.StatusColumn) ?? false;
      }

      /// <inheritdoc />
      protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column)
      {
         base.SetColumnProperties(columnDescriptor, column);
         // Only the Notes column gets a special width; all other columns keep the width the base
         // class sets.
         if (columnDescriptor.Column == ConversionMessagesColumnManager.NotesColumn)
         {
            // A width of 1 star lets Notes fill whatever space the fixed-width columns leave.
            column.Width = new DataViewerLength(1, DataViewerLengthUnitType.Star);
         }
      }
   }
}
