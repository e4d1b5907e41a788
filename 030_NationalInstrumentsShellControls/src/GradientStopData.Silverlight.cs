using System.Windows.Media;
using System.ComponentModel;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Used on gradient stops to include color, so that changing an offset will
    /// not change color, and vice versa.
    /// </summary>
    public class GradientStopData : INotifyPropertyChanged
    {
        private double _offset;
        private Color _color;

        /// <summary>
        /// Creates a new GradientStopData instance from an existing GradientStop
        /// instance/.
        /// </summary>
        /// <param name="src">The gradient stop to copy.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "src", Justification = "TODO")]
        public GradientStopData(GradientStop src)
        {
            // Copies the stop's offset and color. Later changes to src do not reach this instance.
            _offset = src.Offset;
            _color = src.Color;
        }

        /// <summary>
        /// Constructs a black gradient at offset 0.
        /// </summary>
        public GradientStopData()
        {
            _offset = 0;
            _color = Colors.Black;
        }

        /// <summary>
        /// Gets or sets the color of the stop.
        /// </summary>
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                // Only an actual change raises PropertyChanged.
                if (_color != value)
                {
                    _color = value;
                    NotifyPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Gets or sets the offset of the stop.
        /// </summary>
        public double Offset
        {
            get
            {
                return _offset;
            }
            set
            {
                // NaN never equals any double, so assigning NaN always passes this test and
                // reaches the NaN check below. No range check is made here, so offsets outside 0–1
                // are accepted.
                if (_offset != value)
                {
                    Verifier.Verify(value, !double.IsNaN(value), ExceptionGenerator.Argument, "value");

                    _offset = value;
                    NotifyPropertyChanged("Offset");
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="info">The property that changed.</param>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
