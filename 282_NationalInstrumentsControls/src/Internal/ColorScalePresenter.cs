/*
 * Builds and tears down the visuals that draw a color scale inside a scale host. It checks that
 * the scale is a ColorScaleBase. It shows itself only when the scale's orientation matches the
 * host's target orientation and the scale has markers. On initialization it places a ramp
 * rectangle, two end boxes and a nested marker host on a RelativeCartesianScalePanel. It records
 * them with SetComponentVisuals so that uninitialization can remove exactly those elements. Each
 * end box gets its color through a multi-binding, where ColorSelector swaps the high and low
 * colors when the scale is inverted.
 */
namespace NationalInstruments.Controls.Internal
{
    #region Using Directives

    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Restricted;

    #endregion

    /// <summary>
    /// Provides <see cref="IScalePresenter"/> functionality for a <see cref="ColorScale"/>.
    /// </summary>
#pragma warning disable 1591 // Missing XML comment - this constructor is useless for external users
    internal sealed class ColorScalePresenter : ScaleComponentPresenter
    #pragma warning restore 1591
    {
        /// <summary>
        /// Serves as the end boxes' width and as the left and right margin of the ramp and marker
        /// host, so the ramp and markers are inset by one box width on each side of the boxes
        /// placed at the panel's near and far ends.
        /// </summary>
        private const int ColorBoxWidth = 5;
        /// <summary>
        /// Sets the height of the ramp and of both end boxes, and is also cast to the
        /// RelativeScalePanelGroup given to the marker host.
        /// </summary>
        private const int ColorRampHeight = 20;

        /// <summary>
        /// Captured once in the constructor; every ramp built by InitializeCore is filled with this
        /// same brush instance.
        /// </summary>
        private readonly Brush _rampBrush;

        /// <summary>
        /// Initializes an instance of the <see cref="ColorScalePresenter"/> class.
        /// </summary>
        /// <param name="rampBrush">The initial brush to use when drawing the color scale ramp.</param>
        public ColorScalePresenter(Brush rampBrush)
        {
            _rampBrush = rampBrush;
        }

        #region Overrides

#pragma warning disable 1591 // Missing XML comment - this method is useless for external users
        /// <summary>
        /// A scale of the wrong type only logs a warning and returns false; nothing is thrown here.
        /// </summary>
        protected override Boolean IsCompatibleCore(ScaleHost host, IScale scale)
#pragma warning restore 1591
        {
            var isCompatible = scale is ColorScaleBase;
            if (!isCompatible)
            {
                Log.Warning(LogCategory, "{0} presenter is incompatible with non-{0}: {1}", typeof (ColorScaleBase), scale);
            }

            return isCompatible;
        }

#pragma warning disable 1591 // Missing XML comment - this method is useless for external users
        protected override Visibility CalculateDesiredVisibility(IScale scale)
#pragma warning restore 1591
        {
            var colorScale = scale.AssertType<ColorScaleBase>();
            // An orientation mismatch collapses the scale regardless of markers; otherwise
            // visibility follows whether the scale has at least one marker.
            if (colorScale.Orientation != LayeredGraph.GetTargetOrientation(Host))
            {
                return Visibility.Collapsed;
            }

            return BooleanToVisibility(colorScale.Markers.Count > 0);
        }

#pragma warning disable 1591 // Missing XML comment - this method is useless for external users
        protected override void InitializeCore(ScaleHost host, IScale scale)
#pragma warning restore 1591
        {
            // Create the components to be added to the relative scale panel
            var scalePanel = host.Child as RelativeCartesianScalePanel;

            // Both a missing child and a child of any other type lead to a fresh panel, and any
            // other existing child is replaced rather than wrapped.
            if (scalePanel == null)
            {
                if (host.Child != null)
                {
                    Log.Verbose(LogCategory, "Replacing existing host child '{0}' with new {1}.", host.Child, typeof (RelativeCartesianScalePanel));
                }

                scalePanel = ScaleCartesianPanelPresenter.CreateScalePanel(host, LayeredGraph.TargetOrientationProperty, LayeredGraph.TargetPositionProperty, false);
                host.Child = scalePanel;

                scalePanel.AttachedLayoutInformationTarget = AttachedLayoutInformationTarget.Child;
            }

            UIElement[] components;

            // Components are built only when none are recorded for this panel, so initializing
            // again does not add a second ramp, pair of boxes or marker host.
            if (!TryGetComponentVisuals(scalePanel, out components, false))
            {
                var colorScale = scale.AssertType<ColorScaleBase>();
                var targetPosition = LayeredGraph.GetTargetPosition(host);
                var targetOrientation = LayeredGraph.GetTargetOrientation(host);

                // True yields the box for the maximum end, false the box for the minimum end.
                var colorBox1 = CreateColorBox(colorScale, true);
                var colorBox2 = CreateColorBox(colorScale, false);

                // The same margin instance is shared by the ramp and the marker host, so ticks and
                // labels line up with the ramp's extent.
                var panelMargin = new Thickness { Left = ColorBoxWidth, Right = ColorBoxWidth };

                var colorRamp = new Rectangle
                {
                    Name = "ColorRamp",
                    Height = ColorRampHeight,
                    Margin = panelMargin,
                    StrokeThickness = 0,
                    Fill = _rampBrush,
                };

                // For a vertical target the ramp is given a constant -90 relative orientation;
                // horizontal targets keep the natural orientation.
                RelativePanel.SetRelativeOrientation(colorRamp, targetOrientation.IsVertical() ? RelativeOrientation.CreateConstant(-90) : RelativeOrientation.Natural);
                RelativePanel.SetRelativeWidth(colorRamp, 1);

                // The nested host draws the marker axis: panel layout, baseline and labels driven
                // by the color scale's major divisions.
                var innerPresenter = new CompositeScalePresenter
                {
                    new ScaleCartesianPanelPresenter(LayeredGraph.TargetOrientationProperty, LayeredGraph.TargetPositionProperty),
                    new ScaleBaselinePresenter(),
                    new ScaleLabelPresenter(),
                    ColorScaleBase.MajorDivisionsProperty,
                };

                var colorMarkers = new ScaleHost(host.Owner)
                {
                    Name = "ColorMarkersHost",
                    Margin = panelMargin,
                    Presenter = innerPresenter,
                };

                // Values are set first and then bound to the outer host, so the nested host starts
                // with correct placement and follows later changes of orientation, position, edge
                // and the editable flags.
                LayeredGraph.SetTargetOrientation(colorMarkers, targetOrientation);
                LayeredGraph.SetTargetPosition(colorMarkers, targetPosition);
                colorMarkers.SetBinding(LayeredGraph.TargetOrientationProperty, Create.Binding(host, LayeredGraph.TargetOrientationProperty));
                colorMarkers.SetBinding(LayeredGraph.TargetPositionProperty, Create.Binding(host, LayeredGraph.TargetPositionProperty));
                // Division values are taken from the color scale itself rather than from the outer
                // host.
                colorMarkers.SetBinding(ScaleDivisions.MajorDivisionValuesProperty, Create.Binding(colorScale, ScaleDivisions.MajorDivisionValuesProperty));
                colorMarkers.SetBinding(RangeLabeledDivisions.IsMinimumEditableProperty, Create.Binding(host, RangeLabeledDivisions.IsMinimumEditableProperty));
                colorMarkers.SetBinding(RangeLabeledDivisions.IsMaximumEditableProperty, Create.Binding(host, RangeLabeledDivisions.IsMaximumEditableProperty));
                colorMarkers.SetBinding(RelativeCartesianHostPanel.EdgeProperty, Create.Binding(host, RelativeCartesianHostPanel.EdgeProperty));

                RelativeScalePanel.SetGroup(colorMarkers, (RelativeScalePanelGroup)ColorRampHeight);
                // The scale is assigned after all bindings and the margin are in place on the
                // nested host.
                colorMarkers.Scale = colorScale;

                // Order matters for children added to the panel: the ramp is added first, so the
                // boxes and markers added after it render above it when z-indices are equal.
                components = new UIElement[] { colorRamp, colorBox1, colorBox2, colorMarkers };

                components.SafeForEach(v =>
                    {
                        scalePanel.Children.Add(v);
                    });
                // Records exactly these four elements so UninitializeCore removes them and a later
                // InitializeCore skips rebuilding.
                SetComponentVisuals(scalePanel, components);
            }
        }

#pragma warning disable 1591 // Missing XML comment - this method is useless for external users
        protected override void UninitializeCore(ScaleHost host, IScale scale)
#pragma warning restore 1591
        {
            // Only the recorded components are removed; the panel remains host.Child along with
            // any other children it holds.
            var scalePanel = host.Child as RelativePanel;
            if (TryGetComponentVisuals(scalePanel, out UIElement[] components, true))
            {
                components.SafeForEach(scalePanel.Children.Remove);
            }
        }
        #endregion

        #region Private Static Methods

        /// <summary>
        /// Creates a visual representation of an end of the <see cref="ColorScale"/>.
        /// </summary>
        /// <param name="colorScale">The <see cref="ColorScale"/> which will display the new box.</param>
        /// <param name="isHighBox">
        /// a value of <see langword="true"/> creates the representation of the maximum value. 
        /// a value of <see langword="false"/> creates the representation of the minimum value.
        /// </param>
        /// <returns>The newly created color scale box.</returns>
        private static UIElement CreateColorBox(ColorScaleBase colorScale, Boolean isHighBox)
        {
            // The two names are fixed, non-localized identifiers that tell the high box from the
            // low box.
            var name = isHighBox ? LocalizationHelpers.NotLocalized("HighColorBox") : LocalizationHelpers.NotLocalized("LowColorBox");
            // The high box sits at relative position 1 aligned Far, and the low box at 0 aligned
            // Near, putting the boxes at opposite ends of the panel.
            var horizontalPosition = isHighBox ? 1 : 0;
            var horizontalAlignment = isHighBox ? RelativeAlignment.Far : RelativeAlignment.Near;

            // The binding order is part of the contract with ColorSelector, which reads index 0 as
            // IsInverted, 1 as HighColor and 2 as LowColor.
            var colorBinding = new MultiBinding
            {
                Converter = ColorScalePresenter.ColorSelector.Instance,
                ConverterParameter = isHighBox,
                Bindings =
                {
                    Create.Binding(colorScale, ColorScaleBase.IsInvertedProperty),
                    Create.Binding(colorScale, ColorScaleBase.HighColorProperty),
                    Create.Binding(colorScale, ColorScaleBase.LowColorProperty),
                },
            };

            // Each box gets its own brush, so the two Color bindings resolve independently.
            var brush = new SolidColorBrush();
            brush.SetBinding(SolidColorBrush.ColorProperty, colorBinding);

            var colorBox = new Rectangle
            {
                Name = name,
                Width = ColorBoxWidth,
                Height = ColorRampHeight,
                Fill = brush,
                Stroke = Brushes.Black,
                StrokeThickness = 1,
            };

            RelativePanel.SetRelativeHorizontalPosition(colorBox, horizontalPosition);
            RelativePanel.SetRelativeHorizontalAlignment(colorBox, horizontalAlignment);

            return colorBox;
        }
        #endregion

        #region ColorSelector Class

        /// <summary>
        /// Decides which of a set of binding values will be used to represent the <see cref="ColorScale"/>'s mininum/maximum values.
        /// </summary>
        private sealed class ColorSelector : IMultiValueConverter
        {
            /// <summary>
            /// Initializes an instance of the <see cref="ColorSelector"/> class.
            /// </summary>
            private ColorSelector()
            {
            }

            /// <summary>
            /// The single instance of the <see cref="ColorSelector"/> class.
            /// </summary>
            public static readonly ColorSelector Instance = new ColorSelector();

#pragma warning disable 1591
            /// <summary>
            /// The parameter selects which end is wanted, and inversion flips the mapping.
            /// </summary>
            public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture)
#pragma warning restore 1591
            {
                var isHighBox = (Boolean)parameter;
                var isInverted = (Boolean)values[0];

                // For example, the high box (true) on a non-inverted scale gets HighColor
                // (values[1]), and once inverted it gets LowColor (values[2]). The low box (false)
                // gets LowColor when not inverted and HighColor when inverted.
                return isInverted == isHighBox ? values[2] : values[1];
            }

#pragma warning disable 1591 // missing XML comment - This method is useless to external callers
            public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture)
#pragma warning restore 1591
            {
                // Conversion runs one way only, from scale colors to the brush, so a two-way
                // binding through this converter would throw.
                throw ExceptionBuilderBase.NotSupported();
            }
        }
        #endregion
    }
}
