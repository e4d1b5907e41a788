using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Holds data about a System.Windows.Controls.RowDefinition
    /// </summary>
    public sealed class RowDefinitionPropertyBag : INotifyPropertyChanged
    {
        private GridLength _height;
        private double _maxHeight;
        private double _minHeight;

        /// <summary>
        /// Initializes a new member of the RowDefinitionPropertyBag class
        /// </summary>
        public RowDefinitionPropertyBag()
        {
            // These defaults match a new RowDefinition: one star share, no minimum and no maximum.
            // They go through the setters before anything can subscribe.
            Height = new GridLength(1, GridUnitType.Star);
            MinHeight = 0;
            MaxHeight = double.PositiveInfinity;
        }

        /// <summary>
        /// Creates a RowDefinitionPropertyBag from a System.Windows.Controls.RowDefinition
        /// </summary>
        /// <param name="rd">The RowDefinition to create a RowDefinitionPropertyBag from</param>
        /// <returns>A RowDefinitionPropertyBag created from the RowDefintion</returns>
        public static RowDefinitionPropertyBag FromRowDefinition(RowDefinition rd)
        {
            // The initializer runs after the constructor, so the defaults are overwritten by the
            // source values before any handler is attached.
            return new RowDefinitionPropertyBag()
            {
                Height = rd.Height,
                MinHeight = rd.MinHeight,
                MaxHeight = rd.MaxHeight
            };
        }

        /// <summary>
        /// Gets or sets the Height property
        /// </summary>
        public GridLength Height
        {
            get
            {
                return _height;
            }
            set
            {
                // Only a real change raises PropertyChanged. The editor writes a new RowDefinition
                // back on every event, so same-value assignments must not cause writes. GridLength
                // equality compares value and unit type.
                if (_height != value)
                {
                    _height = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Height"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MinHeight property
        /// </summary>
        public double MinHeight
        {
            get
            {
                return _minHeight;
            }
            set
            {
                // With double comparison, NaN never equals NaN, so assigning NaN raises the event
                // every time.
                if (_minHeight != value)
                {
                    _minHeight = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MinHeight"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxHeight property
        /// </summary>
        public double MaxHeight
        {
            get
            {
                return _maxHeight;
            }
            set
            {
                if (_maxHeight != value)
                {
                    _maxHeight = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MaxHeight"));
                }
            }
        }

        /// <summary>
        /// Create a RowDefinition using the current settings
        /// </summary>
        /// <returns>RowDefintion with current data</returns>
        public RowDefinition CreateRowDefinition()
        {
            // Each call builds a new instance, so later edits to the bag never reach definitions
            // returned earlier.
            return new RowDefinition()
            {
                Height = Height,
                MinHeight = MinHeight,
                MaxHeight = MaxHeight
            };
        }

        /// <summary>
        /// The PropertyChanged event, defined by INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a PropertyChange is made
        /// </summary>
        /// <param name="e">The event data</param>
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is copied to a local so that a handler removed between the check and the
            // call cannot cause a NullReferenceException.
            var eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
    }
}
