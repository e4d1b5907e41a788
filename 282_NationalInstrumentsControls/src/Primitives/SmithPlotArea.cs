/*
 * Plot area for a Smith chart that keeps an elliptical clip in step with its rendered size. It
 * supplies Smith-specific layers to the base class: render areas above and below the plots, and a
 * data plot area. Each layer is created on the first read of its property and cached in a backing
 * field, so later reads return the same instance.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Plot area that plots points on an elliptically clipped Smith chart surface.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SmithPlotArea : PlotArea
    {
        private RenderArea _privateBackingFieldForProperty_AboveRenderAreaValue;
        private RenderArea _privateBackingFieldForProperty_BelowRenderAreaValue;
        private DataPlotArea _privateBackingFieldForProperty_DataPlotAreaValue;

        static SmithPlotArea()
        {
            // Makes WPF look up the default style keyed by SmithPlotArea rather than the one for
            // PlotArea.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SmithPlotArea), new FrameworkPropertyMetadata(typeof(SmithPlotArea)));
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // The clip is rebuilt from the new size after the base handler has run, on every size
            // change.
            this.UpdateEllipseClipGeometry(sizeInfo.NewSize);
        }

        protected override RenderArea AboveRenderArea { get { return AboveRenderAreaValue; } }
        /// <summary>
        /// On first read, creates a SmithRenderArea owned by this plot area and placed above the
        /// plots.
        /// </summary>
        private RenderArea AboveRenderAreaValue
        {
            get
            {
                if (_privateBackingFieldForProperty_AboveRenderAreaValue == null)
                {
                    AboveRenderAreaValue = new SmithRenderArea(this, GraphLayerPosition.AbovePlots);
                }
                return _privateBackingFieldForProperty_AboveRenderAreaValue;
            }
            set
            {
                // Stores the value only when it differs by default equality. It raises no
                // notification and is reached only from the getter.
                if (!System.Collections.Generic.EqualityComparer<RenderArea>.Default.Equals(_privateBackingFieldForProperty_AboveRenderAreaValue, value))
                {
                    _privateBackingFieldForProperty_AboveRenderAreaValue = value;
                }
            }
        }

        protected override RenderArea BelowRenderArea { get { return BelowRenderAreaValue; } }
        private RenderArea BelowRenderAreaValue
        {
            get
            {
                if (_privateBackingFieldForProperty_BelowRenderAreaValue == null)
                {
                    // Uses the same lazy pattern for the layer below the plots.
                    BelowRenderAreaValue = new SmithRenderArea(this, GraphLayerPosition.BelowPlots);
                }
                return _privateBackingFieldForProperty_BelowRenderAreaValue;
            }
            set
            {
                if (!System.Collections.Generic.EqualityComparer<RenderArea>.Default.Equals(_privateBackingFieldForProperty_BelowRenderAreaValue, value))
                {
                    _privateBackingFieldForProperty_BelowRenderAreaValue = value;
                }
            }
        }

        protected override DataPlotArea DataPlotArea { get { return DataPlotAreaValue; } }
        private DataPlotArea DataPlotAreaValue
        {
            get
            {
                if (_privateBackingFieldForProperty_DataPlotAreaValue == null)
                {
                    // On first read, creates the data plot area with this plot area as its owner.
                    DataPlotAreaValue = new SmithDataPlotArea(this);
                }
                return _privateBackingFieldForProperty_DataPlotAreaValue;
            }
            set
            {

                if (!System.Collections.Generic.EqualityComparer<DataPlotArea>.Default.Equals(_privateBackingFieldForProperty_DataPlotAreaValue, value))
                {
                    _privateBackingFieldForProperty_DataPlotAreaValue = value;
                }
            }
        }
    }
}
