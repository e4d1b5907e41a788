/*
 * Draws a color ramp for a color map's value scale and maps a relative value in 0–1 to a color
 * using an ordered list of color markers. The markers drive everything else: each change to the
 * collection or to a marker re-sorts them if needed, sets the scale Range to span the smallest and
 * largest marker value, and rebuilds the gradient stops of RampBrush. When the data mapper changes
 * from outside, the markers are instead stretched to fit the new Range. Marker handlers and the
 * DataMapperChanged handler are detached around these updates so that one change does not set off
 * the other. Present adds a ramp region and two bound color boxes to a presenter once, and Clean
 * takes exactly those visuals away again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Regions;
using NationalInstruments.Restricted;
using System.Windows.Shapes;
using System.Windows.Data;
using System.ComponentModel;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Defines a linear scale for a ColorMap.
    /// </summary>
    public sealed class ColorDataScale : Axis<double>, INotifyPropertyChanged
    {
        ColorScaleMarkerCollection _markers;
        bool _interpolated;
        /// <summary>
        /// A single brush reused for the life of the scale; only its GradientStops collection is
        /// replaced, so the binding that fills the ramp stays attached.
        /// </summary>
        LinearGradientBrush _rampBrush;

        /// <summary>
        /// Creates a vertical scale with no label.
        /// </summary>
        public ColorDataScale() : this(null, Orientation.Vertical)
        {
        }  

        /// <summary>
        /// Region name shared by the edge definition and every child placed on it, which is how the
        /// ramp and both color boxes end up on the same edge.
        /// </summary>
        const string ScaleColorRamp = "ScaleColorRamp";
        public const string LowColorPropertyName = "LowColor";
        public const string HighColorPropertyName = "HighColor";
        
        /// <summary>
        /// Fallback colors: relative values above 1 give HighColor, values below 0 give LowColor,
        /// and so does any input when there are no markers.
        /// </summary>
        private Color _LowColor = Colors.Black;
        private Color _HighColor = Colors.White;
     
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorDataScale"/> class.
        /// </summary>
        /// <param name="label">The label for the axis.</param>
        /// <param name="orientation">The orientation of the axis.</param>
        public ColorDataScale(object label, Orientation orientation)
            : base(label, orientation)
        {
            // Runs after the base constructor, so the brush, the markers and the collection
            // handler exist before any Present call.
            InitializeInstance();
        }

        /// <summary>
        /// The scale is shown only when the base rules allow it and its Location flags contain the
        /// location the graph gives this presenter.
        /// </summary>
        protected override bool IsVisible(ScalePresenter presenter)
        {
            if (!base.IsVisible(presenter))
            {
                return false;
            }

            RelativeLocation targetLocation = Graph.GetTargetLocation(presenter);
            RelativeLocation location = Location;

            return location.HasFlag(targetLocation);
        }

        protected override void Present(ScalePresenter presenter)
        {
            base.Present(presenter);
            
            // The visuals stored on the presenter mark that it has already been set up, so
            // repeated Present calls add nothing twice.
            var element = GetPresentVisuals(presenter);

            if (element == null)
            {
                var regionChildren = new IRegionChild[3];

                // A horizontal edge from 0 to 1 in relative coordinates, matching the brush's
                // StartPoint and EndPoint so the gradient runs the full length of the ramp.
                var edgeDef =
                    new EdgeDefinition
                    {
                        Name = ScaleColorRamp,
                        From = new Point(0.0, 0.0),
                        To = new Point(1.0, 0.0),
                    };

                element = Tuple.Create(edgeDef, regionChildren);

                UIElement highBox = CreateColorBox(true);
                UIElement lowBox = CreateColorBox(false);

                var colorRamp = new RegionFigure { StrokeThickness = 0.0, Region = ScaleColorRamp };
                // The fill comes from RampBrush through a binding, so later changes to its
                // gradient stops show without rebuilding the figure.
                colorRamp.SetBinding(RegionShape.FillProperty, this.CreateBinding("RampBrush"));
                // The margin is cleared again in Clean, so it only applies while these visuals are
                // present.
                presenter.Margin = new Thickness(5.0, 0.0, 5.0, 10.0);
                presenter.LayoutDefinitions.Add(edgeDef);
                presenter.RegionChildren.Add(colorRamp);
                // The array order is ramp, high box, low box; Clean removes each entry and does
                // not depend on this order.
                regionChildren[0] = colorRamp;
                regionChildren[1] = presenter.RegionChildren.AddElement(highBox);
                regionChildren[2] = presenter.RegionChildren.AddElement(lowBox);

                // Storing the tuple on the presenter lets Clean find the exact definition and
                // children that were added here.
                SetPresentVisuals(presenter, element);
            }
        }

        protected override void Clean(ScalePresenter presenter)
        {
            base.Clean(presenter);

            var element = GetPresentVisuals(presenter);

            // A presenter that never got visuals is left as it is.
            if (element != null)
            {
                EdgeDefinition edgeDef = element.Item1;
                IRegionChild[] visuals = element.Item2;

                presenter.LayoutDefinitions.Remove(edgeDef);
                visuals.ForEach(c => presenter.RegionChildren.Remove(c));
                // Clearing the stored visuals lets a later Present build them again from scratch.
                presenter.ClearValue(PresentVisualsProperty);
                presenter.ClearValue(FrameworkElement.MarginProperty);
            }
        }

        /// <summary>
        /// Attached, so each presenter keeps its own edge definition and children and one scale can
        /// be shown in several presenters.
        /// </summary>
        static readonly DependencyProperty PresentVisualsProperty =
            DependencyProperty.RegisterAttached(
                "PresentVisuals",
                typeof(Tuple<EdgeDefinition, IRegionChild[]>),
                typeof(ColorDataScale),
                new PropertyMetadata(null));

        private static Tuple<EdgeDefinition, IRegionChild[]> GetPresentVisuals(ScalePresenter element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            return (Tuple<EdgeDefinition, IRegionChild[]>)element.GetValue(PresentVisualsProperty);
        }

        private static void SetPresentVisuals(ScalePresenter element, Tuple<EdgeDefinition, IRegionChild[]> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            element.SetValue(PresentVisualsProperty, value);
        }

        /// <summary>
        /// Gets the collection of <see cref="ColorScaleMarker"/> objects that describe this color ramp.
        /// </summary>
        public ColorScaleMarkerCollection Markers
        {
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Video shows it to be desirable")]
            get{ return _markers; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to smooth the colors of the color ramp.
        /// </summary>
        public bool Interpolated
        {
            get{ return _interpolated; }
            set{ _interpolated = value; }
        }

        /// <summary>
        /// Gets the brush with a gradient based on the markers and high/low ranges.
        /// </summary>
        public LinearGradientBrush RampBrush
        {
            get { return _rampBrush; }
        }

        void InitializeInstance()
        {
            // Horizontal gradient from the left edge to the right edge of the area it fills.
            _rampBrush = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(1, 0) };
            _markers = new ColorScaleMarkerCollection();
            // The Range is not widened automatically; it follows the markers in
            // SyncVisualsWithMarkers instead.
            Adjuster = RangeAdjuster.None;
            BaselineStrokeThickness = 0;
            MajorGridLines = null;

            // Markers added later get their PropertyChanged handler through this event, so every
            // marker in the collection is watched.
            Markers.CollectionChanging += OnMarkersCollectionChanging;
        }

        UIElement CreateColorBox(bool isHighBox)
        {
            // The high box sits at the far end (1.0) and the low box at the start (0.0); the
            // alignments keep each box on the inner side of its end.
            RelativeAlignment relativeAlignment = isHighBox ? RelativeAlignment.Near : RelativeAlignment.Far;
            double relativePosition = isHighBox ? 1.0 : 0.0;
            string colorBinding = isHighBox ? HighColorPropertyName : LowColorPropertyName;

            var t1=new SolidColorBrush();
            // The brush color is bound to HighColor or LowColor by name, and it updates when the
            // setter raises PropertyChanged.
            BindingOperations.SetBinding(t1, SolidColorBrush.ColorProperty, this.CreateBinding(colorBinding));
            var t2 = new Rectangle() { Width = 5, Height = 20, Fill = t1, Stroke=Brushes.Black, StrokeThickness=1};

            Rectangle rect = t2;

            RegionPanel.SetRegion(rect, ScaleColorRamp);
            RegionPanel.SetRelativeHorizontalPosition(rect, relativePosition);
            RegionPanel.SetRelativeHorizontalAlignment(rect, relativeAlignment);
            RegionPanel.SetRelativeOrientation(rect, RelativeOrientation.Perpendicular);

            return rect;
        }

        /// <summary>
        /// When the data mapper changes, the markers are stretched to the current Range. The first
        /// or last marker is moved only when it is not already on the matching end. Example:
        /// markers 0, 5 and 10 with a new Range of 0 to 20 give i = 1 and j = 3, so 5 becomes 10
        /// and 10 becomes 20, which gives 0, 10 and 20.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "TODO (jdoe): review when graph is refactored")]
        void ColorDataScaleDataMapperChanged(object sender, DataMapperChangedEventArgs e)
        {
            // Detached first so that writing new marker values below does not re-enter
            // ColorScaleMarker_PropertyChanged once for each marker.
            Markers.ForEach(p => p.PropertyChanged -= this.ColorScaleMarker_PropertyChanged);

            if (Markers.Count == 0)
                return;

            double markersMin = Markers.Min(marker => marker.Value);
            double markersMax = Markers.Max(marker => marker.Value);

            // By default the first and last markers are left alone; the flags below extend the
            // loop to include them when they are not already at the Range ends.
            int i = 1, j = Markers.Count - 1;

            bool isMarkerZeroStart = markersMin != Range.Minimum;
            bool isMarkerNstop = markersMax != Range.Maximum;

            if (isMarkerZeroStart) i = 0;
            if (isMarkerNstop) j++;

            // With one marker, markersMax − markersMin is zero, so the loop is skipped to avoid
            // dividing by zero.
            if (Markers.Count > 1)
            {
                for (; i < j; i++)
                {
                    // markersMin and markersMax were captured before the loop, so values rewritten
                    // in earlier steps do not change the scale used for later ones.
                    var num = (Markers[i].Value - markersMin) / (markersMax - markersMin);
                    Markers[i].Value = Range.Minimum + num * (Range.Maximum - Range.Minimum);
                }
            }

            // Called with marker handlers still detached, so rebuilding the ramp sets off no
            // further marker events.
            SyncVisualsWithMarkers();

            Markers.ForEach(p => p.PropertyChanged += this.ColorScaleMarker_PropertyChanged);

            OnPropertyChanged("Markers");
        }

        /// <summary>
        /// Keeps exactly one marker handler on each marker: removed markers lose it and added
        /// markers gain it. The re-sort and ramp rebuild are registered as a change-complete
        /// callback so that they act on the collection after the change.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "TODO (jdoe): review when graph is refactored")]
        void OnMarkersCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            e.OldItems.ForEach<ColorScaleMarker>(marker => marker.PropertyChanged -= this.ColorScaleMarker_PropertyChanged);
            e.NewItems.ForEach<ColorScaleMarker>(marker => marker.PropertyChanged += this.ColorScaleMarker_PropertyChanged);

            e.AddChangeCompleteCallback(this.SyncMarkerOrderAndVisuals);
        }

        /// <summary>
        /// Sorts only when some adjacent pair is out of order, which avoids clearing and refilling
        /// an already sorted collection; the ramp is rebuilt either way.
        /// </summary>
        private void SyncMarkerOrderAndVisuals()
        {
            for (int i = 1; i < Markers.Count; i++)
            {
                if (Markers[i].Value < Markers[i - 1].Value)
                {
                    FixMarkerOrder();
                    break;
                }
            }

            SyncVisualsWithMarkers();
        }

        /// <summary>
        /// Makes the Range and the ramp follow the markers. Marker values are expected to be in
        /// ascending order by now.
        /// </summary>
        void SyncVisualsWithMarkers()
        {
            // sync the range with our min/max markers
            if (Markers.Count > 1)
            {
                double min = Markers.Min(p => p.Value);
                double max = Markers.Max(p => p.Value);

                // Detached while Range is set so that this update is not taken as an outside
                // mapper change, which would rescale the markers again.
                GetDataMapper(this).DataMapperChanged -= ColorDataScaleDataMapperChanged;
                this.Range = new Range<double>(min, max);
                GetDataMapper(this).DataMapperChanged += ColorDataScaleDataMapperChanged;
            }

            // sync the ramp with our markers
            IDataMapper<double> mapper = GetDataMapper().AssertType<IDataMapper<double>>();
            // A new collection is built and assigned in one step rather than editing the brush's
            // current stops.
            GradientStopCollection collection = new GradientStopCollection();
            
            foreach (ColorScaleMarker marker in Markers)
            {
                GradientStop stop = new GradientStop();
                stop.Color = marker.Color;
                // Each stop's offset is the data mapper's mapping of the marker's value, so stop
                // spacing follows the scale rather than the marker index.
                stop.Offset = mapper.Map(marker.Value);
                collection.Add(stop);
            }

            _rampBrush.GradientStops = collection;
        }
        
        /// <summary>
        /// Runs when any marker property changes. A change to Value can break the order, so only
        /// that property triggers a re-sort; color changes just rebuild the ramp.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "TODO (jdoe): review when graph is refactored")]
        void ColorScaleMarker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Removed so that setting Range during the sync cannot start a marker rescale.
            GetDataMapper(this).DataMapperChanged -= ColorDataScaleDataMapperChanged;

            if (e.PropertyName == "Value")
            {
                FixMarkerOrder();
            }

            SyncVisualsWithMarkers();

            OnPropertyChanged("Markers");

            // SyncVisualsWithMarkers may already have reattached the handler, so it is removed
            // once more before being added, which leaves exactly one subscription.
            GetDataMapper(this).DataMapperChanged -= ColorDataScaleDataMapperChanged;
            GetDataMapper(this).DataMapperChanged += ColorDataScaleDataMapperChanged;
        }

        /// <summary>
        /// OrderBy is a stable sort, so markers with equal values keep their relative order.
        /// </summary>
        void FixMarkerOrder()
        {
            // OrderBy is evaluated lazily, so the result is copied into a separate collection
            // before _markers is cleared; clearing first would leave nothing to enumerate.
            var orderedMarkers = Markers.OrderBy(marker => marker.Value);
            var theCollection = new ColorScaleMarkerCollection();

            foreach (var v in orderedMarkers)
            {
                theCollection.Add(v);
            }

            _markers.Clear();
            
            foreach (var v in theCollection)
            {
                _markers.Add(v);
            }
        }

        /// <summary>
        /// A color change only raises the invalidation event; the color boxes pick up the new color
        /// through their bindings.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
        private void HighColorChanged(Color oldValue)
        {
            OnInvalidated(EventArgs.Empty);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "Partial method definitions are not required to use method parameters.")]
    	private void LowColorChanged(Color oldValue)
    	{
    	    OnInvalidated(EventArgs.Empty);

    	}

        /// <summary>
        /// Given a value which can vary from 0.0-1.0, will return the interpolated color using the Markers
        /// </summary>
        /// <param name="relativeValue"></param>
        /// <returns></returns>
        public Color CalculateColorFromRelativeValue(double relativeValue)
        {
            // Values outside 0–1 skip the markers entirely and use the end colors.
            if (relativeValue > 1.0)
                return HighColor;
            if (relativeValue < 0.0)
                return LowColor;

            double domainValue = 0;
            ColorScaleMarker baseValue = null;

            if (Markers.Count > 0)
            {
                // Assumes the markers are sorted: 0 maps to the first marker's value and 1 to the
                // last's. Example: markers at 0 and 10 with a relative value of 0.25 give 2.5.
                domainValue = Markers.First().Value + relativeValue * (Markers.Last().Value - Markers.First().Value);
                // An exact match on a marker value returns that marker's color; this also covers a
                // single marker, since its span is zero.
                baseValue = Markers.FirstOrDefault(p=>p.Value == domainValue);              
                
                // A NaN relative value passes both range checks, because comparisons with NaN are
                // false, and ends here as Transparent.
                if (Double.IsNaN(domainValue))
                    return Colors.Transparent;
            }

            if (baseValue != null)
                return baseValue.Color;
            else if(Markers.Count > 1)
            {
                int i;
                Double last = Markers.Last().Value;
                Double first = Markers.First().Value;

                // The loop stops at Count − 2, so i + 1 always stays in range.
                for (i = 0; i < Markers.Count - 2 ; i++)
                {
                    // This finds the pair of markers that bracket the value. If no pair strictly
                    // brackets it, i ends at Count - 2 and the last pair is used.
                    if (domainValue > Markers[i].Value && domainValue < Markers[i+1].Value)
                        break;
                }

                var nextMarker = Markers[i+1].Color;                
                var prevMarker = Markers[i].Color;

                // Weight is the fraction of the way from marker i to marker i + 1. Example:
                // markers at 0 (black) and 10 (white) with a value of 2.5 give a weight of 0.25,
                // and red = (int)(0.25 × 255) + 0 = 63.
                double weight = (domainValue - Markers[i].Value) / (Markers[i+1].Value - Markers[i].Value);                
                
                // Each channel is interpolated on its own and cut to a whole number by the int
                // cast, not rounded.
                int alphastep = (int)(weight * (nextMarker.A - prevMarker.A)) + prevMarker.A ;
                int redstep = (int)(weight * (nextMarker.R - prevMarker.R)) + prevMarker.R;
                int greenstep = (int)(weight * (nextMarker.G - prevMarker.G)) + prevMarker.G;
                int bluestep =(int)(weight * (nextMarker.B - prevMarker.B)) + prevMarker.B;

                var resultColor = Color.FromArgb((byte)alphastep, (byte)redstep, (byte)greenstep, (byte)bluestep);
                return resultColor;
            }

            // Reached when there are no markers.
            return LowColor;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copies nothing; the null check on PropertyChanged keeps the event from being raised
            // when nothing is subscribed.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event 
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification="Supports the PropertyChanged event.")]
        private void OnPropertyChanged(string propertyName)
        {
            var args = new PropertyChangedEventArgs(propertyName);
            OnPropertyChanged(args);
        }

        /// <summary>
        /// Adds nothing to the base behavior.
        /// </summary>
        protected override void FreezeProperties()
        {
            base.FreezeProperties();
        }
    
    	/// <summary>
    	/// Color of the box at the low end of the ramp, and the result for relative values below 0
    	/// or when there are no markers.
    	/// </summary>
    	public Color LowColor
    	{
            get { return _LowColor; }
            set
            {
                // Setting the same color again raises no notifications.
                if (!EqualityComparer<Color>.Default.Equals(_LowColor, value))
                {
                    var oldValue = _LowColor;
                    _LowColor = value;
                    // The invalidation runs before PropertyChanged, so listeners to both see the
                    // new value stored first.
                    LowColorChanged(oldValue);
                    OnPropertyChanged(LowColorPropertyName);
                }
            }
    	}
    
    	/// <summary>
    	/// Color of the box at the high end of the ramp, and the result for relative values above
    	/// 1.
    	/// </summary>
    	public Color HighColor
    	{
            get { return _HighColor; }
            set
            {
                if (!EqualityComparer<Color>.Default.Equals(_HighColor, value))
                {
                    var oldValue = _HighColor;
                    _HighColor = value;
                    HighColorChanged(oldValue);
                    OnPropertyChanged(HighColorPropertyName);
                }
            }
    	}
    }
}
