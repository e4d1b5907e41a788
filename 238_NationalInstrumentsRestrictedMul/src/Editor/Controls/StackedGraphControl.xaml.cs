/*
 * Base for controls that show two graphs stacked, upper and lower, both registered with the base
 * control through AddGraph. Initialize subscribes to every property change of the plot data and
 * hands each one to the abstract OnPlotDataChanged, where a subclass rebinds the graph concerned.
 * The control counts as having plot data when either graph has some.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    /// <summary>
    /// Interaction logic for StackedGraphControl.xaml
    /// </summary>
    [Localizable(false)]
    public abstract partial class StackedGraphControl
    {
        // protected constructors
        protected StackedGraphControl()
        {
            InitializeComponent();
            AddGraph(UpperGraph);
            AddGraph(LowerGraph);
            // Only the upper graph's X axis label is cleared; the lower graph's label is left as
            // it is.
            UpperGraph.UpdateXAxisLabel(null);
        }

        // public methods
        public override void Initialize(IMultipleFormatPlotData plotData, IGraphControlViewModel viewModel, AxisRanges axisRanges)
        {
            base.Initialize(plotData, viewModel, axisRanges);
            // An empty property name delivers changes of all properties; the weak event manager
            // keeps the plot data from holding this control alive.
            PropertyChangedEventManager.AddHandler(plotData, OnPlotDataChanged, String.Empty);
        }

        // protected methods
        protected abstract void OnPlotDataChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e);

        // public properties
        public override bool HasPlotData
        {
            get { return UpperGraph.HasPlotData || LowerGraph.HasPlotData; }
        }
    }
}
