namespace NationalInstruments.Controls.Rendering
{
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents the phosphor state of a brush.
    /// </summary>
    public sealed class Phosphor
    {
        /// <summary>
        /// Clears the phosphor state associated with the plot areas of the specified graph.
        /// </summary>
        /// <param name="graph">The graph whose phosphor state will be removed.</param>
        public static void ClearState(Primitives.LayeredGraph graph)
        {
            // The null check on the graph comes first; a graph with no plot area is skipped
            // without error.
            graph.NotNull("graph");
            var plotArea = graph.PlotAreaInternal;
            plotArea?.ClearPhosphorState();
        }

        /// <summary>
        /// Gets the phosphor mode of a brush.
        /// </summary>
        /// <param name="element">The element.</param>
        public static PhosphorMode GetMode(SolidColorBrush element)
        {
            element.NotNull("element");
            return (PhosphorMode)element.GetValue(ModeProperty);
        }

        /// <summary>
        /// Sets the phosphor mode of a brush.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The mode value.</param>
        public static void SetMode(SolidColorBrush element, PhosphorMode value)
        {
            element.NotNull("element");
            element.SetValue(ModeProperty, value);
        }

        /// <summary>
        /// Identifies the plot phosphor mode property.
        /// </summary>
        public static readonly DependencyProperty ModeProperty = DependencyProperty.RegisterAttached(
            "Mode",
            typeof(PhosphorMode),
            typeof(Phosphor),
            new PropertyMetadata(PhosphorMode.None),
            NationalInstruments.Controls.Internal.DependencyPropertyCallbacks.IsValidEnum<PhosphorMode>);

        /// <summary>
        /// Gets the colors of phosphor dissipating from the brush.
        /// </summary>
        /// <param name="element">The element.</param>
        public static ColorRamp GetColorRamp(SolidColorBrush element)
        {
            element.NotNull("element");
            return (ColorRamp)element.GetValue(ColorRampProperty);
        }

        /// <summary>
        /// Sets the colors of phosphor dissipating from the brush.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The apparent color transition.</param>
        public static void SetColorRamp(SolidColorBrush element, ColorRamp value)
        {
            element.NotNull("element");
            element.SetValue(ColorRampProperty, value);
        }

        /// <summary>
        /// Identifies the plot phosphor color ramp attached property.
        /// </summary>
        public static readonly DependencyProperty ColorRampProperty = DependencyProperty.RegisterAttached(
            "ColorRamp",
            typeof(ColorRamp),
            typeof(Phosphor),
            new PropertyMetadata(null));

        private static void ZIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // This flag is static and is never reset here, so one change on any brush sets it for
            // every graph.
            IsCustomZIndexSet = true;
        }

        /// <summary>
        /// Gets the z-index or layer of a plot.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <remarks>
        /// The XYGraph draws plots based on their z-index. Plots with a higher z-index are drawn above other plots.
        /// Plots of the same z-index are drawn in order of the collection that they are contained in.
        /// When more than one plot object is returned for a single plot, those objects are placed in the same z-index and
        /// drawn in the order that the plot's Renderer returns them.
        /// </remarks>
        public static byte GetZIndex(SolidColorBrush element)
        {
            element.NotNull("element");
            return (byte)element.GetValue(ZIndexProperty);
        }

        /// <summary>
        /// Sets the z-index or layer of a plot.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The z-index value.</param>
        /// <remarks>
        /// The XYGraph draws plots based on their z-index. Plots with a higher z-index are drawn above other plots.
        /// Plots of the same z-index are drawn in order of the collection that they are contained in.
        /// When more than one plot object is returned for a single plot, those objects are placed in the same z-index and
        /// drawn in the order that the plot's Renderer returns them.
        /// </remarks>
        public static void SetZIndex(SolidColorBrush element, byte value)
        {
            element.NotNull("element");
            element.SetValue(ZIndexProperty, value);
        }

        /// <summary>
        /// Identifies the plot phosphor z index attached property.
        /// </summary>
        public static readonly DependencyProperty ZIndexProperty = DependencyProperty.RegisterAttached(
            "ZIndex",
            typeof(byte),
            typeof(Phosphor),
            new PropertyMetadata((byte)0, ZIndexChanged));

        internal static bool IsCustomZIndexSet { get; private set; }

        /// <summary>
        /// Returns null when the effective mode is None. The current instance is reused unless the
        /// deferred colour, ramp identity, ramp duration kind or ramp version has changed, so that
        /// its state carries over between passes.
        /// </summary>
        internal static Phosphor Update(Phosphor current, SolidColorBrush brush, int renderPass)
        {
            var mode = brush.GetValueOrDefault(GetMode);
            var effectiveMode = GetEffectiveMode(mode, current);
            if (effectiveMode == PhosphorMode.None)
            {
                return null;
            }

            // Only deferred mode captures the brush colour; in immediate mode it stays null, and
            // RequiresUpdate compares it to the stored value.
            var deferredColor = effectiveMode == PhosphorMode.Deferred
                ? (Color?)brush.Color
                : null;
            var ramp = AutoFadeRamp.GetOrCreateColorRamp(brush, current);

            var phosphor = (current == null || current.RequiresUpdate(deferredColor, ramp))
                ? new Phosphor(brush, deferredColor, ramp)
                : current;

            // The previous pause state has to be saved before it is overwritten, or PauseChanged
            // could never report a transition.
            phosphor._wasPaused = phosphor._isPaused;
            phosphor._isPaused = mode == PhosphorMode.Paused;
            phosphor.RenderPass = renderPass;
            return phosphor;
        }

        internal bool Unused(int renderPass)
        {
            // A phosphor counts as unused once it has missed more than one render pass; a pass
            // before or after the stored one still counts as in use.
            return Math.Abs(renderPass - RenderPass) > 1;
        }

        internal bool PauseChanged
        {
            get { return _wasPaused != _isPaused; }
        }

        internal int Duration
        {
            get
            {
                // A paused phosphor reports a duration of zero, whatever the ramp says.
                return _isPaused ? 0 : Ramp.Duration;
            }
        }

        private Phosphor(SolidColorBrush sourceBrush, Color? deferredColor, ColorRamp ramp)
        {
            SourceBrush = sourceBrush;
            DeferredColor = deferredColor;
            Ramp = ramp;
            DurationKind = ramp.DurationKind;
            RampVersion = ramp.Version;
        }

        /// <summary>
        /// Paused keeps the mode the phosphor already had: Deferred if it captured a colour, else
        /// Immediate. With no existing phosphor there is nothing to pause, so it becomes None.
        /// </summary>
        private static PhosphorMode GetEffectiveMode(PhosphorMode mode, Phosphor current)
        {
            if (mode != PhosphorMode.Paused)
            {
                return mode;
            }

            return current == null
                ? PhosphorMode.None
                : !current.DeferredColor.HasValue
                    ? PhosphorMode.Immediate
                    : PhosphorMode.Deferred;
        }

        /// <summary>
        /// Comparing the version and duration kind as well as the reference catches a ramp that was
        /// changed in place.
        /// </summary>
        private bool RequiresUpdate(Color? deferredColor, ColorRamp ramp)
        {
            return DeferredColor != deferredColor
                   || DurationKind != ramp.DurationKind
                   || RampVersion != ramp.Version
                   || Ramp != ramp;
        }

        private sealed class AutoFadeRamp : FadeRamp
        {
            /// <summary>
            /// An explicit ColorRamp on the brush wins. Otherwise the auto ramp from the previous
            /// phosphor is reused, so RequiresUpdate sees the same ramp instance and no rebuild
            /// happens. Only when neither exists is a new one created.
            /// </summary>
            public static ColorRamp GetOrCreateColorRamp(SolidColorBrush brush, Phosphor phosphor)
            {
                var ramp = GetColorRamp(brush);
                if (ramp == null)
                {
                    ramp = GetExistingAutoFadeRamp(phosphor);
                    if (ramp == null)
                    {
                        ramp = CreateAutoFadeRamp(brush);
                    }
                }

                return ramp;
            }

            private static AutoFadeRamp GetExistingAutoFadeRamp(Phosphor phosphor)
            {
                return phosphor?.Ramp as AutoFadeRamp;
            }

            private static AutoFadeRamp CreateAutoFadeRamp(SolidColorBrush brush)
            {
                var autoFadeRamp = new AutoFadeRamp();
                // The binding keeps the fade colour tracking later changes to the brush colour.
                var binding = NationalInstruments.Controls.Internal.Create.Binding(brush, SolidColorBrush.ColorProperty);
                BindingOperations.SetBinding(autoFadeRamp, FadeColorProperty, binding);
                return autoFadeRamp;
            }

            private AutoFadeRamp()
            {
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static Phosphor()
        {
        }

        internal readonly SolidColorBrush SourceBrush;
        internal readonly Color? DeferredColor;
        internal readonly ColorRamp Ramp;
        internal readonly DurationKind DurationKind;
        internal readonly uint RampVersion;
        internal int RenderPass { get; private set; }

        private bool _wasPaused;
        private bool _isPaused;
    }
}
