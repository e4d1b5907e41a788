/*
 * Shows a complex signal as two stacked graphs, the real part in the upper graph and the imaginary
 * part in the lower one, each with its own prefix and Y axis label. The PlotData setter points
 * both graphs at their component plots at once. Later change notifications, subscribed in
 * StackedGraphControl.Initialize, rebind only the graph whose data source property changed.
 */
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    [Localizable(false)]
    public class ComplexRealImaginaryGraphControl : StackedGraphControl
    {
        // public constructors and destructors
        public ComplexRealImaginaryGraphControl()
        {
            UpperGraph.Prefix = LocalizationHelpers.NotLocalized("Real");
            LowerGraph.Prefix = LocalizationHelpers.NotLocalized("Imaginary");
            UpperGraph.UpdateYAxisLabel(LocalizedStrings.ComplexRealImaginaryGraphControl_AxisLabel_Real);
            LowerGraph.UpdateYAxisLabel(LocalizedStrings.ComplexRealImaginaryGraphControl_AxisLabel_Imaginary);
        }

        // public properties
        public override IMultipleFormatPlotData PlotData
        {
            get { return base.PlotData; }

            set
            {
                base.PlotData = value;
                // Each graph gets its own component series from the same plot data object.
                UpperGraph.Graph.DataSource = value.ComplexRealComponentPlot;
                LowerGraph.Graph.DataSource = value.ComplexImaginaryComponentPlot;
            }
        }

        // protected methods
        protected override void OnPlotDataChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // The new source is read through each child graph's PlotData; property names other
                // than these two are ignored.
                case "ComplexRealComponentPlotDataSource":
                    UpperGraph.Graph.DataSource = UpperGraph.PlotData.ComplexRealComponentPlot;
                    break;
                case "ComplexImaginaryComponentPlotDataSource":
                    LowerGraph.Graph.DataSource = LowerGraph.PlotData.ComplexImaginaryComponentPlot;
                    break;
            }
        }
    }
}
