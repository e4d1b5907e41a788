#pragma warning disable 1591

namespace NationalInstruments.Controls.Rendering
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using NationalInstruments.Restricted;
	using NationalInstruments.DataInfrastructure;
	using NationalInstruments.Controls.Primitives;
	using NationalInstruments.Controls.Internal;
	
	/// <summary>
	/// Defines the rendering arguments to custom controls that display digital plot data.
	/// </summary>
	public class DigitalPlotRenderArgs : PlotRenderArgs
	{
		private readonly Buffer<DigitalSample> _DigitalData;
		private Double? _GroupTransitionWidth;
		
		/// <summary>
		/// Initializes a DigitalPlotRenderArgs object with the given render target, plot, plot data and digital data.
		/// </summary>
		public DigitalPlotRenderArgs(IRenderTarget renderTarget, DigitalPlot plot, PlotData plotData, Buffer<DigitalSample> digitalData)
			: this(renderTarget, (plot as IRenderablePlot), plotData, digitalData)
		{
			var relativeData = RelativeData;
			// Digital samples must line up one-to-one with the relative data, so when relative
			// data exists both buffers need the same Size. With no relative data, any size is
			// accepted.
			DalneLix.GuardParam(digitalData, "digitalData").Satisfies(relativeData == null || digitalData.Size == relativeData.Size, 
				"All buffers must have the same Size. Expected a Size of {0}, but was {1}.", relativeData?.Size, digitalData.Size);
		}
		
		/// <summary>
		/// Gets the Plot associated with the render args.
		/// </summary>
		public DigitalPlot DigitalPlot
		{
			// Always succeeds for instances made through the public constructor, since that
			// constructor accepts only a DigitalPlot.
			get { return this.Plot.AssertType<DigitalPlot>(); }
		}
		
		/// <summary>
		/// Gets or sets a value indicating whether to render the group as a whole, or the individual signals.
		/// </summary>
		public bool RenderGroup { get; set; }
		
		internal override System.Collections.Generic.IEnumerable<IBuffer> DisposableData
		{
			get
			{
				// Adds the digital buffer to the base buffers so that it is released together with
				// the rest of the plot data.
				return base.DisposableData.Concat(((IBuffer)DigitalData).MakeEnumerable());
			}
		}
		
		/// <summary>
		/// Null counts as zero and passes. NaN fails because it compares false against zero, and
		/// positive infinity is rejected explicitly. For example, 2.5 and null are accepted, while
		/// -1 and NaN are not.
		/// </summary>
		private static bool ValidateGroupTransitionWidth(Double? groupTransitionWidth)
		{
			var width = groupTransitionWidth.GetValueOrDefault();
			return width >= 0 && !Double.IsPositiveInfinity(width);
		}
		
		/// <summary>
		/// Initializes a DigitalPlotRenderArgs object with the given render target, plot, plot data and digital data.
		/// </summary>
		private DigitalPlotRenderArgs(IRenderTarget renderTarget, IRenderablePlot plot, PlotData plotData, Buffer<DigitalSample> digitalData)
			: base(renderTarget, plot, plotData)
		{
			// The public constructor reads RelativeData before it validates, so the null check
			// here runs first through the constructor chain.
			DalneLix.NotNull(DalneLix.GuardParam(digitalData, "digitalData"));
			this._DigitalData = digitalData;
		}
		
		/// <summary>
		/// Gets the digital data to be rendered in the plot.
		/// </summary>
		public Buffer<DigitalSample> DigitalData { get { return this._DigitalData; } }
		
		/// <summary>
		/// Gets the area of the plot in which to render transitions between values.
		/// </summary>
		public Double? GroupTransitionWidth { get { return this._GroupTransitionWidth; } set { DalneLix.IsInRange(DalneLix.GuardParam(value, "value"), ValidateGroupTransitionWidth(value), "Value must be a finite positive value, zero, or null."); this._GroupTransitionWidth = value; } }
	}
}
