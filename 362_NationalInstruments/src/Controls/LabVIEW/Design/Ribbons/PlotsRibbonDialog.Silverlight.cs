/*
 * Runs a dialog that lets the user add and remove a graph's plots and pick one to edit. The list
 * box is bound to the graph's Plots collection, but additions and removals go through the graph's
 * model proxy list, so the two must stay in step by index. The options panel is always handed the
 * proxy element at the selected index. DialogOK records whether the dialog was closed with OK or
 * with Cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core.Platform;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Linq;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
using System.Collections.Generic;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    public partial class PlotsRibbonDialog : BaseWindow
    {
        private Graph _graph;
        private GraphModelElement _graphProxy;
        private ListModelElement _plotsProxy;
        private PlotCollection _plots;
        /// <summary>
        /// Index into the proxy list of the plot shown in the options panel; it is updated on
        /// selection, add and remove.
        /// </summary>
        private int _selectedPlotIndex;

        public PlotsRibbonDialog(Graph graph)
        {
            InitializeComponent();
            DialogOK = false;

            // Get graph 
            _graph = graph;
            _graphProxy = _graph.GetModelForVisual() as GraphModelElement;
            // Proxy list mirroring the graph's plots; every add and remove in this dialog goes
            // through it rather than through _plots.
            _plotsProxy = _graphProxy.GetReferenceProperty(new PropertyIdentifier("Plots"), true) as ListModelElement;
            _plots = _graph.Plots;

            // Bind the plots list from the graph
            Binding plotsBinding = new Binding();
            plotsBinding.Source = _graph;
            plotsBinding.Path = new PropertyPath("Plots");
            _plotList.SetBinding(ListBox.ItemsSourceProperty, plotsBinding);

            // Select the first plot
            _plotList.SelectedItem = _graph.Plots[0];
            // The graph must already hold at least one plot, because index 0 is read from both the
            // graph and the proxy list. The selection handler is attached only afterwards, so this
            // first selection does not reach PlotsSelectionChanged.
            _plotOptions.SetPlot(_plotsProxy[0]);

            // Disable "-" button if theres only one plot left
            if (_graph.Plots.Count == 1)
            {
                _RemoveButton.IsEnabled = false;
            }

            // Listen for any plot selection changes
            _plotList.SelectionChanged += PlotsSelectionChanged;         
        }

        /// <summary>
        /// Starts false in the constructor and is set again just before each Close, so callers read
        /// it after the window closes to tell OK from Cancel.
        /// </summary>
        public bool DialogOK { get; set; }

        void PlotsSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Plot selectedPlot = _plotList.SelectedItem as Plot;
            // Null selections and plots not found in the proxy list are ignored, which leaves the
            // options panel on its previous plot.
            if (selectedPlot != null && _plotsProxy.ContainsObject(selectedPlot))
            {
                int selectedIndex = _plotsProxy.IndexOfObject(selectedPlot);
                _selectedPlotIndex = selectedIndex;
                _plotOptions.SetPlot(_plotsProxy[selectedIndex]);
            }
        }

        /// <summary>
        /// Returns the first "PlotN" name, counting N from 1, that no existing label uses; for
        /// example, with labels Plot1 and Plot3 the result is Plot2.
        /// </summary>
        private static string GetUniqueName(IEnumerable<Plot> plots)
        {
            var hash = new HashSet<string>(plots.Select(c => (string)c.Label));
            const string defaultName = "Plot";

            for (int i = 1; true; ++i)
            {
                string plotName = defaultName + i.ToString();
                if (!hash.Contains(plotName))
                    return plotName;
            }
        }

        // Adds a plot to the graph
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            Plot newPlot = new Plot { Label = GetUniqueName(_plots.AsEnumerable()) };
            PlotRenderer newRenderer = newPlot.Renderer;

            // We need to set the renderer property in the proxy to get applying renderer changes outside of the ribbon to work
            _plotsProxy.AddObject(newPlot);
            // The index is looked up after adding instead of being assumed to be the last
            // position.
            int index = _plotsProxy.IndexOfObject(newPlot);
            var proxyPlot = _plotsProxy[index];
            proxyPlot.SetValueProperty(new PropertyIdentifier("Renderer"), newRenderer);

            _selectedPlotIndex = index;
            _RemoveButton.IsEnabled = true;
            _plotOptions.SetPlot(_plotsProxy[index]);
            // Setting SelectedIndex can raise PlotsSelectionChanged, which resolves to the same
            // proxy element that was just passed to the options panel.
            _plotList.SelectedIndex = _selectedPlotIndex;
        }

        // Removes a plot from the graph
        private void MinusButton_Click(object sender, RoutedEventArgs e)
        {
            Plot selectedPlot = _plotList.SelectedItem as Plot;
            if (selectedPlot != null)
            {
                // The new selection is computed before removal as the previous index, clamped at
                // 0. Removing index 2 selects index 1; removing index 0 selects the plot that
                // moves up into index 0.
                _selectedPlotIndex = Math.Max(0, _plotsProxy.IndexOfObject(selectedPlot) - 1);
                _plotsProxy.RemoveObject(selectedPlot);
                _plotList.SelectedIndex = _selectedPlotIndex;

                // Once a single plot remains, removal is disabled; AddButton_Click enables it
                // again.
                if (_plots.Count == 1)
                {
                    _RemoveButton.IsEnabled = false;
                }
            }
        }  

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            DialogOK = true;
            Close();
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogOK = false;
            Close();
        }
    }
}
