using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
   /// <summary>
   /// Displays time and frequency domain plots in a Cartesian X-Y plot using a magnitude scale.
   /// </summary>
   public partial class CartesianGraphControl : GenericCartesianGraphControl, INotifyPropertyChanged
   {
      /// <summary>
      /// The default is a Thickness with NaN on all four sides, not zero.
      /// </summary>
      static readonly DependencyProperty _plotAreaMarginProperty =
             DependencyProperty.Register("PlotAreaMargin", typeof(Thickness), typeof(CartesianGraphControl), new PropertyMetadata(new Thickness(double.NaN)));

      /// <summary>
      /// Initializes a new instance of the <see cref="NationalInstruments.Restricted.MultirateDiagram.Editor.Controls.CartesianGraphControl"/> class.
      /// </summary>
      public CartesianGraphControl()
         : base()
      {
         // The axis range names become "Cartesian.X" and "Cartesian.Y".
         Prefix = LocalizationHelpers.NotLocalized("Cartesian");
         // Must run before UpdateXAxisLabel, since XAxis reads CartesianGraph.Axes, which the XAML
         // creates.
         InitializeComponent();
         UpdateXAxisLabel(LocalizedStrings.CartesianGraphControl_SampleIndex);
         // Weak subscription, so the listener does not keep this control alive. Changes to the
         // graph's desired margin are reported as ActualPlotAreaMargin changes.
         WeakEventManager<DependencyPropertyListener, DependencyPropertyListenerChangedEventArgs>.AddHandler
             (new DependencyPropertyListener(CartesianGraph, NationalInstruments.Controls.Graph.DesiredPlotAreaMarginProperty), "Changed",
             new System.EventHandler<NationalInstruments.Controls.Internal.DependencyPropertyListenerChangedEventArgs>(OnDesiredPlotAreaMarginChanged));
      }

      #region BaseGraphControl

      /// <summary>
      /// Gets the graph displayed by the control.
      /// </summary>
      public override NationalInstruments.Controls.Primitives.LayeredGraph Graph
      {
         get { return CartesianGraph; }
      }

      /// <summary>
      /// Gets the X-Axis.
      /// </summary>
      public override NationalInstruments.Controls.Primitives.RangeScale XAxis
      {
         get
         {
            // Axes[0] is X and Axes[1] is Y; "as" yields null if that axis is not a RangeScale.
            return CartesianGraph.Axes[0] as NationalInstruments.Controls.Primitives.RangeScale;
         }
      }

      /// <summary>
      /// Gets the Y-Axis.
      /// </summary>
      public override NationalInstruments.Controls.Primitives.RangeScale YAxis
      {
         get
         {
            return CartesianGraph.Axes[1] as NationalInstruments.Controls.Primitives.RangeScale;
         }
      }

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
            // The base setter subscribes first, then the graph is bound to the Cartesian form of
            // the data. A null value throws here.
            Graph.DataSource = value.CartesianPlot;
         }
      }

      /// <summary>
      /// Called when when notification of plot data has occured. Virtual method for this class to be able to retrieve the data as required.
      /// </summary>
      /// <param name="propertyName">The name of the property that has logged a change.</param>
      protected override void OnPlotDataChanged(string propertyName)
      {
         if (propertyName == LocalizationHelpers.NotLocalized("CartesianPlotDataSource"))
            GeneralUtilities.InvokeOnOwningThread(this.Dispatcher, new Action(() =>
                {
                   Graph.DataSource = PlotData.CartesianPlot;
                }), System.Windows.Threading.DispatcherPriority.Normal);
      }
      #endregion BaseGraphControl

      /// <summary>
      /// Gets or sets the margin of the graph area of the graph in DIPs (device-independent pixels).
      /// </summary>
      public Thickness PlotAreaMargin
      {
         get { return (Thickness)GetValue(_plotAreaMarginProperty); }
         set { SetValue(_plotAreaMarginProperty, value); }
      }

      /// <summary>
      /// Gets the margin that CartesianGraph has selected for the graph area of the graph in DIPs (device-independent pixels).
      /// </summary>
      public Thickness ActualPlotAreaMargin
      {
         get { return CartesianGraph.DesiredPlotAreaMargin; }
      }
      public event PropertyChangedEventHandler PropertyChanged;

      private void OnDesiredPlotAreaMarginChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
      {
         // Raised under the name ActualPlotAreaMargin because that property reads straight from
         // CartesianGraph.DesiredPlotAreaMargin.
         if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(LocalizationHelpers.NotLocalized("ActualPlotAreaMargin")));
      }
   }
}
