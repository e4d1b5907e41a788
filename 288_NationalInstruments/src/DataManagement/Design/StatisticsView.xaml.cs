/*
 * Builds a six-column statistics table in code. After the XAML loads, the constructor sets two
 * alternating row brushes and adds columns whose cells read values from each StatisticsData row
 * through a delegating property descriptor. Value, RMS and standard deviation cells get an
 * asterisk when the view model marks that row's plot data as decimated, while name, min and max
 * cells do not. The view model is taken from DataContext each time a marked cell is formatted.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;


namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents a control that displays statistics for a data set including the last value and the statistical minimum, maximum, etc.
    /// </summary>
    [StableApi]
    public partial class StatisticsView : UserControl
    {
        /// <summary>
        /// The view model displayed in this control.
        /// </summary>
        public StatisticsTableViewModel? StatisticsViewModel => DataContext as StatisticsTableViewModel;

        /// <summary>
        /// Create a new StatisticsView control.
        /// </summary>
        public StatisticsView()
        {
            InitializeComponent();
            // The brushes come from this control's resources, so this must run after
            // InitializeComponent has loaded them.
            StatDataGrid.AlternatingRowBackgrounds = new List<System.Windows.Media.Brush>
            {
                (System.Windows.Media.Brush)Resources["DataViewerTableRowBackground"],
                (System.Windows.Media.Brush)Resources["DataViewerTableAlternatingRowBackground"]
            };
            InitializeColumns();
            PART_ApproximationMessage.Text = LocalizedStrings.StatisticsAreApproximated;
        }

        private void InitializeColumns()
        {
            AddColumn(LocalizedStrings.StatisticsTableNameColumn, data => data.Name);
            AddColumn(LocalizedStrings.StatisticsTableValueColumn, data => FormatDisplayString(data.LastValueFormatted, data.Index));
            AddColumn(LocalizedStrings.StatisticsTableMinColumn, data => data.MinFormatted);
            AddColumn(LocalizedStrings.StatisticsTableMaxColumn, data => data.MaxFormatted);
            AddColumn(LocalizedStrings.StatisticsTableRmsColumn, data => FormatDisplayString(data.RootMeanSquaredFormatted, data.Index));
            AddColumn(LocalizedStrings.StatisticsTableStdDevColumn, data => FormatDisplayString(data.StandardDeviationFormatted, data.Index));
        }

        private string FormatDisplayString(string dataToDisplay, int index)
        {
            // The decimation flags are matched to rows by Index. If the list is null or too short,
            // the text stays unmarked: for example, Index 3 with a two-item list gives no
            // asterisk.
            if (StatisticsViewModel.IsPlotDataDecimated != null && StatisticsViewModel.IsPlotDataDecimated.Count > index && StatisticsViewModel.IsPlotDataDecimated[index])
            {
                dataToDisplay += "*";
            }
            return dataToDisplay;
        }

        private void AddColumn(string header, Func<StatisticsData, object> func)
        {
            // The header also names the descriptor. A star width of 1.0 on every column splits the
            // grid width equally among all six columns.
            var templateColumn = new DataViewerTemplateColumn(PropertyDescriptorHelpers.CreateDelegatingDescriptor(header, func))
            {
                Header = header,
                CellTemplate = (DataTemplate)Resources["DataViewerCellDataTemplate"],
                Width = new DataViewerLength(1.0, DataViewerLengthUnitType.Star)
            };
            StatDataGrid.Columns.Add(templateColumn);
        }
    }
}
