/*
 * Pushes renderer settings from a DigitalPlotRendererModel onto a DigitalPlotRenderer element,
 * then installs that element on its DigitalPlot as the group renderer or the signal renderer,
 * depending on the model's IsGroup. The owning DigitalPlotViewModel sets Owner first and then
 * Plot, and assigning Plot triggers UpdateRenderer. While the owner's plot monitor reports
 * IsFromView, property pushes are skipped. In that state the entry is instead re-pointed at the
 * renderer the plot already holds, so a change made on the view is not written back over by this
 * element.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Controls.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using System;
using System.Windows.Media;
using System.Windows;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for DigitalPlotRendererModel
    /// </summary>
    public class DigitalPlotRendererViewModel : NonVisualUIViewModel
    {
        /// <summary>
        /// Constructor for DigitalPlotRendererViewModel
        /// </summary>
        /// <param name="model">DigitalPlotRendererModel</param>
        public DigitalPlotRendererViewModel(DigitalPlotRendererModel model) : base(model)
        {
        }

        /// <summary>
        /// Variable to store the plot the view model belongs to
        /// </summary>
        private DigitalPlot _plot;

        /// <summary>
        /// Renderer Model
        /// </summary>
        public DigitalPlotRendererModel RendererModel
        {
            get
            {
                return (DigitalPlotRendererModel)Model;
            }
        }

        /// <summary>
        /// Renderer Element
        /// </summary>
        public DigitalPlotRenderer RendererElement
        {
            get
            {
                return (DigitalPlotRenderer)ProxiedElement;
            }
        }

        /// <summary>
        /// The plot that contains this viewmodel
        /// </summary>
        public DigitalPlot Plot
        {
            get
            {
                return _plot;
            }

            set
            {
                _plot = value;
                // Assigning the plot immediately syncs the renderer, so Owner must already be set
                // here: Owner.PlotMonitor is read with no null check, and AddComponent sets Owner
                // before Plot for that reason.
                UpdateRenderer(Owner.PlotMonitor.IsFromView);
            }
        }

        /// <inheritdoc />
        public override Object CreateView()
        {
            return new DigitalPlotRenderer();
        }

        /// <summary>
        /// plot view model this DigitalPlotRendererViewModel belongs to
        /// </summary>
        internal DigitalPlotViewModel Owner { get; set; }

        /// <inheritdoc />
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // While the owner's monitor is writing a view change into the model, incoming model
            // property changes are ignored so they are not pushed back onto the element; with no
            // Owner the check is skipped and properties apply normally.
            if (Owner != null && Owner.PlotMonitor.IsFromView)
            {
                return;
            }

            string propertyName = identifier.Name;
            switch (propertyName)
            {
                case "Stroke":
                    // A null brush model yields a null Stroke through the null-conditional, which
                    // clears the stroke on the element.
                    RendererElement.Stroke = ((SMBrush)value)?.AsBrush;
                    // Each applied setting is followed by UpdateRenderer(false) so the changed
                    // element is reassigned into the plot's group or signal slot.
                    UpdateRenderer(false);
                    break;
                case "StrokeThickness":
                    RendererElement.StrokeThickness = (double)value;
                    UpdateRenderer(false);
                    break;
                case "ValuePresenter":
                    string formatterText = value as string;
                    ValuePresenter newFormatter = null;
                    // Null or empty text leaves newFormatter null, which clears the renderer's
                    // ValuePresenter rather than leaving the old formatter in place.
                    if (!string.IsNullOrEmpty(formatterText))
                    {
                        ValueFormatterConverter converter = new ValueFormatterConverter();
                        object formatter = converter.ConvertFromInvariantString(formatterText);
                        // The content font is copied onto the formatter only when the element's
                        // owner is a UIComponentModel; in that case the converted object is cast
                        // to ValueFormatter, so a different result type would throw here.
                        var uiComponentModel = Element.Owner as UIComponentModel;
                        if (uiComponentModel != null)
                        {
                            var valueFormatter = (ValueFormatter)formatter;
                            valueFormatter.FontFamily = uiComponentModel.ContentFont.AsWpfFontFamily;
                            valueFormatter.FontSize = uiComponentModel.ContentFont.AsWpfFontSize;
                            valueFormatter.FontStyle = uiComponentModel.ContentFont.AsWpfFontStyle;
                            valueFormatter.FontWeight = uiComponentModel.ContentFont.AsWpfFontWeight;
                        }
                        newFormatter = (ValuePresenter)formatter;
                    }
                    RendererElement.ValuePresenter = newFormatter;
                    UpdateRenderer(false);
                    break;
                case "RenderMode":
                    RendererElement.RenderMode = (DigitalRenderMode)value;
                    UpdateRenderer(false);
                    break;
                case "TransitionLocation":
                    RendererElement.TransitionLocation = (DigitalTransitionLocation)value;
                    UpdateRenderer(false);
                    break;
                // IsGroup is not copied to the element; UpdateRenderer reads it from the model to
                // choose which plot slot receives the element.
                case "IsGroup":
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Update the renderer on the digital plot.
        /// </summary>
        private void UpdateRenderer(bool fromView)
        {
            // Does nothing until both the model and the plot are available, so setting properties
            // before Plot is assigned only updates the element.
            if (RendererModel == null || Plot == null)
            {
                return;
            }

            // For a view-originated change the plot already holds the edited renderer, so the
            // entry proxies that renderer instead of overwriting it with this element.
            if (fromView && Plot != null)
            {
                Entry.ProxiedElement = RendererModel.IsGroup ? Plot.GroupRenderer : Plot.SignalRenderer;
                return;
            }

            // Writes the element into exactly one of the two slots; the other slot is left
            // untouched.
            if(RendererModel.IsGroup)
            {
                Plot.GroupRenderer = RendererElement;
            }
            else
            {
                Plot.SignalRenderer = RendererElement;
            }
        }
    }
}
