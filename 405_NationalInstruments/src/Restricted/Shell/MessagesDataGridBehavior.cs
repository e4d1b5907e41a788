/*
 * Flashes a message row in the messages data grid when a selection change adds row ranges and the
 * first visible newly added row's MessageRow has HighlightWhenSelected set. The check runs later
 * on the platform dispatcher, not inside the change notification. The flag is cleared before
 * flashing, so each highlight request flashes at most once.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using NationalInstruments.Common;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Shell
{
    /// <summary>
    /// Represents a WPF data grid behavior for the message window.
    /// </summary>
    public class MessagesDataGridBehavior : WpfDataGridBehavior
    {
        #region Protected Members
        protected override void TableGroupViewModelSelectedRowRangesChanged(NotifyCollectionChangedEventArgs e)
        {
            // Base handling runs first; the flash is only scheduled afterwards, and only for Add
            // actions.
            base.TableGroupViewModelSelectedRowRangesChanged(e);
            
            // if rows are added to the SelectedRowRanges collection 
            // flash the first visible row when its message asks to be highlighted
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Queued at ApplicationIdle priority instead of running inline; the validity
                // callback always returns true, so it never cancels the queued work.
                PlatformDispatcher.Current.BeginInvoke(
                    PlatformDispatcherPriority.ApplicationIdle,  
                    new CheckAsyncOperationValid(() => { return true; }),
                    () =>
                        {
                            if (TableGroupViewModel.Rows.Count > 0)
                            {
                                // Only the rows added by this change (e.NewItems) are considered,
                                // not every selected row.
                                var visibleRows = VisibleRows(e.NewItems);

                                if (visibleRows.Any())
                                {
                                    // The casts assume every visible row is a
                                    // ContentTableRowViewModel whose content is a MessageRow; any
                                    // other type throws InvalidCastException here.
                                    var row = (ContentTableRowViewModel)visibleRows.First();
                                    var messageRow = (MessageRow)row.RowContent;   
                                    if (messageRow.HighlightWhenSelected)
                                    {
                                        // The flag is cleared even when no container is found
                                        // below, so a later selection of the same message will not
                                        // flash.
                                        messageRow.HighlightWhenSelected = false;
                                        var frameworkElement = DataGrid.ItemContainerGenerator.ContainerFromItem(row) as FrameworkElement;
                                        // ContainerFromItem returns null when the grid has no
                                        // generated container for the row; the flash is then
                                        // skipped.
                                        if (frameworkElement != null)
                                        {
                                            DesignerNodeHelpers.FlashFrameworkElement(frameworkElement, null);
                                        }
                                    }
                                }
                            }
                        }, 
                    "TableGroupViewModelSelectedRowRangesChanged");
            }
        } 
        #endregion
    }
}
