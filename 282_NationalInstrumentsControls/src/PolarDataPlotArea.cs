using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// This is an area for drawing a representation of a specific dataset.  This area is specifically
    /// customized for PolarPlots and has none of the axis-specific logic referenced in the base.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class PolarDataPlotArea : HardwareEnabledDataPlotArea
    {
        private const string LogCategory = @"PolarDataPlotArea";

        /// <summary>
        /// Initializes a new instance of the <see cref="PolarDataPlotArea"/> class.
        /// </summary>
        /// <param name="owner">The owner graph control.</param>
        public PolarDataPlotArea(Control owner)
            : base(owner, LogCategory)
        {
        }

        static PolarDataPlotArea()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(PolarDataPlotArea),
                new FrameworkPropertyMetadata(typeof(PolarDataPlotArea)));
        }

        internal override VectorRenderTargetBase CreateVectorRenderTargetCore()
        {
            // Vector drawing goes through the polar render target, not the axis-based one the base
            // class would supply.
            return new PolarRenderTarget(this);
        }

        internal override IImageRenderTarget CreateRasterRenderTargetCore()
        {
            // The raster target is transparent, so layers beneath it stay visible.
            return CreateDirect3DRenderTarget(useSoftwareRendering: true, isPolar: true);
        }

        internal override IRasterRenderTarget CreateHardwareRenderTargetCore()
        {
            // The hardware target is opaque; the cast assumes the Direct3D target also implements
            // IRasterRenderTarget.
            return (IRasterRenderTarget)CreateDirect3DRenderTarget(useSoftwareRendering: false, isPolar: true);
        }
    }
}
