/*
 * Exposes a public static entry point for plot-data extraction and forwards each call to
 * BaseGraphPanelViewModel.GetPlotData.
 */
using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement
{
    [StableApi]
    public static class DataDepotHelpers
    {
        [Obsolete("Must use the protected version of BaseGraphPanelViewModel.GetPlotData")]
        public static object GetPlotData(object data, Graph graph, IRange range, bool excludeHiddenPlots)
        {
            // Passes every caller argument through unchanged and supplies 0 for the fourth
            // parameter, which this overload gives callers no way to set.
            return BaseGraphPanelViewModel.GetPlotData(data, graph, range, 0, excludeHiddenPlots);
        }
    }
}
