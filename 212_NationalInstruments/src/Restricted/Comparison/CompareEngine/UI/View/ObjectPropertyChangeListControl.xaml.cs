/*
 * Code-behind for the list of one compared object's property changes, shown in a data grid,
 * together with two converters used by its markup. Each row's data-viewer drop-down button is
 * refilled whenever its data context changes, getting one entry per source-side data view factory
 * when switching data views is allowed. Pressing the left button on a row highlights that
 * property's comparison result in the compare document of the control's OneSideObjectViewModel.
 * Scroll-changed events from the grid are marked handled so they stop at the grid.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.Restricted.Comparison.ViewModel;
using NationalInstruments.Shell;
using DataGrid = NationalInstruments.Controls.Shell.DataGrid;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for ObjectPropertyChangeListControl.xaml
    /// </summary>
    public partial class ObjectPropertyChangeListControl
    {
        public ObjectPropertyChangeListControl()
        {
            InitializeComponent();
            // Registered with handledEventsToo set to true, so the handler runs even for scroll
            // events already handled by inner scroll viewers, and marking them handled keeps them
            // from bubbling to ancestors.
            _propertyChangesDataGrid.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(_propertyChangesDataGrid_OnScrollChanged), true);
        }

        #region Event Handler

        void PropertyDataViewer_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var propertyDataViewerViewModel = e.NewValue as PropertyDataViewerViewModel;
            var switchPropertyDataViewer = sender as ShellDropDownButton;
            if (switchPropertyDataViewer != null && propertyDataViewerViewModel != null)
            {
                // Items are cleared first so a button given a new data context does not keep the
                // entries of the previous one.
                switchPropertyDataViewer.ClearItems();
                // The check receives the factories of both sides, but only the source-side
                // factories are listed below.
                if (DifferenceViewModelUtilities.CanSwitchDataView(propertyDataViewerViewModel.SupportedDataViewFactoriesSource, propertyDataViewerViewModel.SupportedDataViewFactoriesTarget))
                {
                    foreach (var dataViewFactory in propertyDataViewerViewModel.SupportedDataViewFactoriesSource)
                    {
                        // The same SwitchViewerCommand is shared by every entry; its LabelTitle is
                        // overwritten on each pass, and the factory passed as the instance
                        // parameter is what distinguishes the entries.
                        propertyDataViewerViewModel.SwitchViewerCommand.LabelTitle = dataViewFactory.GetName(propertyDataViewerViewModel.PropertyValueTypeSource, null);
                        switchPropertyDataViewer.AddItem(new ShellCommandInstance(propertyDataViewerViewModel.SwitchViewerCommand, dataViewFactory));
                    }
                }
            }
        }

        private void MouseLeftButtonDown_OnHandler(object sender, MouseButtonEventArgs e)
        {
            var viewModel = DataContext as OneSideObjectViewModel;
            var editSite = DocumentEditSite.GetEditSite(this);
            // Without a OneSideObjectViewModel data context and an edit site, or without a compare
            // document and a OneSidePropertyViewModel on the clicked element, the press does
            // nothing.
            if (viewModel != null && editSite != null)
            {
                var compareDocument = viewModel.CompareDocument;
                if (compareDocument != null)
                {
                    var element = sender as FrameworkElement;
                    if (element != null)
                    {
                        var propertyViewModel = element.DataContext as OneSidePropertyViewModel;
                        if (propertyViewModel != null)
                        {
                            // The row's element supplies the property view model whose
                            // PropertyResult is highlighted; this control's own data context
                            // supplies the compare document.
                            DifferenceViewModelUtilities.HighlightResult(propertyViewModel.PropertyResult, compareDocument, null);
                        }
                    }
                }
            }
        }

        private void DataGridCellScrollViewer_OnInitialized(object sender, EventArgs e)
        {
            NationalInstruments.Controls.Shell.ScrollViewerCorrector.SetFixScrolling(sender as ScrollViewer, true);
        }

        #endregion

        private void _propertyChangesDataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Marking the event handled stops scrolling inside the grid from reaching outer scroll
            // viewers.
            e.Handled = true;
        }
    }

    /// <summary>
    /// Converter to convert the actual height of one element to the height of to be separator.
    /// </summary>
    public class ActualHeightToSeparatorHeightConverter : IValueConverter
    {
        /// <summary>
        /// For example, an element with an ActualHeight of 30 gives a separator 24 high.
        /// </summary>
        private const double Padding = 6;

        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed double; any other type makes the unboxing cast throw.
            return (double)value - Padding;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new InvalidOperationException("[Internal Error] Do not support convert back.");
        }
    }

    /// <summary>
    /// Converter to convert the column index of a cell to its border thickness.
    /// </summary>
    public class ColumnIndexToBorderThicknessConverter : IMultiValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] is expected to be the column index and values[1] the grid; either can be
            // UnsetValue while bindings are unresolved.
            var indexComponent = values[0];
            var gridComponent = values[1];

            if (indexComponent != DependencyProperty.UnsetValue
                && gridComponent != DependencyProperty.UnsetValue)
            {
                var currentColumnIndex = (int)values[0];
                var dataGrid = (DataGrid)values[1];

                // With 3 columns, indices 0 and 1 get a right border of 1 and index 2, the last,
                // gets none.
                return (currentColumnIndex + 1) >= dataGrid.Columns.Count
                    ? new Thickness(0, 0, 0, 0)
                    : new Thickness(0, 0, 1, 0);
            }

            // Until both inputs are available, every cell gets the right border used for non-last
            // columns.
            return new Thickness(0, 0, 1, 0);
        }

        /// <inheritdoc/>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new InvalidOperationException("[Internal Error] Do not support convert back.");
        }
    }
}
