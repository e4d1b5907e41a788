/*
 * Supplies a polar plot panel's three layers to its base class: a render area above the plots, one
 * below them, and a data plot area. Each is created on the first read of its override and kept
 * afterwards. The protected overrides only read private lazily filled wrappers, whose setters
 * store a value only when it differs from the one held. The static constructor points the default
 * style key at this type, and each render size change is handed to UpdateEllipseClipGeometry after
 * the base handling.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
#pragma warning disable 1591 // Disable missing xml documentation warning
    /// <summary>
    /// Defines logic for a panel that displays data associated with a PolarPlot.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PolarPlotArea : PlotArea
    {
        /// <summary>
        /// Built on first read with this panel as owner and the AbovePlots position; later reads
        /// return that same instance until a different one is assigned.
        /// </summary>
        private RenderArea AboveRenderAreaValue
        {
            get
            {
                if (_privateBackingFieldForProperty_AboveRenderAreaValue == null)
                {
                    AboveRenderAreaValue = new PolarRenderArea(this, GraphLayerPosition.AbovePlots);
                }

                return _privateBackingFieldForProperty_AboveRenderAreaValue;
            }

            set
            {
                // Uses default equality, so assigning the instance already held leaves the field
                // untouched.
                if (!EqualityComparer<RenderArea>.Default.Equals(_privateBackingFieldForProperty_AboveRenderAreaValue, value))
                {
                    var        oldvalue   = _privateBackingFieldForProperty_AboveRenderAreaValue;
                    _privateBackingFieldForProperty_AboveRenderAreaValue = value;
                }
            }
        }

        protected override RenderArea AboveRenderArea
        {
            get { return AboveRenderAreaValue; }
        }

        /// <summary>
        /// Same lazy pattern as the wrapper above, but for the BelowPlots layer.
        /// </summary>
        private RenderArea BelowRenderAreaValue
        {
            get
            {
                if (_privateBackingFieldForProperty_BelowRenderAreaValue == null)
                {
                    BelowRenderAreaValue = new PolarRenderArea(this, GraphLayerPosition.BelowPlots);
                }

                return _privateBackingFieldForProperty_BelowRenderAreaValue;
            }

            set
            {
                if (!EqualityComparer<RenderArea>.Default.Equals(_privateBackingFieldForProperty_BelowRenderAreaValue, value))
                {
                    var        oldvalue   = _privateBackingFieldForProperty_BelowRenderAreaValue;
                    _privateBackingFieldForProperty_BelowRenderAreaValue = value;
                }
            }
        }

        protected override RenderArea BelowRenderArea
        {
            get { return BelowRenderAreaValue; }
        }

        /// <summary>
        /// Creates a PolarDataPlotArea owned by this panel on first read, so the base works with
        /// the polar vector, raster and hardware render targets that class builds.
        /// </summary>
        private DataPlotArea DataPlotAreaValue
        {
            get
            {
                if (_privateBackingFieldForProperty_DataPlotAreaValue == null)
                {
                    DataPlotAreaValue = new PolarDataPlotArea(this);
                }

                return _privateBackingFieldForProperty_DataPlotAreaValue;
            }

            set
            {
                if (!EqualityComparer<DataPlotArea>.Default.Equals(_privateBackingFieldForProperty_DataPlotAreaValue, value))
                {
                    var        oldvalue   = _privateBackingFieldForProperty_DataPlotAreaValue;
                    _privateBackingFieldForProperty_DataPlotAreaValue = value;
                }
            }
        }

        protected override DataPlotArea DataPlotArea
        {
            get { return DataPlotAreaValue; }
        }

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static PolarPlotArea()
        {
            // Without this override the panel would resolve its base class's default style instead
            // of one keyed to PolarPlotArea.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PolarPlotArea),
                new FrameworkPropertyMetadata(typeof(PolarPlotArea)));
        }

        /// <summary>
        /// Null until the matching getter first runs; read it through the property, since reading
        /// the field directly skips the lazy creation.
        /// </summary>
        private RenderArea _privateBackingFieldForProperty_AboveRenderAreaValue;

        private RenderArea _privateBackingFieldForProperty_BelowRenderAreaValue;

        private DataPlotArea _privateBackingFieldForProperty_DataPlotAreaValue;

        /// <summary>
        /// Runs the base handling first, then passes the new size to UpdateEllipseClipGeometry on
        /// every resize.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            this.UpdateEllipseClipGeometry(sizeInfo.NewSize);
        }
    }
#pragma warning restore  1591 // Restore missing xml documentation warning
}
