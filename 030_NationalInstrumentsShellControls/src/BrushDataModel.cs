/*
 * Holds the values a brush editor works on as separate X and Y numbers, a color, two visibility
 * flags and a list of gradient stop entries, and raises PropertyChanged whenever a setter receives
 * a value different from the stored one. Init reads an existing Brush by testing its concrete type
 * and fills only the fields that type uses. Instance goes the other way, building a fresh brush of
 * the requested kind from the current values. Fields for kinds that were not chosen keep their
 * earlier values, so a model filled from one kind of brush can be turned into another kind.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using System.Security;
namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// This class contains the data that the user edits in the BrushEditDialog.
    /// </summary>
    public sealed class BrushDataModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Horizontal radius of a radial gradient, read from RadialGradientBrush.RadiusX in Init
        /// and written back in Instance.
        /// </summary>
        public double RadiusX
        {
            get { return _radiusX; }
            set
            {
                // The inequality check means assigning the current value raises no event; since
                // NaN never equals itself, assigning NaN raises the event every time.
                if (_radiusX != value)
                {
                    _radiusX = value;
                    NotifyPropertyChanged("RadiusX");
                }
            }
        }

        public double RadiusY
        {
            get
            {
                return _radiusY;
            }
            set
            {
                if (_radiusY != value)
                {
                    _radiusY = value;
                    NotifyPropertyChanged("RadiusY");
                }
            }
        }

        /// <summary>
        /// Origin coordinates are stored and passed through unchanged; no range is enforced and the
        /// brush's mapping mode is neither read nor set.
        /// </summary>
        public double GradientOriginX
        {
            get { return _gradientOriginX; }
            set
            {
                if (_gradientOriginX != value)
                {
                    _gradientOriginX = value;
                    NotifyPropertyChanged("GradientOriginX");
                }
            }
        }

        public double GradientOriginY
        {
            get { return _gradientOriginY; }
            set
            {
                if (_gradientOriginY != value)
                {
                    _gradientOriginY = value;
                    NotifyPropertyChanged("GradientOriginY");
                }
            }
        }

        /// <summary>
        /// Center of the radial gradient, kept apart from GradientOrigin so the two points can be
        /// edited independently.
        /// </summary>
        public double CenterX
        {
            get
            {
                return _centerX;
            }
            set
            {
                if (_centerX != value)
                {
                    _centerX = value;
                    NotifyPropertyChanged("CenterX");
                }
            }
        }

        public double CenterY
        {
            get
            {
                return _centerY;
            }
            set
            {
                if (_centerY != value)
                {
                    _centerY = value;
                    NotifyPropertyChanged("CenterY");
                }
            }
        }

        /// <summary>
        /// Start and end coordinates are only used for LinearGradientBrush; with the default values
        /// of zero, start and end coincide until Init or a setter changes them.
        /// </summary>
        public double StartPointX
        {
            get
            {
                return _startPointX;
            }
            set
            {
                if (_startPointX != value)
                {
                    _startPointX = value;
                    NotifyPropertyChanged("StartPointX");
                }
            }
        }

        public double StartPointY
        {
            get
            {
                return _startPointY;
            }
            set
            {
                if (_startPointY != value)
                {
                    _startPointY = value;
                    NotifyPropertyChanged("StartPointY");
                }
            }
        }

        public double EndPointX
        {
            get
            {
                return _endPointX;
            }
            set
            {
                if (_endPointX != value)
                {
                    _endPointX = value;
                    NotifyPropertyChanged("EndPointX");
                }
            }
        }

        public double EndPointY
        {
            get
            {
                return _endPointY;
            }
            set
            {
                if (_endPointY != value)
                {
                    _endPointY = value;
                    NotifyPropertyChanged("EndPointY");
                }
            }
        }

        /// <summary>
        /// Used only when a SolidColorBrush is read or built; it starts as black through its field
        /// initializer.
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                if (_color != value)
                    {
                    _color = value;
                    NotifyPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Neither Init nor Instance reads or sets this or NullBrushEditorVisibility; the two only
        /// store a value and notify, and they start as Visible, the enum's default.
        /// </summary>
        public Visibility GradientEditorVisibility
        {
                    get { return _gradientEditorVisibility; }
                    set
                    {
                if (_gradientEditorVisibility != value)
                {
                    _gradientEditorVisibility = value;
                    NotifyPropertyChanged("GradientEditorVisibility");
                }
            }
        }

        public Visibility NullBrushEditorVisibility
        {
            get { return _nullBrushEditorVisibility; }
            set
            {
                if (_nullBrushEditorVisibility != value)
                {
                    _nullBrushEditorVisibility = value;
                    NotifyPropertyChanged("NullBrushEditorVisibility");
                }
            }
        }

        /// <summary>
        /// There is no setter and the field is never reassigned, so bindings to this collection
        /// stay attached; Init refills it in place.
        /// </summary>
        public ObservableCollection<GradientStopData> GradientStops
        {
            get
            {
                return _gradientStops;
            }
        }

        private void InitGradientStops(GradientBrush src)
        {
            // Clear raises one Reset notification, and each Add below raises one more, so an
            // editor bound to this list rebuilds as it fills.
            GradientStops.Clear();
            foreach(GradientStop g in src.GradientStops)
            {
                GradientStops.Add(new GradientStopData(g));
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public void Init(Brush b)
        {
            // init our properties from this brush
            if (b is SolidColorBrush)
            {
                // Only Color changes here; the stop list and the gradient coordinates keep
                // whatever they held before.
                Color = ((SolidColorBrush)b).Color;
            }
            else if (b is LinearGradientBrush)
            {
                LinearGradientBrush linearBrush = (LinearGradientBrush)b;
                StartPointX = linearBrush.StartPoint.X;
                StartPointY = linearBrush.StartPoint.Y;
                EndPointX = linearBrush.EndPoint.X;
                EndPointY = linearBrush.EndPoint.Y;
            }
            else if (b is RadialGradientBrush)
            {
                RadialGradientBrush radialBrush = (RadialGradientBrush)b;
                CenterX = radialBrush.Center.X;
                CenterY = radialBrush.Center.Y;
                GradientOriginX = radialBrush.GradientOrigin.X;
                GradientOriginY = radialBrush.GradientOrigin.Y;
                RadiusX = radialBrush.RadiusX;
                RadiusY = radialBrush.RadiusY;
            }


            // LinearGradientBrush and RadialGradientBrush both derive from GradientBrush, so this
            // runs after either branch above; a null brush or one of another type matches no test
            // and leaves the model as it was.
            if (b is GradientBrush)
            {
                InitGradientStops((GradientBrush)b);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed must match the property's name exactly, or bound views will not refresh
        /// that value.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// factory method to make a new Brush instance from our values, so
        /// that the <see cref="BrushEditDialog"/> doesn't have to know how
        /// to construct the various brushes.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
        public Brush Instance(BrushType b)
        {
            // For example, after Init from a LinearGradientBrush with StartPoint (0,0) and
            // EndPoint (1,1), asking for LinearGradientBrush returns a new brush with those points
            // and the same stops, while asking for RadialGradientBrush uses whatever radial values
            // were stored earlier.
            switch (b)
            {
                case BrushType.SolidColorBrush:
                    return new SolidColorBrush(Color);
                case BrushType.RadialGradientBrush:
                    RadialGradientBrush radialBrush = new RadialGradientBrush();
                    radialBrush.Center = new Point(CenterX, CenterY);
                    radialBrush.GradientOrigin = new Point(GradientOriginX, GradientOriginY);
                    radialBrush.RadiusX = RadiusX;
                    radialBrush.RadiusY = RadiusY;
                    CopyGradientStops(radialBrush);
                    return radialBrush;
                case BrushType.LinearGradientBrush:
                    LinearGradientBrush linearBrush = new LinearGradientBrush();
                    linearBrush.StartPoint = new Point(StartPointX, StartPointY);
                    linearBrush.EndPoint = new Point(EndPointX, EndPointY);
                    CopyGradientStops(linearBrush);
                    return linearBrush;
                // None yields a null brush, so callers must handle a null result.
                case BrushType.None:
                    return null;
            }

            // Reached only by a BrushType value that no case above handles, such as an integer
            // cast to the enum.
            throw new NotSupportedException("bad brush type");
        }

        private void CopyGradientStops(GradientBrush dest)
        {
            // Each call builds its own collection of new GradientStop objects, so brushes returned
            // by separate calls share no stops with each other; the order of the list is kept.
            GradientStopCollection stops = new GradientStopCollection();
            foreach (GradientStopData g in _gradientStops)
            {
                GradientStop gg = new GradientStop();
                gg.Offset = g.Offset;
                gg.Color = g.Color;
                stops.Add(gg);
            }
            dest.GradientStops = stops;
        }

        /// <summary>
        /// Created once with the object and never replaced.
        /// </summary>
        private ObservableCollection<GradientStopData> _gradientStops = new ObservableCollection<GradientStopData>();
        private double _radiusX;
        private double _radiusY;
        private double _centerX;
        private double _centerY;
        private double _gradientOriginX;
        private double _gradientOriginY;
        private double _startPointX;
        private double _startPointY;
        private double _endPointX;
        private double _endPointY;
        private Color _color = Colors.Black;
        private Visibility _gradientEditorVisibility;
        private Visibility _nullBrushEditorVisibility;
    }
}
