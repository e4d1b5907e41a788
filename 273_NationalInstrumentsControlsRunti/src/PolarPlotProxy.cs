/*
 * Runtime proxy whose View exposes the proxied object as a PolarPlot.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// PolarPlotProxy
    /// </summary>
    [HasLocalizableResources("PolarPlotProxy")]
    public class PolarPlotProxy : RenderablePlotProxy
    {
        internal new PolarPlot View
        {
            // The cast throws if ProxiedObject is another type.
            get { return (PolarPlot)ProxiedObject; }
        }
    }
}
