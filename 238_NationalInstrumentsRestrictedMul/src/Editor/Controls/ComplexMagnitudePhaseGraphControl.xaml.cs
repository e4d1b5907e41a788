using System.ComponentModel;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
   /// <summary>
   /// Defines a stacked complex control.
   /// </summary>
   public class ComplexMagnitudePhaseGraphControl : StackedGraphControl
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="NationalInstruments.Restricted.MultirateDiagram.Editor.Controls.ComplexMagnitudePhaseGraphControl"/>
      /// class.
      /// </summary>
      public ComplexMagnitudePhaseGraphControl()
         : base()
      {
         // Distinct prefixes give the two halves separate range names, such as "Magnitude.Y" and
         // "Phase.Y", so their saved ranges do not collide.
         UpperGraph.Prefix = LocalizationHelpers.NotLocalized("Magnitude");
         LowerGraph.Prefix = LocalizationHelpers.NotLocalized("Phase");
         UpperGraph.UpdateYAxisLabel(LocalizedStrings.ComplexMagnitudePhaseGraphControl_AxisLabel_Magnitude);
         LowerGraph.UpdateYAxisLabel(LocalizedStrings.ComplexMagnitudePhaseGraphControl_AxisLabel_PhaseRadians);
      }

      #region MultipleGraphControl

      /// <summary>
      /// Gets or sets the plot data to be displayed.
      /// </summary>
      /// <value>
      /// The <see cref="NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.IMultipleFormatPlotData"/> containing
      /// the plot data.
      /// </value>
      public override NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.IMultipleFormatPlotData PlotData
      {
         get
         {
            return base.PlotData;
         }
         set
         {
            base.PlotData = value;
            // Each half is bound to its own component plot of the same data: magnitude above,
            // phase in radians below.
            UpperGraph.Graph.DataSource = value.ComplexMagnitudeComponentPlot;
            LowerGraph.Graph.DataSource = value.ComplexPhaseRadiansComponentPlot;
         }
      }

      /// <summary>
      /// Called when plot data changes.
      /// </summary>
      /// <param name="sender">Source of the event.</param>
      /// <param name="e">Property changed event information.</param>
      protected override void OnPlotDataChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
      {
         // Each half refreshes from its own PlotData. Property names other than these two are
         // ignored here.
         switch (e.PropertyName)
         {
            case "ComplexMagnitudeComponentPlotDataSource":
               UpperGraph.Graph.DataSource = UpperGraph.PlotData.ComplexMagnitudeComponentPlot;
               break;
            case "ComplexPhaseRadiansComponentPlotDataSource":
               LowerGraph.Graph.DataSource = LowerGraph.PlotData.ComplexPhaseRadiansComponentPlot;
               break;
         }
      }
      #endregion MultipleGraphControl
   }
}
