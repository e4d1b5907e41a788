/*
 * Builds one plot card for each pair of graph binder and plot info, and keeps every card's view
 * mode in step with the graph panel's current mode. The constructor hands the panel's edit site
 * and the built cards to the base card panel, then listens for the panel's property changes. When
 * "CurrentMode" changes, every card is set to Statistics if the mode is Statistics and to Cursors
 * otherwise. The test panel map is optional; when present, each card gets the map entry at the
 * same position.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Shell;

namespace NationalInstruments.DataManagement.Design
{
    internal sealed class CapturePlotCardPanelViewModel : CardPanelViewModel
    {
        private readonly IGraphPanelViewModel _graphPanelViewModel;

        public CapturePlotCardPanelViewModel(
            IGraphPanelViewModel graphPanelViewModel,
            IEnumerable<GraphPlotBinder> graphBinders,
            IEnumerable<PlotInfo> plotInfoByPlotIndex,
            TestPanelMap testPanelMap) :
            base(
                graphPanelViewModel.EditSite,
                ConstructCardsFromPlots(
                    graphPanelViewModel,
                    graphBinders,
                    plotInfoByPlotIndex,
                    testPanelMap,
                    graphPanelViewModel.StatisticsData))
        {
            _graphPanelViewModel = graphPanelViewModel;
            graphPanelViewModel.PropertyChanged += GraphPanelViewModel_PropertyChanged;
        }

        private void GraphPanelViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The string must match the panel's property name exactly, or mode changes stop
            // reaching the cards.
            if (e.PropertyName == "CurrentMode")
            {
                var mode = GetCardViewMode(_graphPanelViewModel);
                foreach (var vm in Cards)
                    vm.ViewMode = mode;
            }
        }

        private static ObservableCollection<ICardViewModel> ConstructCardsFromPlots(
            IGraphPanelViewModel graphPanelViewModel,
            IEnumerable<GraphPlotBinder> graphBinders,
            IEnumerable<PlotInfo> plotInfoByPlotIndex,
            TestPanelMap testPanelMap,
            ObservableCollection<StatisticsData> statisticsData)
        {
            var cards = new ObservableCollection<ICardViewModel>();

            //We gotta ensure that we zip our binders and plotInfo in the correct order, which is expected to be sorted.
            var index = 0;
            // Binders and plot infos are paired by position, so both sequences must be in the same
            // plot-index order; index tracks that position for the map lookup.
            foreach (var pair in graphBinders.Zip(plotInfoByPlotIndex))
            {
                var binder = pair.Key;
                var plotInfo = pair.Value;
                TestPanelMapEntry testPanelMapEntry = null;
                if(testPanelMap != null)
                {
                    // ElementAtOrDefault gives null when the map has fewer entries than the index,
                    // so that card gets no entry.
                    testPanelMapEntry = testPanelMap.EntriesByPlotIndex.ElementAtOrDefault(index);
                }
                var card = new PlotCardViewModel(binder, plotInfo, testPanelMapEntry, statisticsData);
                cards.Add(card);
                // Example: with CurrentMode set to Statistics, each new card starts in Statistics
                // mode.
                card.ViewMode = GetCardViewMode(graphPanelViewModel);
                index++;
            }

            return cards;
        }

        private static string GetCardViewMode(IGraphPanelViewModel graphPanelViewModel)
        {
            return graphPanelViewModel.CurrentMode != GraphViewerMode.Statistics ? CardViewModes.Cursors : CardViewModes.Statistics;
        }
    }
}
