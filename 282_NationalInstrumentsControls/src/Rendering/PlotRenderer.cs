using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// An object that can render line, scatter and band data.
	/// </summary>
	public abstract class PlotRenderer : Freezable, IRenderable
	{
		#region Fields

		private const string LogCategory = "Plot Renderer";

		private static PlotRenderer[] _fallbackRendererCollection;

        private static RelativeDataCollection _defaultLegendLineData;
        private static RelativeDataCollection _defaultLegendPointData;
        #endregion

        #region Public and Protected Members

        /// <summary>
        /// When overridden in a derived class, gets the render modes that are
        /// supported by this renderer.
        /// </summary>
		public abstract SupportedRenderModes SupportedRenderModes { get; }
        
        /// <summary>
		/// When overridden in a derived class, gets a data requirements object that describes
		/// the data needed by the renderer.
		/// </summary>
		/// <returns>
		/// A data requirements object that describes the data needed by the renderer.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Retrieval may require calculation.")]
		public abstract DataRequirements GetDataRequirements();

		/// <summary>
		/// When overridden in a derived class, renders graph data to the graph
		/// using the provided parameters.
		/// </summary>
		/// <param name="renderArgs">A PlotRenderArgs instance describing the parameters to use for rendering.</param>
		protected abstract void RenderGraphCore(PlotRenderArgs renderArgs);

		/// <summary>
		/// When overridden in a derived class, renders graph preview data to the graph.
		/// The renderer should use the default plot line brush associated with the specific legend icon graphic.
		/// </summary>
		/// <param name="renderArgs">A LegendRenderArgs instance describing the parameters to use for rendering.</param>
		protected abstract void RenderLegendCore(LegendRenderArgs renderArgs);
        
        /// <summary>
        /// Initializes an instance of <see cref="PlotRenderer" />.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "The license check, when implemented properly, will never have consequences from a virtual method call.")]
        protected PlotRenderer()
        {
            // LicenseCheck is virtual and runs before any derived constructor body, so an override
            // must not read fields that the derived constructor sets.
            this.VerifyLicense(LicenseCheck());
        }

		/// <summary>
		/// When overridden in a derived class, gets a margin for visually distinct elements of rendering.
		/// </summary>
		/// <remarks>
		/// The <see cref="PlotRendererGroup" /> uses the collective margin to
		/// allocate space between the plot area and the axis area of a plot.
		/// </remarks>
		public virtual Thickness DisplayMargin
		{
			get
			{
				return new Thickness();
			}
		}

		///<summary>
		///Returns a string that represents the current object.
		///</summary>
		///
		///<returns>
		///A string that represents the current <see cref="PlotRenderer"/>.
		///</returns>
		public override string ToString()
		{
			return GetType().GetDisplayName();
		}
        #endregion

        #region IRenderable Implementation

        void IRenderable.Render(RenderArgs renderArgs)
        {
            Render(renderArgs);
        }

        /// <summary>
        /// Renders the object to the specified renderer.
        /// </summary>
        /// <param name="renderArgs">
        /// The renderer to which the object is to be rendered.
        /// </param>
        /// <returns>
        /// True is rendering successful, false otherwise;
        /// </returns>
        public bool Render(RenderArgs renderArgs)
        {
            DalneLix.NotNull(DalneLix.GuardParam(renderArgs, "renderArgs"));

            // Support legacy legend rendering.
            if (renderArgs is LegendRenderArgs)
            {
                RenderLegendCore((LegendRenderArgs)renderArgs);
                return true;
            }

            var plotRenderArgs = DalneLix.GuardParam(renderArgs, "renderArgs").Is<PlotRenderArgs>().Value;

            // Null relative data selects the raw-data path; otherwise the relative data is
            // rendered through RenderGraphCore.
            var isRendererRaw = (plotRenderArgs.RelativeData == null);

            // This should always be false, but it is possible that we render synchronously after a non-dispatcher
            // thread asynchronously disposes the data loaner, so verify to avoid a crash.
            foreach (var disposableBuffer in plotRenderArgs.DisposableData)
            {
                if (disposableBuffer.IsDisposed)
                {
                    Log.Warning(LogCategory, "Render called with disposed {0} data in {1}.",
                                 isRendererRaw ? "raw" : "relative",
                                 nameof(PlotRenderArgs));
                    return false;
                }
            }

            bool succeeded;
            if (isRendererRaw)
            {
                Log.Verbose(LogCategory, "Attempting raw data rendering for plot {0}.", plotRenderArgs.Plot.Index);
                succeeded = TryRenderRawDataCore(plotRenderArgs);
                Log.Info(LogCategory, "Raw data rendering for plot {0} {1}.", plotRenderArgs.Plot.Index, succeeded ? "succeeded" : "failed");
            }
            else
            {
                Log.Verbose(LogCategory, "Performing standard rendering for plot {0}.", plotRenderArgs.Plot.Index);
                // The standard path has no failure result, so it always reports success.
                RenderGraphCore(plotRenderArgs);
                succeeded = true;
            }
            return succeeded;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// A fallback list of renderers to use when nothing else is available.
        /// </summary>
        public static ReadOnlyCollection<PlotRenderer> FallbackRenderers
        {
            get
            {
                // Built once on first read and then reused; each read wraps the same eight
                // renderers in a new read-only view.
                if (_fallbackRendererCollection == null)
                {
                    var defaultColors = new[] {
                    Color.FromArgb(255, 123, 22, 26),
                    Color.FromArgb(255, 0, 142, 228),
                    Color.FromArgb(255, 226, 182, 131),
                    Color.FromArgb(255, 183, 172, 31),
                    Color.FromArgb(255, 174, 220, 239),
                    Color.FromArgb(255, 160, 139, 176),
                    Color.FromArgb(255, 127, 127, 127),
                    Color.FromArgb(255, 60, 7, 38),
                };

                    // One LinePlotRenderer per colour, so the fallback list has exactly eight
                    // entries, in colour order.
                    _fallbackRendererCollection = new PlotRenderer[defaultColors.Length];
                    for (int index = 0; index < defaultColors.Length; index++)
                    {
                        var renderer = new LinePlotRenderer { Stroke = new SolidColorBrush(defaultColors[index]) };
                        // Frozen because these instances are shared by every caller of
                        // FallbackRenderers and must not be changed through any one of them.
                        renderer.SafeFreeze();
                        _fallbackRendererCollection[index] = renderer;
                    }
                }

                return new ReadOnlyCollection<PlotRenderer>(_fallbackRendererCollection);
            }
        }

        /// <summary>
        /// When overridden in a derived class, specifies if, and how, raw data rendering should be performed.
        /// </summary>
        /// <remarks>
        /// Raw data rendering is an optional optimization where the implementing renderer can choose to
        /// not support relative data for a particular set of render arguments, and instead perform rendering
        /// against the original raw data.
        /// </remarks>
        /// <param name="rawDataRenderArgs">The render arguments containing the raw data to be rendered.</param>
        protected virtual bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
        {
            Log.Verbose(LogCategory, "Raw data rendering is not supported for plot {0} by {1}.", rawDataRenderArgs.Plot.Index, GetType());
            // The default declines raw rendering, so Render returns false for raw args unless a
            // derived class overrides this.
            return false;
		}

        #region Change Handlers
        /// <summary>
        /// Called by properties where the change invalidates only visuals.
        /// </summary>
        /// <param name="sender">The <see cref="DependencyObject" /> whose value is being changed.</param>
        /// <param name="e">Event args containing the property value that is changing.</param>
        protected static void OnVisualPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            sender.AssertType<PlotRenderer>().OnInvalidated(RenderInvalidatedEventArgs.VisualChange);
        }

        /// <summary>
        /// Called by properties where the change invalidates only positional elements.
        /// </summary>
        /// <param name="sender">The <see cref="DependencyObject" /> whose value is being changed.</param>
        /// <param name="e">Event args containing the property value that is changing.</param>
        protected static void OnPositionalPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            sender.AssertType<PlotRenderer>().OnInvalidated(RenderInvalidatedEventArgs.PositionalChange);
        }

        /// <summary>
        /// Called by properties where the change invalidates visual and positional elements.
        /// </summary>
        /// <param name="sender">The <see cref="DependencyObject" /> whose value is being changed.</param>
        /// <param name="e">Event args containing the property value that is changing.</param>
        protected static void OnVisualAndPositionalPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            sender.AssertType<PlotRenderer>().OnInvalidated(RenderInvalidatedEventArgs.VisualAndPositionalChange);
        }

        #endregion

        internal static RelativeDataCollection DefaultLegendLineData
        {
            // Cached after first use: two relative buffers of three values each, shared by all
            // renderers.
            get { return _defaultLegendLineData ?? (_defaultLegendLineData = new RelativeDataCollection(
                new[]{
                    new double[] { 0.1, 0.5, 1 }.ToRelativeBuffer(),
                    new double[] { 0, 0.9, 0.5 }.ToRelativeBuffer()
                }));}
        }

        internal static RelativeDataCollection DefaultLegendPointData
        {
            // Cached like the line data; only the first buffer carries a buffer-scoped relative
            // interval of 0.3.
            get { return _defaultLegendPointData ?? (_defaultLegendPointData = new RelativeDataCollection(
                new[]{
                    new double[] { 0.2, 0.5, 0.8 }.ToRelativeBuffer(new RelativeIntervalTrait(TraitScope.BufferScope, new RelativeInterval(0.3))),
                    new double[] { 0.2, 0.8, 0.5}.ToRelativeBuffer()
                }));}
        }

        #endregion

        #region Internal


        /// <summary>
        /// True selects the Left/Right margins and false selects Top/Bottom, returned as (near,
        /// far) pairs.
        /// </summary>
        internal Pair<double, double> GetRendererAdjustMargin(bool horizontal)
        {
            Thickness renderMargins = DisplayMargin;
            return !horizontal
                       ? Create.Pair(renderMargins.Top, renderMargins.Bottom)
                       : Create.Pair(renderMargins.Left, renderMargins.Right);
        }

        internal virtual IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof (PlotRenderer));
        }
        #endregion

        #region Invalidation

        /// <summary>
        /// Occurs when the renderer changes in a way that requires rendering again.
        /// </summary>
        public event EventHandler<RenderInvalidatedEventArgs> Invalidated;

        /// <summary>
        /// Raises the <see cref="Invalidated" /> event.
        /// </summary>
        /// <param name="e">Event args describing the reasons for invalidation.</param>
        protected virtual void OnInvalidated(RenderInvalidatedEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // Reads the delegate once, so a handler removed on another thread between the null
            // check and the call cannot cause a null invocation.
            var handler = Interlocked.CompareExchange(ref Invalidated, null, null);
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

	}

}
