using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.DataManagement.Design
{
    // trying to minimize the number of times we create thick clients. Create this helper class on demand
    /// <summary>
    /// Stores extra information about sampling probe plot
    /// </summary>
    public class SamplingProbePlotInfo
    {
        /// <summary>
        /// Stores the plot created.
        /// </summary>
        private DigitalPlot? _plot;
        private object? _bindingSource;
        private string? _plotOrderBindingName;
        private string? _visibilityBindingName;
        private string? _labelBindingName;
        private string? _plotRadixBindingName;
        private string? _plotExpandedBindingName;
        private string? _plotMessagesBindingName;

        /// <summary>
        /// Gets the DigitalPlot rendering this plot.
        /// </summary>
        public DigitalPlot Plot
        {
            get
            {
                // The plot is created on first access, so any getter or binding setter brings one
                // into being; check HasPlot to ask without creating it.
                _plot ??= new DigitalPlot { IsExpanded = false };
                return _plot;
            }
        }

        /// <summary>
        /// Whether this plot has a DigitalPlot instance associated with it.
        /// </summary>
        public bool HasPlot
        {
            get { return _plot != null; }
        }

        /// <summary>
        /// The first sample being plotted for this probe
        /// </summary>
        public object? FirstSample { get; set; }

        /// <summary>
        /// The last sample being plotted for this probe
        /// </summary>
        public object? LastSample { get; set; }

        /// <summary>
        /// The default stroke for this plot
        /// </summary>
        public object? DefaultStroke { get; set; }

        /// <summary>
        /// The view that manages the visuals on the Samping Probe window.
        /// </summary>
        public IDataView? DataView { get; set; }

        /// <summary>
        /// The source that bindings are coming from.
        /// </summary>
        public object? BindingSource
        {
            get 
            { 
                return _bindingSource; 
            }
            set
            {
                // Setting the same source again does nothing; a new source rebinds all six
                // properties against it.
                if (_bindingSource != value)
                {
                    _bindingSource = value;
                    SetPlotOrderBinding();
                    SetLabelBinding();
                    SetVisibilityBinding();
                    SetPlotRadixBinding();
                    SetPlotExpandedBinding();
                    SetPlotMessagesBinding();
                }
            }
        }

        /// <summary>
        /// The name of the property on the <see cref="BindingSource"/> that contains the plot's visibility
        /// </summary>
        public string? VisibilityBindingName
        {
            get 
            { 
                return _visibilityBindingName;
            }
            set
            {
                if (_visibilityBindingName != value)
                {
                    _visibilityBindingName = value;
                    SetVisibilityBinding();
                }
            }
        }

        /// <summary>
        /// The name of the property on the <see cref="BindingSource"/> that contains the plot's label
        /// </summary>
        public string? LabelBindingName
        {
            get 
            { 
                return _labelBindingName; 
            }
            set
            {
                if (_labelBindingName != value)
                {
                    _labelBindingName = value;
                    SetLabelBinding();
                }
            }
        }

        /// <summary>
        /// name of the property on the <see cref="BindingSource"/> that contains the plot's order in the DigitalPlot list
        /// </summary>
        public string? PlotOrderBindingName
        {
            get
            {
                return _plotOrderBindingName;
            }
            set
            {
                if (_plotOrderBindingName != value)
                {
                    _plotOrderBindingName = value;
                    SetPlotOrderBinding();
                }    
            }
        }

        /// <summary>
        /// Name of the property on the <see cref="BindingSource" /> that contains the plot's radix label
        /// </summary>
        public string? PlotRadixBindingName
        {
            get
            {
                return _plotRadixBindingName;
            }
            set
            {
                if (_plotRadixBindingName != value)
                {
                    _plotRadixBindingName = value;
                    SetPlotRadixBinding();
                }    
            }
        }

        /// <summary>
        /// Name of the property on the <see cref="BindingSource" /> that contains the plot's expanded state.
        /// </summary>
        public string? PlotExpandedBindingName
        {
            get
            {
                return _plotExpandedBindingName;
            }
            set
            {
                if (_plotExpandedBindingName != value)
                {
                    _plotExpandedBindingName = value;
                    SetPlotExpandedBinding();
                }
            }
        }

        /// <summary>
        /// Name of the property on the <see cref="BindingSource" /> that contains the plot's messages.
        /// </summary>
        public string? PlotMessagesBindingName
        {
            get
            {
                return _plotMessagesBindingName;
            }
            set
            {
                if (_plotMessagesBindingName != value)
                {
                    _plotMessagesBindingName = value;
                    SetPlotMessagesBinding();
                }
            }
        }

        private void SetVisibilityBinding()
        {
            // Nothing is bound until both the source and the property name are set, so these two
            // may be given in either order.
            if (BindingSource != null && string.IsNullOrEmpty(VisibilityBindingName) == false)
            {
                // Any earlier binding is cleared first so that the old source stops driving the
                // plot.
                BindingOperations.ClearBinding(Plot, PlotBase.VisibilityProperty);
                // The source property is expected to be a bool, which the converter maps to
                // Visibility.
                Binding visibilityBinding = new Binding(VisibilityBindingName)
                {
                    Source = BindingSource,
                    Converter = new System.Windows.Controls.BooleanToVisibilityConverter(),
                };
                Plot.SetBinding(PlotBase.VisibilityProperty, visibilityBinding);
            }
        }

        private void SetLabelBinding()
        {
            if (BindingSource != null && string.IsNullOrEmpty(LabelBindingName) == false)
            {
                BindingOperations.ClearBinding(Plot, PlotBase.LabelProperty);
                Binding labelBinding = new Binding(LabelBindingName)
                {
                    Source = this.BindingSource
                };

                Plot.SetBinding(PlotBase.LabelProperty, labelBinding);
            }
        }

        private void SetPlotOrderBinding()
        {
            if (BindingSource != null && string.IsNullOrEmpty(PlotOrderBindingName) == false)
            {
                BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotOrderProperty);
                // Two-way, so a reorder made on the graph is written back to the source.
                Binding plotOrderBinding = new Binding(PlotOrderBindingName)
                {
                    Source = this.BindingSource,
                    Mode = BindingMode.TwoWay
                };

                Plot.SetBinding(SamplingProbeGraphExtensions.PlotOrderProperty, plotOrderBinding);
            }
        }

        private void SetPlotRadixBinding()
        {
            if (BindingSource != null && string.IsNullOrEmpty(PlotRadixBindingName) == false)
            {
                BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotRadixProperty);
                // Two-way, so a radix chosen on the plot is written back to the source.
                Binding plotRadixBinding = new Binding(PlotRadixBindingName)
                {
                    Source = BindingSource,
                    Mode = BindingMode.TwoWay
                };

                Plot.SetBinding(SamplingProbeGraphExtensions.PlotRadixProperty, plotRadixBinding);
            }
        }

        private void SetPlotExpandedBinding()
        {
            if (BindingSource != null && string.IsNullOrEmpty(PlotExpandedBindingName) == false)
            {
                BindingOperations.ClearBinding(Plot, DigitalPlot.IsExpandedProperty);
                // Two-way, so expanding or collapsing the plot on the graph updates the source.
                Binding isExpandedBinding = new Binding(PlotExpandedBindingName)
                {
                    Source = BindingSource,
                    Mode = BindingMode.TwoWay
                };

                Plot.SetBinding(DigitalPlot.IsExpandedProperty, isExpandedBinding);
            }
        }

        private void SetPlotMessagesBinding()
        {
            if (BindingSource != null && string.IsNullOrEmpty(PlotMessagesBindingName) == false)
            {
                BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotMessagesProperty);
                // One-way; messages only flow from the source to the plot.
                Binding isExpandedBinding = new Binding(PlotMessagesBindingName)
                {
                    Source = BindingSource,
                    Mode = BindingMode.OneWay
                };

                Plot.SetBinding(SamplingProbeGraphExtensions.PlotMessagesProperty, isExpandedBinding);
            }
        }

        /// <summary>
        /// Resets all the bindings for the <see cref="Plot"/>
        /// </summary>
        public void Reset()
        {
            // Getting Plot here creates one if none exists, only for it to be dropped below.
            BindingOperations.ClearBinding(Plot, PlotBase.VisibilityProperty);
            BindingOperations.ClearBinding(Plot, PlotBase.LabelProperty);
            BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotOrderProperty);
            BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotRadixProperty);
            BindingOperations.ClearBinding(Plot, DigitalPlot.IsExpandedProperty);
            BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotMessagesProperty);
            // The plot is dropped, so the next Plot access makes a new one with no bindings until
            // the setters run again.
            _plot = null;
            _bindingSource = null;
        }
    }
}
