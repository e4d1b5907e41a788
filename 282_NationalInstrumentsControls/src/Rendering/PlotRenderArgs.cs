namespace NationalInstruments.Controls.Rendering
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents data passed to a plot renderer.
    /// </summary>
    public class PlotRenderArgs : RenderArgs
    {
        /// <summary>
        /// Gets the time of last render.  List renderers should set this to DateTime.UtcNow during their RenderList calls if you want 
        /// compatibility with the AcquisitionFinishedTime cursor mode.
        /// </summary>
        public DateTime LastRender { get; internal set; }

        /// <summary>
        /// Gets the current relative data.
        /// </summary>
        public RelativeDataCollection RelativeData
        {
            get
            {
                // This is null when the plot data holds raw buffers, which only an
                // IRawDataRenderTarget can receive.
                return PlotData.Data as RelativeDataCollection;
            }
        }

        /// <summary>
        /// Returns a string that represents the render arguments.
        /// </summary>
        /// <returns>
        /// A string that represents the render arguments.
        /// </returns>
        public override string ToString()
        {
            return "{0}, PlotData={1}".FormatWithCurrentCulture(base.ToString(), PlotData.Data.Count);
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA2222:Do not decrease inherited member visibility",
            Justification = "For internal use only.")]
        internal PlotRenderArgs(PlotRenderArgs existing, PlotData plotData)
			: this(existing.RenderTarget, existing.Plot, plotData)
		{
			// The copy keeps the original render time instead of the current time set by
			// InitializeInstance, since the chained constructor runs before this line.
			LastRender = existing.LastRender;
		}

        /// <summary>
        /// By default the buffers to dispose are the plot data buffers; subclasses may override
        /// this.
        /// </summary>
        internal virtual IEnumerable<IBuffer> DisposableData
        {
            get { return PlotData.Buffers; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotRenderArgs"/> class.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <param name="plot">The plot.</param>
        /// <param name="plotData">The plot data.</param>
        public PlotRenderArgs(IRenderTarget renderTarget, IRenderablePlot plot, PlotData plotData)
            : base(renderTarget)
        {
            plot.NotNull("plot");
            // Empty plot data is rejected, so RelativeData and DisposableData always have buffers
            // to work with.
            var plotDataGuard = DalneLix.GuardParam(plotData, "plotData").Satisfies(!plotData.IsEmpty, "Plot data cannot be empty.");
            // Raw, non-relative buffers are accepted only when the target can consume raw data;
            // any target accepts relative data.
            plotDataGuard.Satisfies(plotData.Data is RelativeDataCollection || renderTarget is IRawDataRenderTarget, "Raw data can only be rendered to an IRawDataRenderTarget.");
			
            Plot = plot;
            PlotData = plotData;
            InitializeInstance();
        }

		private void InitializeInstance()
		{
			LastRender = DateTime.UtcNow;
		}

        /// <summary>
        /// Gets the plot.
        /// </summary>
        public IRenderablePlot Plot { get; }

        /// <summary>
        /// Gets the data to be rendered.
        /// </summary>
        public PlotData PlotData { get; }
    }
}
