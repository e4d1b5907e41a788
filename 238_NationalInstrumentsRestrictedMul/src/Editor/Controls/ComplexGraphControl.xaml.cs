/*
 * Hosts four complex-data graphs and picks one according to a display mode. The constructor builds
 * the graphs declared in XAML and passes each to AddGraph. Setting ComplexDataDisplayMode stores
 * the value, then passes the matching graph to SwitchActiveGraph. The getter returns only the
 * stored value.
 */
using System.ComponentModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
   /// <summary>
   /// Defines a control for displaying complex data.
   /// </summary>
   public partial class ComplexGraphControl : MultipleGraphControl, IComplexGraphControl
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="NationalInstruments.Restricted.MultirateDiagram.Editor.Controls.ComplexGraphControl"/>
      /// class.
      /// </summary>
      public ComplexGraphControl()
      {
         // InitializeComponent creates the four named graph fields from the XAML, so it must run
         // before the AddGraph calls, which would otherwise receive null.
         InitializeComponent();
         AddGraph(ComplexConstellationGraph);
         AddGraph(ComplexRealImaginaryGraph);
         AddGraph(ComplexMagnitudePhaseGraph);
         AddGraph(ComplexPolarGraph);
      }

      #endregion Constructors

      /// <summary>
      /// Gets or sets the <see cref="NationalInstruments.Restricted.MultirateDiagram.SourceModel.ComplexDataDisplayMode"/> that specifies the
      /// method used to display complex data.
      /// </summary>
      public ComplexDataDisplayMode ComplexDataDisplayMode
      {
         get
         {
            return _complexDataDisplayMode;
         }
         set
         {
            _complexDataDisplayMode = value;
            // A mode outside the four cases is still stored, but no SwitchActiveGraph call is
            // made.
            switch (_complexDataDisplayMode)
            {
               case ComplexDataDisplayMode.ConstellationPlot:
                  SwitchActiveGraph(ComplexConstellationGraph);
                  break;
               case ComplexDataDisplayMode.RealImaginary:
                  SwitchActiveGraph(ComplexRealImaginaryGraph);
                  break;
               case ComplexDataDisplayMode.MagnitudePhaseRadians:
                  SwitchActiveGraph(ComplexMagnitudePhaseGraph);
                  break;
               case ComplexDataDisplayMode.PolarPlot:
                  SwitchActiveGraph(ComplexPolarGraph);
                  break;
            }
         }
      }

      #region Private Instance Fields

      /// <summary>
      /// Holds the enum's default value until first set, and the constructor calls no graph switch.
      /// </summary>
      private ComplexDataDisplayMode _complexDataDisplayMode;

      #endregion Private Instance Fields
   }
}
