/*
 * A plot area for cartesian graphs that gives its base class three render targets. The vector
 * target is bound to this area. The raster and hardware targets both come from
 * CreateDirect3DRenderTarget, called with different flags.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Primitives
{
	/// <exclude/>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CartesianDataPlotArea : HardwareEnabledDataPlotArea
	{
		private const string LogCategory = "CartesianDataPlotArea";

		public CartesianDataPlotArea(Control owner)
			: base(owner, LogCategory)
		{
		}

		static CartesianDataPlotArea()
		{
			// Overriding the default style key makes WPF look up the style keyed by this exact
			// type instead of the base type's style.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
				typeof(CartesianDataPlotArea),
				new FrameworkPropertyMetadata(typeof(CartesianDataPlotArea)));
		}

		internal override VectorRenderTargetBase CreateVectorRenderTargetCore()
		{
			return new VectorRenderTarget(this);
		}

		internal override IImageRenderTarget CreateRasterRenderTargetCore()
		{
			return CreateDirect3DRenderTarget(true, false);
		}

		internal override IRasterRenderTarget CreateHardwareRenderTargetCore()
		{
			// The hardware target is cast from the factory's result, and the cast throws if that
			// object is not an IRasterRenderTarget.
			return (IRasterRenderTarget)CreateDirect3DRenderTarget(false, false);
		}
	}
}
