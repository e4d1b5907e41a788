using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Model for plot info in sampling probe.
    /// </summary>
    public class SamplingProbePlotInfo
    {
        private object _bindingSource;
        private string _plotOrderBindingName;
        private string _visibilityBindingName;
        private string _labelBindingName;
        private string _plotRadixBindingName;
        private string _plotExpandedBindingName;
        private string _plotMessagesBindingName;
        private DigitalPlot _plot;

        /// <summary>
        /// Gets the digital plot.
        /// </summary>
        public DigitalPlot Plot
        {
            get
            {
                if (_plot == null)
                {
                    // Created lazily and starts collapsed; the expanded binding, once set, takes
                    // over IsExpanded.
                    _plot = new DigitalPlot { IsExpanded = false };
                }
                return _plot;
            }
        }

        /// <summary>
        /// Gets if the digital plot is created.
        /// </summary>
        public bool HasPlot
        {
            get
            {
                // Checks the field, not Plot, because reading Plot would create the plot as a side
                // effect.
                return _plot != null;
            }
        }

        /// <summary>
        /// Gets or sets the first sample value for this plot.
        /// </summary>
        public object FirstSample { get; set; }

        /// <summary>
        /// Gets or sets the last sample value for this plot.
        /// </summary>
        public object LastSample { get; set; }

        /// <summary>
        /// Gets or sets the default stroke used for plotting true values in boolean channels.
        /// </summary>
        public object DefaultStroke { get; set; }

        /// <summary>
        /// Gets or sets the binding source for the plot.
        /// </summary>
        public object BindingSource
        {
            get
            {
                return _bindingSource;
            }
            set
            {
                // Rebinding happens only on a real change; setting the same source again keeps the
                // existing bindings.
                if (_bindingSource != value)
                {
                    _bindingSource = value;
                    // Each Set call is a no-op while its binding name is null or empty, so names
                    // and source may be assigned in either order and the last assignment completes
                    // the binding.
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
        /// Gets or sets the visibility binding property name.
        /// </summary>
        public string VisibilityBindingName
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
        /// Gets or sets the label binding property name.
        /// </summary>
        public string LabelBindingName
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
        /// Gets or sets the plot order binding property name.
        /// This binding is used to update the related plot order.
        /// </summary>
        public string PlotOrderBindingName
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
        /// Gets or sets the plot radix binding property name.
        /// This binding is used to update the related plot radix.
        /// </summary>
        public string PlotRadixBindingName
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
        /// Gets or sets the binding name to the data element's expanded state.
        /// This binding is used to update the palette data element's expanded state.
        /// </summary>
        public string PlotExpandedBindingName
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
        /// Gets or sets the plot messages binding property name.
        /// </summary>
        public string PlotMessagesBindingName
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
            // The old binding is cleared before the new one is set, so a renamed path replaces the
            // previous binding instead of leaving it active.
            if (BindingSource != null && !string.IsNullOrEmpty(VisibilityBindingName))
            {
                BindingOperations.ClearBinding(Plot, PlotBase.VisibilityProperty);
                // The source property is read as a bool, and false maps to Collapsed through the
                // converter.
                Plot.SetBinding(PlotBase.VisibilityProperty, new Binding(VisibilityBindingName) { Source = BindingSource, Converter = new BooleanToVisibilityConverter() });
            }
        }

        private void SetLabelBinding()
        {
            if (BindingSource != null && !string.IsNullOrEmpty(LabelBindingName))
            {
                BindingOperations.ClearBinding(Plot, PlotBase.LabelProperty);
                Plot.SetBinding(PlotBase.LabelProperty, new Binding(LabelBindingName) { Source = BindingSource });
            }
        }

        private void SetPlotOrderBinding()
        {
            if (BindingSource != null && !string.IsNullOrEmpty(PlotOrderBindingName))
            {
                BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotOrderProperty);
                // TwoWay so that reordering plots in the graph writes the new order back to the
                // source.
                Plot.SetBinding(SamplingProbeGraphExtensions.PlotOrderProperty, new Binding(PlotOrderBindingName) { Source = BindingSource, Mode = BindingMode.TwoWay });
            }
        }

        private void SetPlotRadixBinding()
        {
            if (BindingSource != null && !string.IsNullOrEmpty(PlotRadixBindingName))
            {
                BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotRadixProperty);
                // TwoWay so that a radix chosen on the plot is pushed back to the source.
                Plot.SetBinding(SamplingProbeGraphExtensions.PlotRadixProperty, new Binding(PlotRadixBindingName) { Source = BindingSource, Mode = BindingMode.TwoWay });
            }
        }

        private void SetPlotExpandedBinding()
        {
            if (BindingSource != null && !string.IsNullOrEmpty(PlotExpandedBindingName))
            {
                BindingOperations.ClearBinding(Plot, DigitalPlot.IsExpandedProperty);
                // TwoWay keeps the source's expanded state and the plot's expander in step in both
                // directions.
                Plot.SetBinding(DigitalPlot.IsExpandedProperty, new Binding(PlotExpandedBindingName) { Source = BindingSource, Mode = BindingMode.TwoWay });
            }
        }

        private void SetPlotMessagesBinding()
        {
            if (BindingSource != null && !string.IsNullOrEmpty(PlotMessagesBindingName))
            {
                BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotMessagesProperty);
                // OneWay because messages only flow from the source to the plot.
                Plot.SetBinding(SamplingProbeGraphExtensions.PlotMessagesProperty, new Binding(PlotMessagesBindingName) { Source = BindingSource, Mode = BindingMode.OneWay });
            }
        }

        /// <summary>
        /// Resets the binding properties and plot. This method will prepare the object for reuse.
        /// </summary>
        public void Reset()
        {
            // Reading Plot here creates a plot if none exists yet, only to clear it and drop it
            // right away.
            BindingOperations.ClearBinding(Plot, PlotBase.VisibilityProperty);
            BindingOperations.ClearBinding(Plot, PlotBase.LabelProperty);
            BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotOrderProperty);
            BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotRadixProperty);
            BindingOperations.ClearBinding(Plot, DigitalPlot.IsExpandedProperty);
            BindingOperations.ClearBinding(Plot, SamplingProbeGraphExtensions.PlotMessagesProperty);
            // Dropping the plot makes the next Plot access build a new, collapsed one; binding
            // names are kept and the source is cleared, so assigning a source again reapplies
            // the bindings.
            _plot = null;
            _bindingSource = null;
        }
    }
}
