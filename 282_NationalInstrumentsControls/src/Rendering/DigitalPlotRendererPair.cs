using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Rendering
{
    /// <summary>
    /// Defines a <see cref="PlotRenderer"/> capable of rendering the data provided by a <see cref="DigitalPlot"/>.
    /// </summary>
    public sealed class DigitalPlotRendererPair : PlotRenderer, ISupportValueInterpolation
    {
        /// <summary>
        /// Shared by every instance and built once in the static constructor; GetDataRequirements
        /// hands back this same object.
        /// </summary>
        private static DataRequirements _dataRequirements;

        private IWeakEventListener<IRenderable> _rendererInvalidatedListener;

        /// <summary>
        /// Identifies the <see cref="GroupRenderer"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GroupRendererProperty = DependencyProperty
            .Register(
            "GroupRenderer",
            typeof(DigitalPlotRendererBase),
            typeof(DigitalPlotRendererPair),
            new PropertyMetadata(
                new DigitalPlotRenderer()
                {
                    Stroke = Brushes.ForestGreen,
                    ValuePresenter = new RadixValueFormatter(RadixBase.Hexadecimal),
                },
                OnRendererChanged),
            DependencyPropertyCallbacks.IsNotNull<DigitalPlotRendererBase>);

        /// <summary>
        /// Identifies the <see cref="SignalRenderer"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SignalRendererProperty = DependencyProperty
            .Register(
                "SignalRenderer",
                typeof(DigitalPlotRendererBase),
                typeof(DigitalPlotRendererPair),
                new PropertyMetadata(
                    new DigitalPlotRenderer()
                    {
                        Stroke = Brushes.LimeGreen,
                    },
                    OnRendererChanged),
                DependencyPropertyCallbacks.IsNotNull<DigitalPlotRendererBase>);

        /// <summary>
        /// Identifies the <see cref="DefaultInterval"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DefaultIntervalProperty = DependencyProperty
            .Register(
            "DefaultInterval",
            typeof(object),
            typeof(DigitalPlotRendererPair),
            new PropertyMetadata(1, OnPositionalPropertyChanged));

        /// <summary>
        /// The field is set in a method instead of inline because DefaultIntervalProperty must
        /// already be registered when the requirements refer to it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "The static constructor must finish before the properties are used.")]
        static DigitalPlotRendererPair()
        {
            InitializeType();
        }

        /// <summary>
        /// Called from the static constructor after the dependency properties above are registered;
        /// run earlier, DefaultIntervalProperty would still be null.
        /// </summary>
        private static void InitializeType()
        {
            // Set up dataRequirements. It's static and shared by all instances
            _dataRequirements = new DataRequirements(
                DataCulling.None,
                DataDecimation.None,
                new DataDimension(DataDimensionSource.FromProperty(DefaultIntervalProperty, GetIndexDimensionSource), DataDimensionScale.IndependentScale),
                new DataDimension(DataDimensionSource.SampleData, DataDimensionScale.DependentScale));
        }

        /// <summary>
        /// Gets or sets a <see cref="DigitalPlotRendererBase"/> used to  render the value for the entire group of signals.
        /// </summary>
        [Description(SharedStrings.DigitalPlotRendererGroupRendererDescription)]
        [Category(SharedStrings.CategoryBehavior)]
        public DigitalPlotRendererBase GroupRenderer
        {
            get { return (DigitalPlotRendererBase)GetValue(GroupRendererProperty); }
            set { SetValue(GroupRendererProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="DigitalPlotRendererBase"/> used to  render the value for each individual signal in
        /// a <see cref="DigitalPlot"/>.
        /// </summary>
        [Description(SharedStrings.DigitalPlotRendererSignalRendererDescription)]
        [Category(SharedStrings.CategoryBehavior)]
        public DigitalPlotRendererBase SignalRenderer
        {
            get { return (DigitalPlotRendererBase)GetValue(SignalRendererProperty); }
            set { SetValue(SignalRendererProperty, value); }
        }

        /// <inheritdoc />
        public override SupportedRenderModes SupportedRenderModes
        {
            // A mode is supported only when both renderers support it, since a render always
            // involves both of them.
            get { return GroupRenderer.SupportedRenderModes & SignalRenderer.SupportedRenderModes; }
        }

        /// <inheritdoc />
        public override Thickness DisplayMargin
        {
            get
            {
                // The margin must be large enough for whichever renderer draws further outside the
                // plot area.
                return MathUtility.Max(GroupRenderer.DisplayMargin, SignalRenderer.DisplayMargin);
            }
        }

        private static void OnRendererChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pair = d.AssertType<DigitalPlotRendererPair>();
            var oldRenderer = e.OldValue.AssertType<DigitalPlotRendererBase>();
            var newRenderer = e.NewValue.AssertType<DigitalPlotRendererBase>();
            // Setting the same renderer again would re-subscribe and raise a redundant
            // invalidation, so both are skipped.
            if (oldRenderer != newRenderer)
            {
                // Moves the weak invalidation subscription from the old renderer to the new one so
                // changes inside a renderer reach this pair.
                pair.RendererInvalidatedListener.Replace(oldRenderer, newRenderer);
                pair.OnInvalidated(RenderInvalidatedEventArgs.VisualAndPositionalChange);
            }
        }

        /// <summary>
        /// Gets the <see cref="DataRequirements"/> for this renderer.
        /// </summary>
        /// <returns>A <see cref="DataRequirements"/> describing the additional data required by this renderer.</returns>
        public override DataRequirements GetDataRequirements()
        {
            return _dataRequirements;
        }

        /// <summary>
        /// The interval value is attached as a named trait on index data, so the X dimension is
        /// generated from sample indices spaced by DefaultInterval.
        /// </summary>
        private static DataDimensionSource GetIndexDimensionSource(object value, DataDimensionArgs args)
        {
            return DataDimensionSource.WithTraits(DataDimensionSource.IndexData, new NamedValueTrait("Interval", value));
        }

        private void OnRendererInvalidated(object sender, RenderInvalidatedEventArgs e)
        {
            OnInvalidated(e);
        }

        /// <inheritdoc />
        protected override bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
        {
            // Pair May have 2 DigitalPlotRendererBase. Need to render both
            var args = rawDataRenderArgs.GuardParam("rawDataRenderArgs").Is<DigitalPlotRenderArgs>().Value;
            // Group is rendered before signals; the && stops at the first failure, so signals are
            // not attempted if the group fails.
            return TryRenderDigitalRawDataCore(args, true) && TryRenderDigitalRawDataCore(args, false);
        }

        private bool TryRenderDigitalRawDataCore(DigitalPlotRenderArgs args, bool renderGroup)
        {
            DigitalPlotRendererBase renderer; bool visible;
            if (renderGroup)
            {
                renderer = GroupRenderer;
                visible = args.DigitalPlot.IsGroupVisible;
            }
            else
            {
                renderer = SignalRenderer;
                visible = args.DigitalPlot.AreSignalsVisible;
            }

            // This order will ensure that we don't execute the rendering logic unless it's necessary
            args.RenderGroup = renderGroup;
            // A hidden part counts as success, so a hidden group never blocks raw rendering of the
            // signals.
            return !visible || renderer.Render(args);
        }

        /// <inheritdoc />
        protected override void RenderGraphCore(PlotRenderArgs renderArgs)
        {
            // The cast throws when the arguments are not DigitalPlotRenderArgs, because
            // RenderGroup must be set on them.
            var args = renderArgs.GuardParam("renderArgs").Is<DigitalPlotRenderArgs>().Value;
            var plot = args.DigitalPlot;

            if (plot.IsGroupVisible)
            {
                // RenderGroup must be set before each Render call, as both renderers receive the
                // same args object.
                args.RenderGroup = true;
                GroupRenderer.Render(args);
            }

            if (plot.AreSignalsVisible)
            {
                args.RenderGroup = false;
                SignalRenderer.Render(args);
            }
        }

        /// <inheritdoc />
        protected override void RenderLegendCore(LegendRenderArgs renderArgs)
        {
            // Legend entries for individual signals use the signal style; every other context,
            // including the group, uses the group style.
            if (renderArgs.Context is DigitalSignalPlot)
            {
                SignalRenderer.Render(renderArgs);
            }
            else
            {
                GroupRenderer.Render(renderArgs);
            }
        }

        /// <inheritdoc />
        internal override IProxyLicenser LicenseCheck()
        {
            return new WpfStandardLicenser(typeof(DigitalPlotRendererPair));
        }

        private IWeakEventListener<IRenderable> RendererInvalidatedListener
        {
            get
            {
                if (_rendererInvalidatedListener == null)
                {
                    // Created lazily on first use, when OnRendererChanged first replaces a
                    // renderer.
                    RendererInvalidatedListener = WeakGraphEvent.CreateRenderableInvalidatedListener(OnRendererInvalidated);
                }

                return _rendererInvalidatedListener;
            }

            set
            {
                _rendererInvalidatedListener = value;
            }
        }

        /// <summary>
        /// Gets or sets the X axis value to draw the value at if this renderer is target to a plot that doesn't support
        /// independent data and this renderer doesn't have an explicit Interval specified.
        /// </summary>
        [Category(SharedStrings.CategoryData)]
        [Description(SharedStrings.ColorRampRendererDefaultIntervalDescription)]
        [Localizability(LocalizationCategory.Inherit)]
        public object DefaultInterval
        {
            get
            {
                return GetValue(DefaultIntervalProperty);
            }

            set
            {
                SetValue(DefaultIntervalProperty, value);
            }
        }

        /// <inheritdoc/>
        Interpolator ISupportValueInterpolation.ValueInterpolator
        {
            get
            {
                // The group renderer's interpolator wins; digital interpolation is used when
                // neither renderer supplies one.
                return (GroupRenderer as ISupportValueInterpolation)?.ValueInterpolator
                    ?? (SignalRenderer as ISupportValueInterpolation)?.ValueInterpolator
                    ?? Interpolator.Digital;
            }
        }

        /// <inheritdoc />
        protected override Freezable CreateInstanceCore()
        {
            // this method is required to create new instances of this class if the Clone() or CloneCurrentValue() method is used
            return new DigitalPlotRendererPair();
        }
    }
}
