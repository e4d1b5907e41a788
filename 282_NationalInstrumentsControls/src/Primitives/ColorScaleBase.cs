using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
/// <summary>
/// Defines properties necessary to construct a <see cref="ColorScale"/>.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface",
    Justification = "Type is not a collection.")]
[SuppressMessage("Microsoft.Design", "CA1710:Rename NationalInstruments.Controls.Primitives.ColorScaleBase to end in 'Collection'.",
    Justification = "Type is not a collection.")]
[ContentProperty("Markers")]
public abstract class ColorScaleBase : Scale, IColorScale, IScale
{
    [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
        Justification = "AUTOGEN: Initializes static members.")]
    static ColorScaleBase()
    {
        // The default style key points to this type so the theme style applies unless a derived
        // class overrides it again.
        FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorScaleBase),
            new FrameworkPropertyMetadata(typeof(ColorScaleBase)));
        // The baseline stroke defaults to zero for color scales, since the gradient bar is drawn
        // in its place.
        Scale.BaselineStrokeThicknessProperty.OverrideMetadata(typeof(ColorScaleBase),
            new FrameworkPropertyMetadata(0.0));
    }
    
    private static readonly Color TransparentColor = Colors.Transparent;

    private readonly ColorScaleMarkerCollection _privateBackingFieldForProperty_Markers;
    private readonly NationalInstruments.Controls.Rendering.ColorRamp _privateBackingFieldForProperty_ColorRamp;
    private IComparer<ColorScaleMarker> _privateBackingFieldForProperty_MarkerValueComparer;
    private readonly List<ColorScaleMarker> _sortedMarkers = new List<ColorScaleMarker>();
    /// <summary>
    /// The gradient runs left to right over the unit square, so stop offsets in 0 to 1 match
    /// relative scale positions.
    /// </summary>
    private readonly LinearGradientBrush _rampBrush = new LinearGradientBrush
    {
        StartPoint = new Point(0.0, 0.0),
        EndPoint = new Point(1.0, 0.0)
    };

    /// <summary>
    /// Initializes a new instance of the <see cref="ColorScaleBase"/> class.
    /// </summary>
    protected ColorScaleBase()
    {
        // The coercion delegate is handed to the collection, so every marker value passes
        // CoerceMarkerValue before it is stored and a derived class must be ready for the call
        // during construction.
        _privateBackingFieldForProperty_Markers = new ColorScaleMarkerCollection(CoerceMarkerValue);
        _privateBackingFieldForProperty_ColorRamp = new ColorScaleColorRamp(this);
        InitializeMarkers();
    }

    private void InitializeMarkers()
    {
        // Sorting happens on CollectionChanging rather than after the change, so _sortedMarkers is
        // rebuilt from the projected contents before the collection itself is updated.
        Markers.CollectionChanging += OnMarkersCollectionChanging;
    }

    /// <summary>
    /// Gets the data mapper that maps marker values to relative positions on this scale.
    /// </summary>
    /// <returns>The <see cref="IDataMapper"/> of this scale.</returns>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate",
        Justification = "Overloads existing method.")]
    public abstract IDataMapper GetDataMapper();

    /// <summary>
    /// Called when the <see cref="Adjuster"/> property changes.
    /// </summary>
    protected abstract void OnAdjusterChanged();

    /// <summary>
    /// Called when the <see cref="IsInverted"/> property changes.
    /// </summary>
    protected abstract void OnIsInvertedChanged();

    /// <summary>
    /// Called when the <see cref="ScaleKind"/> property changes.
    /// </summary>
    protected abstract void OnScaleKindChanged();

    /// <summary>
    /// Updates the range of this scale.
    /// </summary>
    protected abstract void UpdateRange();

    /// <summary>
    /// Validates and coerces a marker value.
    /// </summary>
    /// <param name="value">The marker value to coerce.</param>
    /// <returns>The coerced marker value.</returns>
    protected abstract object CoerceMarkerValue(object value);

    /// <summary>
    /// Compares the values of two markers.
    /// </summary>
    /// <param name="left">The first marker to compare.</param>
    /// <param name="right">The second marker to compare.</param>
    /// <returns>A signed integer that indicates the relative order of the marker values.</returns>
    protected abstract int CompareMarkerValues(ColorScaleMarker left, ColorScaleMarker right);

    /// <summary>
    /// Gets the collection of color scale markers.
    /// </summary>
    /// <value>
    /// The <see cref="ColorScaleMarkerCollection"/> that contains the markers.
    /// </value>
    public ColorScaleMarkerCollection Markers
    {
        get
        {
            return _privateBackingFieldForProperty_Markers;
        }
    }

    /// <summary>
    /// Gets the <see cref="ColorRamp"/> object that contains color data for this <see cref="ColorScale"/> and
    /// has validation code to restrict what is actually being updated.
    /// </summary>
    /// <value>The <see cref="ColorRamp"/> object that contains color data.</value>
    public NationalInstruments.Controls.Rendering.ColorRamp ColorRamp
    {
        get
        {
            return _privateBackingFieldForProperty_ColorRamp;
        }
    }

    private IComparer<ColorScaleMarker> MarkerValueComparer
    {
        get
        {
            // The comparer is created lazily and delegates to CompareMarkerValues, so sorting
            // always uses the ordering of the derived class at the time of the call.
            if (_privateBackingFieldForProperty_MarkerValueComparer == null)
            {
                MarkerValueComparer = new ColorScaleMarkerValueComparer(this);
            }
            return _privateBackingFieldForProperty_MarkerValueComparer;
        }
        set
        {
            if (!EqualityComparer<IComparer<ColorScaleMarker>>.Default.Equals(_privateBackingFieldForProperty_MarkerValueComparer, value))
            {
                _privateBackingFieldForProperty_MarkerValueComparer = value;
            }
        }
    }

    /// <summary>
    /// Identifies the <see cref="LowColor"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="LowColor"/> dependency property.
    /// </value>
    public static readonly DependencyProperty LowColorProperty =
        DependencyProperty.Register("LowColor", typeof(Color), typeof(ColorScaleBase),
            new PropertyMetadata(Colors.Black, LowColorChangedShim));

    /// <summary>
    /// Gets or sets the color for the low end of the <see cref="ColorScale"/>.
    /// </summary>
    /// <value>The <see cref="Color"/> that represents the low end of this scale.</value>
    /// <remarks>The default value is black.</remarks>
    public Color LowColor
    {
        get
        {
            return (Color)GetValue(LowColorProperty);
        }
        set
        {
            SetValue(LowColorProperty, value);
        }
    }

    private static void LowColorChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnLowColorChanged();
    }

    /// <summary>
    /// Identifies the <see cref="HighColor"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="HighColor"/> dependency property.
    /// </value>
    public static readonly DependencyProperty HighColorProperty =
        DependencyProperty.Register("HighColor", typeof(Color), typeof(ColorScaleBase),
            new PropertyMetadata(Colors.White, HighColorChangedShim));

    /// <summary>
    /// Gets or sets the color for the high end of the <see cref="ColorScale"/>.
    /// </summary>
    /// <value>The <see cref="Color"/> that represents the high end of this scale.</value>
    /// <remarks>The default value is white.</remarks>
    public Color HighColor
    {
        get
        {
            return (Color)GetValue(HighColorProperty);
        }
        set
        {
            SetValue(HighColorProperty, value);
        }
    }

    private static void HighColorChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnHighColorChanged();
    }

    /// <summary>
    /// Identifies the <see cref="MajorDivisions"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="MajorDivisions"/> dependency property.
    /// </value>
    public static readonly DependencyProperty MajorDivisionsProperty =
        DependencyProperty.Register("MajorDivisions", typeof(ScaleLabeledDivisions), typeof(ColorScaleBase),
            new PropertyMetadata(new ScaleLabeledDivisions()));

    /// <summary>
    /// Gets or sets the major divisions properties of this <see cref="ColorScale"/>.
    /// </summary>
    /// <value>
    /// The <see cref="ScaleLabeledDivisions"/> collection that contains the properties
    /// that define major divisions of this <see cref="ColorScale"/>.
    /// </value>
    public ScaleLabeledDivisions MajorDivisions
    {
        get
        {
            return (ScaleLabeledDivisions)GetValue(MajorDivisionsProperty);
        }
        set
        {
            SetValue(MajorDivisionsProperty, value);
        }
    }

    /// <summary>
    /// Identifies the <see cref="IsInterpolated"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="IsInterpolated"/> dependency property.
    /// </value>
    public static readonly DependencyProperty IsInterpolatedProperty =
        DependencyProperty.Register("IsInterpolated", typeof(bool), typeof(ColorScaleBase),
            new PropertyMetadata(true, IsInterpolatedChangedShim));

    /// <summary>
    /// Gets or sets whether the <see cref="ColorScale"/> smoothly transitions between its <see cref="LowColor"/>
    /// and <see cref="HighColor"/> properties.
    /// </summary>
    /// <value>
    /// If <see langword="true"/>, this <see cref="ColorScale"/> will transition colors smoothly between
    /// <see cref="LowColor"/> and <see cref="HighColor"/>; otherwise, the scale will show all of the <see cref="Markers"/>
    /// as discrete values as they traverse from <see cref="LowColor"/> to <see cref="HighColor"/>.
    /// </value>
    /// <remarks>The default value is <see langword="true" />.</remarks>
    public bool IsInterpolated
    {
        get
        {
            return (bool)GetValue(IsInterpolatedProperty);
        }
        set
        {
            SetValue(IsInterpolatedProperty, value);
        }
    }

    private static void IsInterpolatedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnIsInterpolatedChanged();
    }

    /// <summary>
    /// Identifies the <see cref="IsInverted"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="IsInverted"/> dependency property.
    /// </value>
    public static readonly DependencyProperty IsInvertedProperty =
        DependencyProperty.Register("IsInverted", typeof(bool), typeof(ColorScaleBase),
            new PropertyMetadata(false, IsInvertedChangedShim));

    /// <summary>
    /// Gets or sets whether the <see cref="ColorScale"/> should transition colors backwards
    /// from the <see cref="HighColor"/> to the <see cref="LowColor"/>.
    /// </summary>
    /// <value>If <see langword="true"/>, the <see cref="ColorScale"/> will transition colors
    /// from <see cref="HighColor"/> to <see cref="LowColor"/>; otherwise, the scale will
    /// transition from <see cref="LowColor"/> to <see cref="HighColor"/>. The default value is
    /// <see langword="false"/>.</value>
    /// <remarks>The default value is <see langword="false" />.</remarks>
    public bool IsInverted
    {
        get
        {
            return (bool)GetValue(IsInvertedProperty);
        }
        set
        {
            SetValue(IsInvertedProperty, value);
        }
    }

    private static void IsInvertedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnIsInvertedChanged();
    }

    /// <summary>
    /// Identifies the <see cref="Orientation"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="Orientation"/> dependency property.
    /// </value>
    public static readonly DependencyProperty OrientationProperty =
        DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ColorScaleBase),
            new PropertyMetadata(Orientation.Vertical, OrientationChangedShim), DependencyPropertyCallbacks.IsValidEnum<Orientation>);

    /// <summary>
    /// Gets or sets the orientation of this <see cref="ColorScale"/>.
    /// </summary>
    /// <value>
    /// The <see cref="Orientation"/> of this <see cref="ColorScale"/>. The default value is
    /// <see cref="System.Windows.Controls.Orientation.Vertical"/>.
    /// </value>
    public Orientation Orientation
    {
        get
        {
            return (Orientation)GetValue(OrientationProperty);
        }
        set
        {
            SetValue(OrientationProperty, value);
        }
    }

    private static void OrientationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnOrientationChanged();
    }

    /// <summary>
    /// Identifies the <see cref="Adjuster"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="Adjuster"/> dependency property.
    /// </value>
    public static readonly DependencyProperty AdjusterProperty =
        DependencyProperty.Register("Adjuster", typeof(RangeAdjuster), typeof(ColorScaleBase),
            new UIPropertyMetadata(RangeAdjuster.None, AdjusterChangedShim,
                DependencyPropertyCallbacks.CoerceNullToNone<RangeAdjuster>));

    /// <summary>
    /// Gets or sets the object that is responsible for adjusting the range of this <see cref="ColorScale"/>
    /// in response to incoming data.
    /// </summary>
    /// <value>
    /// The <see cref="RangeAdjuster"/> that adjusts the range of this <see cref="ColorScale"/>.
    /// The default value is <see cref="RangeAdjuster.None"/>, causing this <see cref="ColorScale"/> to
    /// have a static range.
    /// </value>
    public RangeAdjuster Adjuster
    {
        get
        {
            return (RangeAdjuster)GetValue(AdjusterProperty);
        }
        set
        {
            SetValue(AdjusterProperty, value);
        }
    }

    private static void AdjusterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnAdjusterChanged();
    }

    /// <summary>
    /// Identifies the <see cref="Location"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="Location"/> dependency property.
    /// </value>
    public static readonly DependencyProperty LocationProperty =
        DependencyProperty.Register("Location", typeof(RelativeLocation), typeof(ColorScaleBase),
            new PropertyMetadata(RelativeLocation.Far, LocationChangedShim), DependencyPropertyCallbacks.IsValidEnum<RelativeLocation>);

    /// <summary>
    /// Gets or sets the preferred location of this <see cref="ColorScale"/> with respect to the
    /// other components within the <see cref="LayeredGraph"/>.
    /// </summary>
    /// <value>
    /// The <see cref="RelativeLocation"/> that specifies the preferred alignment with respect to the other components.
    /// The default value is <see cref="RelativeLocation.Far"/>, which places this <see cref="ColorScale"/> to the right
    /// of the components to which it is anchored.
    /// </value>
    public RelativeLocation Location
    {
        get
        {
            return (RelativeLocation)GetValue(LocationProperty);
        }
        set
        {
            SetValue(LocationProperty, value);
        }
    }

    private static void LocationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnLocationChanged();
    }

    /// <summary>
    /// Identifies the <see cref="InteractionMode"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="InteractionMode"/> dependency property.
    /// </value>
    public static readonly DependencyProperty InteractionModeProperty =
        DependencyProperty.Register("InteractionMode", typeof(ScaleInteractionModes), typeof(ColorScaleBase),
            new PropertyMetadata(ScaleInteractionModes.EditRange, InteractionModeChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<ScaleInteractionModes>);

    /// <summary>
    /// Gets or sets the interaction modes that are enabled for this <see cref="ColorScale"/>.
    /// </summary>
    /// <value>
    /// The <see cref="ScaleInteractionModes"/> that are enabled for this <see cref="ColorScale"/>. The default
    /// value is <see cref="ScaleInteractionModes.EditRange"/> which causes the user to be able to drag
    /// the <see cref="ColorScale"/> marker handles.
    /// </value>
    public ScaleInteractionModes InteractionMode
    {
        get
        {
            return (ScaleInteractionModes)GetValue(InteractionModeProperty);
        }
        set
        {
            SetValue(InteractionModeProperty, value);
        }
    }

    private static void InteractionModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnInteractionModeChanged();
    }

    /// <summary>
    /// Identifies the <see cref="ScaleKind"/> dependency property.
    /// </summary>
    /// <value>
    /// The identifier for the <see cref="ScaleKind"/> dependency property.
    /// </value>
    public static readonly DependencyProperty ScaleKindProperty =
        DependencyProperty.Register("ScaleKind", typeof(RangeScaleKind), typeof(ColorScaleBase),
            new PropertyMetadata(RangeScaleKind.Linear, ScaleKindChangedShim),
            DependencyPropertyCallbacks.IsNotNull<RangeScaleKind>);

    /// <summary>
    /// Gets or sets the kind of scale to use.
    /// </summary>
    /// <value>
    /// The kind of scale to use. Valid values are from <see
    /// cref="RangeScaleKind"/> enumeration.
    /// </value>
    public RangeScaleKind ScaleKind
    {
        get
        {
            return (RangeScaleKind)GetValue(ScaleKindProperty);
        }
        set
        {
            SetValue(ScaleKindProperty, value);
        }
    }

    private static void ScaleKindChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((ColorScaleBase)d).OnScaleKindChanged();
    }

    /// <summary>
    /// With IsInverted set, the low and high colors swap, so out-of-range values get the opposite
    /// end color.
    /// </summary>
    private Color EffectiveLowColor
    {
        get { return IsInverted ? HighColor : LowColor; }
    }

    private Color EffectiveHighColor
    {
        get { return IsInverted ? LowColor : HighColor; }
    }

    /// <summary>
    /// Converts a relative position on this scale to the color at that position.
    /// </summary>
    /// <param name="relativeValue">The relative position on the scale.</param>
    /// <returns>The <see cref="Color"/> at the specified position.</returns>
    public Color RelativeValueToColor(double relativeValue)
    {
        // Values above 1 get the high end color, values below 0 get the low end color, and with no
        // markers every value at or below 1 also gets the low end color.
        IDataMapper dataMapper = GetDataMapper();

        if (relativeValue > 1.0)
        {
            return EffectiveHighColor;
        }
        if (relativeValue < 0.0 || _sortedMarkers.Count == 0)
        {
            return EffectiveLowColor;
        }

        object value;
        // If the relative value cannot be mapped back to a data value, the result is transparent
        // rather than an end color.
        if (!DataMapperExtensions.UnsafeTryInverseMap(dataMapper, relativeValue, out value))
        {
            return TransparentColor;
        }
        if (_sortedMarkers.Count == 1)
        {
            return _sortedMarkers[0].Color;
        }

        // The probe marker carries only the value; its color is ignored by the comparer.
        int index = _sortedMarkers.BinarySearch(new ColorScaleMarker(value, default(Color)), MarkerValueComparer);
        if (index >= 0)
        {
            return _sortedMarkers[index].Color;
        }

        // A miss returns the complement of the insertion point, so ~index - 1 is the marker just
        // below the value. For example, with markers at 0, 5 and 10 and a value of 7, the
        // insertion point is 2 and lowerIndex is 1.
        int lowerIndex = ~index - 1;
        if (lowerIndex < 0)
        {
            return _sortedMarkers[0].Color;
        }
        // A value beyond the last marker, but still within the 0 to 1 range, takes the last
        // marker's color instead of being extrapolated.
        if (lowerIndex >= _sortedMarkers.Count - 1)
        {
            return _sortedMarkers[_sortedMarkers.Count - 1].Color;
        }
        // In stepped mode each band keeps the color of its lower marker up to the next marker.
        if (!IsInterpolated)
        {
            return _sortedMarkers[lowerIndex].Color;
        }

        ColorScaleMarker lowerMarker = _sortedMarkers[lowerIndex];
        ColorScaleMarker upperMarker = _sortedMarkers[lowerIndex + 1];
        // Offsets are clipped the same way as the brush stops, so the computed colors match the
        // drawn gradient.
        double lowerOffset = ClippedMap(dataMapper, lowerMarker.Value);
        double upperOffset = ClippedMap(dataMapper, upperMarker.Value);
        // The factor is the fraction of the way between the two markers. For example, offsets of
        // 0.2 and 0.6 and a relative value of 0.5 give a factor of 0.75.
        double factor = (relativeValue - lowerOffset) / (upperOffset - lowerOffset);
        return Interpolate(lowerMarker.Color, upperMarker.Color, factor);
    }

    /// <summary>
    /// Returns a human-readable string representation of this scale.
    /// </summary>
    /// <returns>The string representation of this scale.</returns>
    public override string ToString()
    {
        // Index {1} is left out of the format when Label is null, and {3} is added only when an
        // adjuster is set; unused arguments are ignored by the formatter.
        string format = Label == null ? "{0}: Markers={2}" : "{0}: Label={1}, Markers={2}";
        if (Adjuster != RangeAdjuster.None)
        {
            format += ", Adjuster={3}";
        }

        return format.FormatWithCurrentCulture(GetType().GetDisplayName(), Label, Markers.Count, Adjuster);
    }

    /// <summary>
    /// Gets the range spanned by the markers of this scale.
    /// </summary>
    /// <typeparam name="TData">The data type of the marker values.</typeparam>
    /// <returns>The range from the lowest to the highest marker value, or the default range if there are no markers.</returns>
    protected Range<TData> TryGetMarkerRange<TData>()
    {
        // With no markers the default range is returned, so callers must treat it as empty.
        if (_sortedMarkers.Count == 0)
        {
            return default(Range<TData>);
        }

        // Because the list is sorted, the first and last markers hold the minimum and maximum
        // values.
        TData minimum = GuardExtensions.AssertType<TData>(_sortedMarkers[0].Value);
        TData maximum = GuardExtensions.AssertType<TData>(_sortedMarkers[_sortedMarkers.Count - 1].Value);
        return new Range<TData>(minimum, maximum);
    }

    /// <summary>
    /// Called from a dependency property with the same name.
    /// </summary>
    protected virtual void OnIsInterpolatedChanged()
    {
        UpdateBrushes();
    }

    /// <summary>
    /// Called from a dependency property with the same name.
    /// </summary>
    private void OnInteractionModeChanged()
    {
        OnInvalidated(EventArgs.Empty);
    }

    /// <summary>
    /// Called from a dependency property with the same name.
    /// </summary>
    private void OnLocationChanged()
    {
        OnInvalidated(EventArgs.Empty);
    }

    /// <summary>
    /// Called from a dependency property with the same name.
    /// </summary>
    private void OnOrientationChanged()
    {
        OnInvalidated(EventArgs.Empty);
    }

    /// <summary>
    /// Called from a dependency property with the same name.
    /// </summary>
    private void OnHighColorChanged()
    {
        InvalidateColorRamp();
    }

    /// <summary>
    /// Called from a dependency property with the same name.
    /// </summary>
    private void OnLowColorChanged()
    {
        InvalidateColorRamp();
    }

    /// <summary>
    /// Called when <see cref="ColorScale"/>'s dependency properties have changed.
    /// </summary>
    /// <param name="e">The <see cref="EventArgs"/> instance that describes the event.</param>
    protected override void OnInvalidated(EventArgs e)
    {
        // The ramp is invalidated before the brushes are rebuilt and before base listeners are
        // notified, so they see current colors.
        InvalidateColorRamp();
        UpdateBrushes();
        base.OnInvalidated(e);
    }

    /// <inheritdoc/>
    protected override IScalePresenter CreateDefaultPresenter(ScaleHost host)
    {
        var presenter = new CompositeScaleLocationPresenter(InteractionModeProperty, LocationProperty, LayeredGraph.TargetPositionProperty, false);
        presenter.Add(new ColorScalePresenter(_rampBrush));
        return presenter;
    }

    private static double ClippedMap(IDataMapper dataMapper, object value)
    {
        // Relative positions are clipped to the visible range, so markers far outside it cannot
        // push gradient offsets to extreme values.
        double relativeValue = DataMapperExtensions.UnsafeMap(dataMapper, value);
        Range<double> visibleRange = MathUtility.VisibleRelativeRange;
        return visibleRange.Clip(relativeValue);
    }
    
    private void OnMarkersCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
    {
        // These pieces rebuild the collection as it will look after the change: items before
        // StartingIndex, then the new items, then the items after the removed ones.
        IEnumerable<ColorScaleMarker> upperRange = Markers.Take(e.StartingIndex);
        IEnumerable<ColorScaleMarker> middleRange = e.NewItems.Cast<ColorScaleMarker>();
        IEnumerable<ColorScaleMarker> lowerRange = Markers.Skip(e.StartingIndex + e.OldItems.Count);

        IEnumerable<ColorScaleMarker> newMarkers = upperRange.Concat(middleRange).Concat(lowerRange);
        int oldMarkerCount = _sortedMarkers.Count;

        UpdateSortedMarkers(newMarkers);

        int newMarkerCount = _sortedMarkers.Count;

        // Brush and range updates are deferred until the change completes, so they read the
        // committed collection.
        e.AddChangeCompleteCallback(() => UpdateBrushes());
        e.AddChangeCompleteCallback(() => UpdateRange());

        // A full invalidation is queued only when the scale goes from empty to non-empty or back,
        // since that switches RelativeValueToColor between its no-marker path and its lookup path.
        if ((oldMarkerCount == 0) != (newMarkerCount == 0))
        {
            e.AddChangeCompleteCallback(() => OnInvalidated(EventArgs.Empty));
        }
    }

    /// <summary>
    /// Updates the internal <see cref="_sortedMarkers"/> list and its corresponding data on the scale.
    /// </summary>
    private void UpdateSortedMarkers(IEnumerable<ColorScaleMarker> sourceMarkers)
    {
        _sortedMarkers.Clear();
        _sortedMarkers.AddRange(sourceMarkers.OrderBy(marker => marker, MarkerValueComparer));

        // The division array is typed by the mapper's DataType, so marker values must already be
        // coerced to that type or SetValue will throw.
        Array markerValues = Array.CreateInstance(GetDataMapper().DataType, _sortedMarkers.Count);
        for (int i = 0; i < markerValues.Length; i++)

        {
            var marker = _sortedMarkers[i];
            markerValues.SetValue(marker.Value, i);
        }

        UpdateScaleDivisions(markerValues);
    }

    private void InvalidateColorRamp()
    {
        ColorRamp.Invalidate();
    }

    private static byte Interpolate(byte lower, byte higher, double factor)
    {
        // Truncation is used here, not rounding. For example, 0 to 255 at a factor of 0.5 gives
        // 127. A factor outside 0 to 1 would overflow the byte cast.
        return (byte)(lower + factor * (higher - lower));
    }

    private static Color Interpolate(Color lowerColor, Color higherColor, double factor)
    {
        byte alpha = Interpolate(lowerColor.A, higherColor.A, factor);
        byte red = Interpolate(lowerColor.R, higherColor.R, factor);
        byte green = Interpolate(lowerColor.G, higherColor.G, factor);
        byte blue = Interpolate(lowerColor.B, higherColor.B, factor);
        return Color.FromArgb(alpha, red, green, blue);
    }

    private void UpdateBrushes()
    {
        IDataMapper dataMapper = GetDataMapper();
        var gradientStops = new GradientStopCollection();

        if (IsInterpolated)
        {
            foreach (ColorScaleMarker marker in _sortedMarkers)
            {
                gradientStops.Add(new GradientStop { Color = marker.Color, Offset = ClippedMap(dataMapper, marker.Value) });
            }
        }
        else
        {
            // Stepped mode places two stops of the start color at each pair of neighboring
            // markers, which gives hard edges between bands. The loop bound uses Markers.Count
            // while indexing _sortedMarkers, so it relies on the two counts being equal.
            for (int i = 1; i < Markers.Count; i++)
            {
                ColorScaleMarker startMarker = _sortedMarkers[i - 1];
                ColorScaleMarker endMarker = _sortedMarkers[i];
                gradientStops.Add(new GradientStop { Color = startMarker.Color, Offset = ClippedMap(dataMapper, startMarker.Value) });
                gradientStops.Add(new GradientStop { Color = startMarker.Color, Offset = ClippedMap(dataMapper, endMarker.Value) });
            }

            // Only the stepped stops are reversed for inversion. Interpolated stops are used as
            // mapped.
            if (IsInverted)
            {
                gradientStops = new GradientStopCollection(gradientStops.Reverse());
            }
        }

        _rampBrush.GradientStops = gradientStops;
    }

    private void UpdateScaleDivisions(Array markerValues)
    {
        SetValue(ScaleDivisions.MajorDivisionValuesProperty, markerValues);
    }

    /// <summary>
    /// Parent comparer used to abstract away the <see cref="IComparable"/> and
    /// provide resilience to type-mutating <see cref="DataMapper"/> updates.
    /// </summary>
    private class ColorScaleMarkerValueComparer : IComparer<ColorScaleMarker>
    {
        private readonly ColorScaleBase _parent;

        public ColorScaleMarkerValueComparer(ColorScaleBase parent)
        {
            _parent = parent;
        }

        public int Compare(ColorScaleMarker x, ColorScaleMarker y)
        {
            return _parent.CompareMarkerValues(x, y);
        }
    }

    private sealed class ColorScaleColorRamp : ColorRamp
    {
        private readonly ColorScaleBase _parent;

        public ColorScaleColorRamp(ColorScaleBase parent)
        {
            _parent = parent;
        }

        public override void GetColorData(int[] colorData)
        {
            colorData.GuardParam<int[]>("colorData").NotNull().Satisfies(colorData.Length >= 4,
                "Color data must have a length greater than our equal to 4.");

            // One sample sits below the range and two sit above it: index 0 maps to -step, and the
            // last two indexes map past 1. Those outer samples pick up the end colors. For
            // example, a length of 5 gives a step of 1/2 and positions -0.5, 0, 0.5, 1 and 1.5.
            double step = 1.0 / (colorData.Length - 3);
            for (int i = 0; i < colorData.Length; i++)
            {
                Color rampColor = _parent.RelativeValueToColor((i - 1) * step);
                colorData[i] = ColorUtility.PreMultiplyColorValue(rampColor);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            // The clone shares the same parent scale, so frozen copies still read live colors.
            return new ColorScaleColorRamp(_parent);
        }

        /// <summary>
        /// Returns a human-readable string representation of this <see cref="ColorScale.ColorRamp"/>.
        /// </summary>
        /// <returns>The string representation of this <see cref="ColorScaleColorRamp"/>.</returns>
        public override string ToString()
        {
            return "ColorScale.ColorRamp: LowColor={0}, HighColor={1}, Markers={2}"
                .FormatWithCurrentCulture(_parent.LowColor, _parent.HighColor, _parent.Markers.Count, Version);
        }
    }
}
}
