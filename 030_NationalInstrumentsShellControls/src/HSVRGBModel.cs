/*
 * Keeps a WPF Color and its HSV equivalent in step for data binding, and raises PropertyChanged
 * for each component that actually changes. Writing Color, Red, Green, Blue or Alpha updates
 * _color first and then recomputes _hsv through RecalcHSVFromColor. Writing HSV, Hue, Saturation
 * or Value updates _hsv and then recomputes _color through RecalcColorFromHSV. The recompute
 * raises the notifications for the side it recalculated before the setter raises those for the
 * side that was written. The two fields are the shared state: each setter compares against them to
 * skip writes that change nothing, and the Notify helpers compare a saved old value against them
 * to decide which names to announce.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>HSVRGBModel</summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HSVRGB", Justification = "Matches HSV class declaration"),]
    public class HSVRGBModel : INotifyPropertyChanged
    {
        private Color _color;
        /// <summary>
        /// Not always an exact conversion of _color, because a grey keeps the previous hue (see
        /// RecalcHSVFromColor).
        /// </summary>
        private HSV _hsv;

        /// <summary>HSVRGBModel</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "c", Justification = "TODO")]
        public HSVRGBModel(Color c)
        {
            // Alpha is copied from c along with the rest of the color; HSV.FromRGB reads only R, G
            // and B.
            _hsv = HSV.FromRGB(c);
            _color = c;
        }

        /// <summary>HSVRGBModel</summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "hsv", Justification = "TODO")]
        public HSVRGBModel(HSV hsv)
        {
            _hsv = hsv;
            // ColorExtensions.FromHSV receives 255 in the same argument that RecalcColorFromHSV
            // fills with Alpha.
            _color = ColorExtensions.FromHSV(hsv, 255);
        }

        private void RecalcColorFromHSV()
        {
            Color newColor = ColorExtensions.FromHSV(HSV, Alpha);
            // Alpha is copied back from the current color after conversion, so editing hue,
            // saturation or value never changes A.
            newColor.A = Color.A;
            // If the new HSV maps to the same color, _hsv has still changed but no color
            // notifications are raised.
            if (newColor != Color)
            {
                Color oldColor = Color;
                _color = newColor;
                NotifyColorChange(oldColor);
            }
        }

        private void RecalcHSVFromColor()
        {
            HSV newHSV = HSV.FromRGB(Color);
            // A grey has no meaningful hue, and RGBToHSV gives it hue 0. For example, (128, 128,
            // 128) gives saturation 0 and hue 0, so the hue already held is kept. Without this, a
            // hue slider would snap to 0 whenever the color passed through grey.
            if( newHSV.Saturation == 0 )
            {
                newHSV.Hue = _hsv.Hue;
            }
            // HSV inequality compares all three components exactly, so only a real difference
            // replaces _hsv and raises HSV notifications.
            if (newHSV != HSV)
            {
                HSV oldHSV = _hsv;
                _hsv = newHSV;
                NotifyHSVChanged(oldHSV);
            }
        }

        /// <summary>HSVRGBModel</summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                if (value != _color)
                {
                    // oldColor is captured before the write so NotifyColorChange can report only
                    // the channels that differ.
                    Color oldColor = _color;
                    _color = value;
                    RecalcHSVFromColor();
                    NotifyColorChange(oldColor);
                }
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HSV", Justification = "Matches HSV class declaration"),]
        /// <summary>HSVRGBModel</summary>
        public  HSV HSV
        {
            get
            {
                return _hsv;
            }
            set
            {
                if (value != _hsv)
                {
                    HSV oldHSV = _hsv;
                    _hsv = value;
                    RecalcColorFromHSV();
                    NotifyHSVChanged(oldHSV);
                }
            }
        }

        /// <summary>HSVRGBModel</summary>
        public double Hue
        {
            get
            {
                return _hsv.Hue;
            }
            set
            {
                if (_hsv.Hue != value)
                {
                    HSV oldHSV = _hsv;
                    // _hsv is a struct field, so this assignment changes it in place. The HSV.Hue
                    // setter throws ArgumentOutOfRangeException outside 0 to 360, before anything
                    // is recomputed or announced.
                    _hsv.Hue = value;
                    RecalcColorFromHSV();
                    NotifyHSVChanged(oldHSV);
                }
            }
        }

        /// <summary>HSVRGBModel</summary>
        public double Saturation
        {
            get
            {
                return _hsv.Saturation;
            }
            set
            {
                if (_hsv.Saturation != value)
                {
                    HSV oldHSV = _hsv;
                    _hsv.Saturation = value;
                    RecalcColorFromHSV();
                    NotifyHSVChanged(oldHSV);
                }
            }
        }

        /// <summary>HSVRGBModel</summary>
        public double Value
        {
            get
            {
                return _hsv.Value;
            }
            set
            {
                if (_hsv.Value != value)
                {
                    HSV oldHSV = _hsv;
                    _hsv.Value = value;
                    RecalcColorFromHSV();
                    NotifyHSVChanged(oldHSV);
                }
            }
        }

        /// <summary>HSVRGBModel</summary>
        public byte Red
        {
            get
            {
                return _color.R;
            }
            set
            {
                if (_color.R != value)
                {
                    Color oldColor = _color;
                    _color.R = value;
                    // Example: on black with hue 0, setting Red to 255 gives max 255, min 0 and
                    // delta 255. That is saturation 1, hue 0 + 60 * (0 - 0) / 255 = 0, and value
                    // 1.0, so only Saturation and Value are announced, then HSV.
                    RecalcHSVFromColor();
                    NotifyColorChange(oldColor);
                }
            }
        }

        /// <summary>HSVRGBModel</summary>
        public byte Green
        {
            get
            {
                return _color.G;
            }
            set
            {
                if (_color.G != value)
                {
                    Color oldColor = _color;
                    _color.G = value;
                    RecalcHSVFromColor();
                    NotifyColorChange(oldColor);
                }
            }
        }

        /// <summary>HSVRGBModel</summary>
        public byte Blue
        {
            get
            {
                return _color.B;
            }
            set
            {
                if (_color.B != value)
                {
                    Color oldColor = _color;
                    _color.B = value;
                    RecalcHSVFromColor();
                    NotifyColorChange(oldColor);
                }
            }
        }

        public byte Alpha
        {
            get
            {
                return _color.A;
            }
            set
            {
                if (_color.A != value)
                {
                    Color oldColor = _color;
                    _color.A = value;
                    // HSV.FromRGB reads no alpha, so this recompute derives the HSV from the
                    // unchanged R, G and B.
                    RecalcHSVFromColor();
                    NotifyColorChange(oldColor);
                }
            }
        }

        /// <summary>
        /// Per-channel events fire only for bytes that differ from old. "Color" is raised on every
        /// call, because each caller invokes this only after the color has changed.
        /// </summary>
        private void NotifyColorChange(Color old)
        {
            if (old.R != Red)
                NotifyPropertyChanged("Red");
            if (old.G != Green)
                NotifyPropertyChanged("Green");
            if (old.B != Blue)
                NotifyPropertyChanged("Blue");
            if (old.A != Alpha)
                NotifyPropertyChanged("Alpha");
            NotifyPropertyChanged("Color");
        }

        /// <summary>
        /// Follows the same rule as NotifyColorChange: component names are raised only when they
        /// differ, and "HSV" is raised on every call.
        /// </summary>
        private void NotifyHSVChanged(HSV old)
        {
            if (old.Hue != Hue)
                NotifyPropertyChanged("Hue");
            if (old.Saturation != Saturation)
                NotifyPropertyChanged("Saturation");
            if (old.Value != Value)
                NotifyPropertyChanged("Value");
            NotifyPropertyChanged("HSV");
        }

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propName)
        {
            // Copying the delegate first keeps the null test and the call on the same instance,
            // even if a handler is removed in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propName));
        }
    }
}
