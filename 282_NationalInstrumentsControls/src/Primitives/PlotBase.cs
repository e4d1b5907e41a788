using System.Diagnostics.CodeAnalysis;

using System;
using System.Windows;
using System.Windows.Data;

using NationalInstruments.Controls.Internal;
using ExtendedPropertyDictionary = NationalInstruments.ExtendedPropertyDictionary;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// The base class for all plot types.
    /// </summary>
    public abstract class PlotBase : FrameworkContentElement, IPlot, ISupportMetadata
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static PlotBase()
        {
            // Index is read-only to outside callers; only this class and subclasses can set it
            // through the key. The default of -1 means the plot is not yet in a collection.
            IndexPropertyKey = DependencyProperty.RegisterReadOnly("Index", typeof(int), typeof(PlotBase), new PropertyMetadata(-1, IndexChangedShim));
            IndexProperty = IndexPropertyKey.DependencyProperty;
            LabelProperty = DependencyProperty.Register("Label", typeof(object), typeof(PlotBase), new PropertyMetadata(null, LabelChangedShim));
            LabelTemplateProperty = DependencyProperty.Register("LabelTemplate", typeof(DataTemplate), typeof(PlotBase), new PropertyMetadata(null));
            VisibilityProperty = DependencyProperty.Register("Visibility", typeof(Visibility), typeof(PlotBase), new PropertyMetadata(Visibility.Visible, VisibilityChangedShim), DependencyPropertyCallbacks.IsValidEnum<Visibility>);
            DefaultLabelProperty = DependencyProperty.Register("DefaultLabel", typeof(string), typeof(PlotBase), new PropertyMetadata(null));
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotBase"/> class.
        /// </summary>
        protected PlotBase()
        {
            // Label starts out bound to DefaultLabel, so a plot with no explicit label shows the
            // metadata channel name or "Plot N" until a caller sets Label.
            BindDefaultLabel();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the index of the plot as it appears in the Plots collection.
        /// </summary>
        /// <value>The index of the plot as it appears in the Plots collection.</value>
        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            protected set { SetValue(IndexPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets the label of the plot.
        /// </summary>
        /// <value>The label of the plot.</value>
        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the label template.
        /// </summary>
        /// <value>The label template.</value>
        public DataTemplate LabelTemplate
        {
            get { return (DataTemplate)GetValue(LabelTemplateProperty); }
            set { SetValue(LabelTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the plot.
        /// </summary>
        /// <value>The visibility of the plot.</value>
        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        /// <summary>
        /// Gets a value indicating whether the corresponding scales for this <see cref="IPlot"/>
        /// should be adjusted to fit this <see cref="IPlot"/>. The <see cref="IGraph"/> may not
        /// respect that request.
        /// </summary>
        bool IPlot.AdjustHorizontalScale
        {
            get { return AdjustHorizontalScaleCore; }
        }

        protected abstract bool AdjustHorizontalScaleCore { get; }

        /// <summary>
        /// Gets a value indicating whether the corresponding scales for this <see cref="IPlot"/>
        /// should be adjusted to fit this <see cref="IPlot"/>. The <see cref="IGraph"/> may not
        /// respect that request.
        /// </summary>
        bool IPlot.AdjustVerticalScale
        {
            get { return AdjustVerticalScaleCore; }
        }

        protected abstract bool AdjustVerticalScaleCore { get; }

        /// <summary>
        /// Returns a <see cref="string" /> that represents the current <see cref="Object" />.
        /// </summary>
        /// <returns>A <see cref="string" /> that represents the current <see cref="Object" />.</returns>
        public override string ToString()
        {
            // Format index 2 is Label; the index-only form is used when Label is null, so an
            // unlabelled plot prints its index instead.
            return (Label == null ? "{0}: Index={1}" : "{0}: Label={2}").FormatWithCurrentCulture(GetType().GetDisplayName(), Index, Label);
        }

        internal ExtendedPropertyDictionary Metadata
        {
            get
            {
                return _metadata;
            }
            set
            {
                // The field is assigned before the callback runs, so OnMetadataChanged and later
                // index changes see the new dictionary.
                OnMetadataChanged(_metadata = value);
            }
        }

        internal virtual void OnMetadataChanged(ExtendedPropertyDictionary metadata)
        {
            // A null metadata dictionary yields no metadata label, and the default label falls
            // back to the numbered form.
            var label = GetMetadataLabel(Index, metadata);
            var hasMetadataLabel = !string.IsNullOrEmpty(label);

            if (hasMetadataLabel)
            {
                // Only renderable or child plots can reach a graph; any other plot, or a parent
                // that is not a LayeredGraph, never has its explicit Label overwritten.
                var graphParent = (this as IRenderablePlot)?.GraphParent ?? (this as IChildPlot)?.GraphParent;
                var graph = graphParent as LayeredGraph;
                if (graph != null)
                {
                    if (GraphConfiguration.GetMetadataAlwaysOverridesPlotLabels(graph))
                    {
                        // Setting Label locally replaces the binding to DefaultLabel, so later
                        // default-label updates no longer reach it.
                        Label = label;
                    }
                }
            }

            // DefaultLabel is always refreshed, even when Label was overridden above, so that
            // clearing Label later shows the current default.
            DefaultLabel = hasMetadataLabel ? label : CreateDefaultLabel(Index);
        }

        void ISupportMetadata.UpdateMetadata(ExtendedPropertyDictionary metadata)
        {
            Metadata = metadata;
        }

        void ISupportMetadata.OnMetadataChanged(ExtendedPropertyDictionary metadata)
        {
            OnMetadataChanged(metadata);
        }

        internal virtual string GetMetadataLabel(int plotIndex, ExtendedPropertyDictionary metadata)
        {
            // Contains is checked first so a missing key returns null; a value that is not a
            // string also yields null.
            if (metadata != null && metadata.Contains("NI_ChannelName"))
            {
                return metadata["NI_ChannelName"] as string;
            }

            return null;
        }

        internal virtual string CreateDefaultLabel(int plotIndex)
        {
            // The label is one-based: index 0 gives "Plot 1", and the unattached index -1 gives
            // "Plot 0".
            return "Plot {0}".NotLocalized().FormatWithCurrentCulture(plotIndex + 1);
        }

        #endregion

        #region Dependency Properties


        /// <summary>The dependency property key for the <see cref="Index"/> property.</summary>
        static private readonly DependencyPropertyKey IndexPropertyKey;

        /// <summary>Identifies the <see cref="Index"/> dependency property.</summary>
        static public readonly DependencyProperty IndexProperty;

        static private void IndexChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PlotBase)d).OnIndexChanged();
        }

        /// <summary>Identifies the <see cref="Label"/> dependency property.</summary>
        static public readonly DependencyProperty LabelProperty;

        static private void LabelChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PlotBase)d).OnLabelChanged();
        }

        /// <summary>Identifies the <see cref="LabelTemplate"/> dependency property.</summary>
        static public readonly DependencyProperty LabelTemplateProperty;

        /// <summary>Identifies the <see cref="Visibility"/> dependency property.</summary>
        static public readonly DependencyProperty VisibilityProperty;

        static private void VisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((PlotBase)d).OnVisibilityChanged((Visibility)e.OldValue, (Visibility)e.NewValue);
        }

        /// <summary>Identifies the <see cref="DefaultLabel"/> dependency property.</summary>
        internal static readonly DependencyProperty DefaultLabelProperty;

        #endregion

        #region Observable APIs

        /// <summary>
        /// Called when the visibility of the plot changes.
        /// </summary>
        /// <param name="oldValue">The previous visibility.</param>
        /// <param name="newValue">The new visibility.</param>
        protected virtual void OnVisibilityChanged(Visibility oldValue, Visibility newValue)
        {
        }

        /// <summary>
        /// Gets or sets the default label of the plot.
        /// </summary>
        /// <value>The default label of the plot.</value>
        internal string DefaultLabel
        {
            get { return (string)GetValue(DefaultLabelProperty); }
            set { SetValue(DefaultLabelProperty, value); }
        }

        private void OnIndexChanged()
        {
            var defaultLabel = DefaultLabel;
            // A default label ending in a digit is taken to be index-derived, such as "Plot 3",
            // and is rebuilt. A metadata name not ending in a digit is left unchanged. An empty
            // label also counts, so a first index assignment produces one.
            var isNumberedDefaultLabel = string.IsNullOrEmpty(defaultLabel) || char.IsDigit(defaultLabel, defaultLabel.Length - 1);
            if (isNumberedDefaultLabel)
            {
                // Update the default label to reflect the new index.
                OnMetadataChanged(_metadata);
            }
        }

        private void OnLabelChanged()
        {
            // When the label falls back to its default value, sync it with the default label again.
            if (DependencyPropertyHelper.GetValueSource(this, LabelProperty).BaseValueSource == BaseValueSource.Default)
            {
                // Clearing Label drops the local value and with it the binding, so the binding is
                // restored here to keep following DefaultLabel.
                BindDefaultLabel();
            }
        }

        private void BindDefaultLabel()
        {
            // Sync DefaultLabel when the label property isn't set to a custom value.
            SetBinding(LabelProperty, Create.Binding(this, DefaultLabelProperty));
        }

        #endregion

        #region Data

        private ExtendedPropertyDictionary _metadata;
            #endregion
    }
}
