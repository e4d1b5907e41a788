namespace NationalInstruments.Controls.Rendering
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DataInfrastructure;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Draws a <see cref="DigitalPlotRenderArgs"/>.
    /// </summary>
    public class DigitalPlotRenderer : DigitalPlotRendererBase
    {
        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty = Shape.StrokeProperty.AddOwner(
            typeof(DigitalPlotRenderer), new PropertyMetadata(Brushes.Black, PlotRenderer.OnVisualPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = Shape.StrokeThicknessProperty.AddOwner(
            typeof(DigitalPlotRenderer), new PropertyMetadata(1.0, PlotRenderer.OnVisualPropertyChanged));
        
        /// <summary>
        /// Identifies the <see cref="RenderMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RenderModeProperty = DependencyProperty.Register(
            "RenderMode",
            typeof(DigitalRenderMode),
            typeof(DigitalPlotRenderer),
            new PropertyMetadata(DigitalRenderMode.Enhanced, PlotRenderer.OnVisualPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<DigitalRenderMode>);

        /// <summary>
        /// Identifies the <see cref="TransitionLocation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TransitionLocationProperty = DependencyProperty.Register(
            "TransitionLocation",
            typeof(DigitalTransitionLocation),
            typeof(DigitalPlotRenderer),
            new PropertyMetadata(DigitalTransitionLocation.Edge, PlotRenderer.OnPositionalPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<DigitalTransitionLocation>);

        /// <summary>
        /// Identifies the <see cref="ValuePresenter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValuePresenterProperty = DependencyProperty.Register(
            "ValuePresenter",
            typeof(ValuePresenter),
            typeof(DigitalPlotRenderer),
            new PropertyMetadata(null, PlotRenderer.OnVisualPropertyChanged));
            
        /// <summary>
        /// Identifies the <see cref="ValueVisibility"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueVisibilityProperty = DependencyProperty.Register(
            "ValueVisibility",
            typeof(Visibility),
            typeof(DigitalPlotRenderer),
            new PropertyMetadata(Visibility.Visible, PlotRenderer.OnVisualPropertyChanged),
            DependencyPropertyCallbacks.IsValidEnum<Visibility>);
        #endregion

        #region Get/Set properties

        /// <summary>
        /// Gets or sets a brush that describes the interior color of a stroke.
        /// </summary>
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the thickness of a stroke.
        /// </summary>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DigitalRenderMode"/> for the digital plot renderer.
        /// </summary>
        public DigitalRenderMode RenderMode
        {
            get { return (DigitalRenderMode)GetValue(RenderModeProperty); }
            set { SetValue(RenderModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the area of the plot in which to render transitions between values.
        /// </summary>
        public DigitalTransitionLocation TransitionLocation
        {
            get { return (DigitalTransitionLocation)GetValue(TransitionLocationProperty); }
            set { SetValue(TransitionLocationProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="ValuePresenter"/> object that converts state numbers into a string.
        /// </summary>
        public ValuePresenter ValuePresenter
        {
            get { return (ValuePresenter)GetValue(ValuePresenterProperty); }
            set { SetValue(ValuePresenterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the visibility of the value if rendering a <see cref="DigitalPlotRenderArgs"/>
        /// with <see cref="DigitalPlotRenderArgs.RenderGroup"/> set to <see langword="false"/>.
        /// </summary>
        public Visibility ValueVisibility
        {
            get { return (Visibility)GetValue(ValueVisibilityProperty); }
            set { SetValue(ValueVisibilityProperty, value); }
        }
        #endregion

        #region Protected Members

        /// <summary>
        /// Gets <see cref="Thickness"/> that defines the margins of the <see cref="DisplayRange" /> with
        /// respect to the plot area.
        /// </summary>
        public override Thickness DisplayMargin
        {
            // The margin depends only on TransitionLocation. This is why TransitionLocation uses
            // the positional change callback while the other properties use the visual one.
            get { return GetDisplayMarginForTransitionLocation(TransitionLocation); }
        }

        /// <summary>
        /// Draws the legend given the render args.
        /// </summary>
        protected override void RenderLegendCore(LegendRenderArgs renderArgs)
        {
            // Any render mode other than Enhanced draws the legend without enhanced rendering.
            var enhancedRendering = RenderMode == DigitalRenderMode.Enhanced;

            DrawLegend(renderArgs, Options, enhancedRendering);
        }

        /// <summary>
        /// Implements the painting of a plot.
        /// </summary>
        /// <param name="renderArgs">Arguments necessary to help paint a plot.</param>
        protected override void RenderGraphCore(DigitalPlotRenderArgs renderArgs)
        {
            // Only the left margin is passed to drawing. It is 0 for Edge and 0.5 for Center, and
            // it shifts where value transitions are placed.
            var margin = DisplayMargin.Left;
            var enhancedRendering = RenderMode == DigitalRenderMode.Enhanced;

            if (renderArgs.RenderGroup)
            {
                // In group mode the whole bus is drawn as one unit, with value labels supplied by
                // the presenter when one is visible.
                DrawGroup(renderArgs, Options, VisibleValuePresenter, margin, enhancedRendering);
            }
            else
            {
                DrawSignals(renderArgs, Options, VisibleValuePresenter, margin, enhancedRendering);
            }
        }

        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(DigitalPlotRenderer));
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Returns null whenever ValueVisibility is anything other than Visible, so Hidden and
        /// Collapsed both suppress the value labels without clearing ValuePresenter.
        /// </summary>
        private ValuePresenter VisibleValuePresenter
        {
            get
            {
                var visible = ValueVisibility == Visibility.Visible;
                return visible ? ValuePresenter : null;
            }
        }

        private static Thickness GetDisplayMarginForTransitionLocation(DigitalTransitionLocation transitionLocation)
        {
            switch (transitionLocation)
            {
                case DigitalTransitionLocation.Center:
                    // Center splits one unit of margin evenly between left and right (0.5 each),
                    // so transitions fall halfway between samples.
                    return _centerThickness;
                case DigitalTransitionLocation.Edge:
                default:
                    // Edge, and any unexpected value, puts the full unit of margin on the right,
                    // so transitions sit on sample boundaries.
                    return _edgeThickness;
            }
        }

        private static void InitializeType()
        {
            // Maps Stroke and StrokeThickness to the render target options and fixes both line
            // caps to Square. With square caps, segment ends extend past their endpoints by half
            // the stroke thickness.
            _visualOptionsCreator
                .AddProperty(RenderTargetOptionsProperty.Stroke, StrokeProperty)
                .AddProperty(RenderTargetOptionsProperty.StrokeThickness, StrokeThicknessProperty)
                .AddValue(RenderTargetOptionsProperty.StrokeStartLineCap, PenLineCap.Square)
                .AddValue(RenderTargetOptionsProperty.StrokeEndLineCap, PenLineCap.Square);
        }

        #endregion

        #region Static Data

        private static readonly RenderTargetOptionsCreator _visualOptionsCreator = new RenderTargetOptionsCreator();

        /// <summary>
        /// Left and right add up to 1 in both thicknesses, so the total horizontal margin stays the
        /// same whichever transition location is chosen.
        /// </summary>
        private static readonly Thickness _edgeThickness = new Thickness(0, 0, 1, 0);
        private static readonly Thickness _centerThickness = new Thickness(0.5, 0, 0.5, 0);

        #endregion

        #region Instance Data

        private RenderTargetOptions _Options;

        #endregion

        #region Constructors and cloning
        [SuppressMessage(
            "Microsoft.Performance", 
            "CA1810:InitializeReferenceTypeStaticFieldsInline", 
            Justification = "AUTOGEN: Initializes static members.")]
        static DigitalPlotRenderer()
        {
            // The options creator has to be configured before any instance builds its Options.
            // Running the setup in the static constructor guarantees that order.
            InitializeType();
        }
        #endregion
        #region Options
        RenderTargetOptions Options
        {
            get
            {
				// Options are created lazily on first access from this instance's property values,
				// and the result is cached from then on.
				if(this._Options == null)
				{
					Options = _visualOptionsCreator.CreateOptions(this);
				};
				return this._Options;
            }
			set
			{
				if(!object.Equals(this._Options, value))
				{
					this._Options = value;
				}
			}
        }
        #endregion

        #region Freezable
        
        /// <summary>
        /// Creates a new instance of the <see cref="System.Windows.Freezable"/> class.
        /// </summary>
        /// <returns>A new instance of <see cref="System.Windows.Freezable"/> class.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning depends on this method returning the concrete type, so that copies
            // keep their DigitalPlotRenderer properties.
            return new DigitalPlotRenderer();
        }
        #endregion
    }
}
