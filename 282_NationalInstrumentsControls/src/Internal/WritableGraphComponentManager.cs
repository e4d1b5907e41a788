/*
 * Manages plots and axes for a writable graph, creating plots that do not auto-adjust either scale
 * and treating data-mapper changes on a scale as data changes.
 */
using System.Diagnostics;
using System.Windows;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class WritableGraphComponentManager : CartesianGraphComponentManager
    {
        /// <summary>
        /// Starts with a new, empty PlotCollection and passes false for the base flag.
        /// </summary>
        public WritableGraphComponentManager(string logCategory, IGraphComponentManagerTarget parent, AxisCollection axes) : base(logCategory, parent, new PlotCollection(), axes, false)
        {
        }

        protected override Plot CreatePlot()
        {
            // Both scales stay fixed while the user edits data, so plotted values do not rescale
            // the axes.
            return new Plot { AdjustHorizontalScale = false, AdjustVerticalScale = false };
        }

        protected override ChangeKinds GetScaleChangeKind(IScaleObserver scaleObserver, ObservedChangeEventArgs e)
        {

            // A data-mapper change alters how mouse positions map to values, so it is reported as
            // a data change; every other scale change uses the base classification.
            if (e.EventArgs is Data.DataMapperChangedEventArgs)
            {
                return ChangeKinds.Data;
            }
            else
            {
                return base.GetScaleChangeKind(scaleObserver, e);
            }
        }
    }
}
