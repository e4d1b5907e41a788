using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Internal.Uixml.ObjectModel;
using NationalInstruments.Internal.MAX.ObjectModel;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// A WPF Control used to display tabular data in a rows and columns format.
    /// </summary>
    public class ArrayTable : Grid
    {
        /// <summary>
        /// DependencyProperty that stores CellTemplate ItemTemplateSelector
        /// </summary>
        public static readonly DependencyProperty CellTemplateSelectorProperty
            = DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector), typeof(ArrayTable),
                                          new PropertyMetadata(null, OnCellTemplateSelectorPropertyChanged));

        /// <summary>
        /// DependencyProperty that stores RowData 
        /// </summary>
        public static readonly DependencyProperty RowDataProperty
            = DependencyProperty.Register("RowData", typeof(IEnumerable),
                                          typeof(ArrayTable), new PropertyMetadata(null, OnRowDataPropertyChanged));

        /// <summary>
        /// Used to specify an ItemTemplateSelector to use for templates in the data cells.
        /// </summary>
        public DataTemplateSelector CellTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
            set { SetValue(CellTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Called internally whenever CellTemplateSelector changes. Typically you would never have 
        /// to call changes manually.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        public static void OnCellTemplateSelectorPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Called by the property system for any DependencyObject registered against this
            // property, so the cast guards against a non-ArrayTable sender.
            var ourOwner = sender as ArrayTable;
            if (ourOwner != null)
            {
                // Rebuilding needs both the selector and the rows; UpdateGrid does nothing until
                // both are set.
                ourOwner.UpdateGrid();
            }
        }

        /// <summary>
        /// Used to specify the row data which is shown in the control. This is an IEnumerable
        /// containing PropertyArrayViewModels
        /// </summary>
        public IEnumerable RowData
        {
            get { return (IEnumerable)GetValue(RowDataProperty); }
            set { SetValue(RowDataProperty, value); }
        }

        /// <summary>
        /// Called internally whenever RowData changes. Typically you would never have to call
        /// changes manually.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        public static void OnRowDataPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var ourOwner = sender as ArrayTable;
            if (ourOwner != null)
            {
                ourOwner.OnRowDataPropertyChanged(args);
            }
        }

        private void OnRowDataPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            //unregister listeners for old value and register listeners for new
            var oldVal = args.OldValue as IEnumerable;
            var newVal = args.NewValue as IEnumerable;

            if (oldVal != null)
            {
                // Each element is cast to PropertyArrayViewModel; any other element type throws
                // InvalidCastException here.
                foreach (PropertyArrayViewModel row in oldVal)
                {
                    // Detach from the old rows first so a replaced collection no longer triggers
                    // rebuilds of this table.
                    row.PropertyChanged -= PropertyRow_PropertyChanged;
                    // Only rows present at assignment get handlers; rows later added to the same
                    // collection are not subscribed.
                    row.Models.CollectionChanged -= PropertyRow_ModelsCollectionChanged;
                }
            }

            if (newVal != null)
            {
                foreach (PropertyArrayViewModel row in newVal)
                {
                    row.PropertyChanged += PropertyRow_PropertyChanged;
                    row.Models.CollectionChanged += PropertyRow_ModelsCollectionChanged;
                }
            }

            // Rebuilds even when the new value is null, which leaves the existing cells in place
            // because UpdateGrid skips null data.
            UpdateGrid();
        }

        private void PropertyRow_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Only a caption change affects layout; other property changes on a row are ignored.
            if (e.PropertyName == "Caption" /* NON-LOC */)
            {
                UpdateGrid();
            }
        }

        /// <summary>
        /// Event handler function invoked when ObservableCollections of Cells in rows 
        /// are changed
        /// </summary>
        /// <param name="sender">Object who sent the event.</param>
        /// <param name="args">Collection change event arguments.</param>
        protected void PropertyRow_ModelsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Adding or removing cells in a row can change the column count, so the whole grid is
            // rebuilt.
            UpdateGrid();
        }

        /// <summary>
        /// Updates the grid UI based upon the current RowData and CellTemplateSelector
        /// </summary>
        protected void UpdateGrid()
        {
            // With either value missing, nothing is cleared or added, so the previous layout stays
            // visible.
            if (CellTemplateSelector != null && RowData != null)
            {
                // Only children are cleared; column definitions are kept and only ever added,
                // while surplus row definitions are trimmed below.
                Children.Clear();

                // The rows are enumerated twice, once to size and once to lay out, so the sequence
                // must yield the same rows in the same order both times.
                var rows = RowData;

                //iterate through all rows to create them and
                //also to find out the largest cell count in any row. We need this information
                //to see how many columns to create for the grid.
                int rowCount = 0;
                int colCount = 0;
                foreach (PropertyArrayViewModel row in rows)
                {
                    rowCount++;
                    // The widest row decides the column count; shorter rows simply leave trailing
                    // columns empty.
                    colCount = Math.Max(colCount, row.Models.Count);
                }

                // Column 0 holds the row captions, so cell columns start at index 1; rows of 3 and
                // 5 cells give 6 columns.
                colCount++; //add 1 for row label indentation

                int rowIndex;
                // Starts from the existing count so repeated rebuilds reuse earlier definitions
                // instead of duplicating them.
                for (rowIndex = RowDefinitions.Count; rowIndex < rowCount; ++rowIndex)
                {
                    RowDefinitions.Add(new RowDefinition());
                }

                if (RowDefinitions.Count > rowCount)
                {
                    RowDefinitions.RemoveRange(rowCount, RowDefinitions.Count - rowCount);
                }

                int j;
                for (j = ColumnDefinitions.Count; j < colCount; ++j)
                {
                    var colDef = new ColumnDefinition();
                    // Auto width lets each column size to its widest cell.
                    colDef.Width = GridLength.Auto;
                    ColumnDefinitions.Add(colDef);
                }

                //now layout the cells in a grid
                int i = 0;
                foreach (PropertyArrayViewModel row in rows)
                {
                    // Fixed width with wrapping keeps the caption column the same width for every
                    // row, so long captions grow the row height.
                    var rowLabel = new TextBlock
                    {
                        Text = row.Caption,
                        Width = 160,
                        TextWrapping = TextWrapping.Wrap,
                        VerticalAlignment = VerticalAlignment.Top,
                        Margin = new Thickness(0, 4, 0, 4)
                    };

                    Grid.SetRow(rowLabel, i);
                    Grid.SetColumn(rowLabel, 0);
                    Children.Add(rowLabel);

                    int j2 = 1;
                    // One brush per row, shared by every divider in that row.
                    var brush = new SolidColorBrush(Colors.DarkGray);
                    foreach (SysApiPropertyModel model in row.Models)
                    {
                        // Every cell model must be a SingleValuePropertyModel; any other model
                        // throws InvalidCastException and stops the rebuild partway.
                        var valModel = (SingleValuePropertyModel)model;

                        var panel = new StackPanel();
                        panel.Orientation = Orientation.Horizontal;

                        // The first cell in a row gets no divider, so a divider is drawn only
                        // between adjacent cells.
                        if (j2 != 1)
                        {
                            var divider = new Rectangle();
                            divider.Width = 1;
                            // The top row keeps a top gap and the bottom row a bottom gap, so the
                            // dividers of inner rows touch and form continuous vertical lines; a
                            // single row takes the top-row margin only.
                            if (i == 0)
                            {
                                divider.Margin = new Thickness(8, 4, 8, 0);
                            }
                            else if (i == rowCount - 1)
                            {
                                divider.Margin = new Thickness(8, 0, 8, 4);
                            }
                            else
                            {
                                divider.Margin = new Thickness(8, 0, 8, 0);
                            }

                            divider.Fill = brush;
                            panel.Children.Add(divider);
                        }

                        var cell = new UserControl();
                        // The selector chooses the template from the cell model, which becomes the
                        // UserControl's content.
                        cell.ContentTemplateSelector = CellTemplateSelector;
                        cell.Content = valModel;
                        cell.Margin = new Thickness(0, 4, 0, 4);

                        panel.Children.Add(cell);
                        Children.Add(panel);

                        // The divider sits inside the same panel as its cell, so both share one
                        // grid column.
                        Grid.SetRow(panel, i);
                        Grid.SetColumn(panel, j2);

                        j2++;
                    }

                    i++;
                }
            }
        }
    }
}
