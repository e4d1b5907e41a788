/*
 * Plot collection editor for waveform plots. It reads color generator settings from the base
 * class's _plotCollection, cast to WaveformPlotCollection.
 */
using System;
using System.Resources;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class WaveformPlotCollectionEditor : XYPlotCollectionEditor
    {
        public WaveformPlotCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returns the collection's line color generator, or null when none is set.
        /// </summary>
        protected override ColorGenerator GetColorGenerator()
        {
            WaveformPlotCollection plots = _plotCollection as WaveformPlotCollection;

            if (plots.PlotLineColorGenerator != null)
            {
                return plots.PlotLineColorGenerator;
            }

            return null;
        }

        protected override bool GetUseColorGenerator()
        {
            WaveformPlotCollection plots = _plotCollection as WaveformPlotCollection;

            return plots.UseColorGenerator;
        }
    }
}
