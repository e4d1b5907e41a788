using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Holds data about a System.Windows.Controls.ColumnDefinition
    /// </summary>
    public sealed class ColumnDefinitionPropertyBag : INotifyPropertyChanged
    {
        private GridLength _width;
        private double _maxWidth;
        private double _minWidth;

        /// <summary>
        /// Initializes a new member of the ColumnDefinitionPropertyBag class
        /// </summary>
        public ColumnDefinitionPropertyBag()
        {
            // These defaults match a new ColumnDefinition: one star share, no minimum and no
            // maximum. They go through the setters, but nothing can be subscribed yet, so no
            // PropertyChanged reaches the editor.
            Width = new GridLength(1, GridUnitType.Star);
            MinWidth = 0;
            MaxWidth = double.PositiveInfinity;
        }

        /// <summary>
        /// Creates a ColumnDefinitionPropertyBag from a System.Windows.Controls.ColumnDefinition
        /// </summary>
        /// <param name="cd">The ColumnDefinition to create a ColumnDefinitionPropertyBag from</param>
        /// <returns>A ColumnDefinitionPropertyBag created from the ColumnDefintion</returns>
        public static ColumnDefinitionPropertyBag CreateFromColumnDefinition(ColumnDefinition cd)
        {
            // The initializer runs after the constructor, so the defaults are set first and then
            // overwritten by the source values, all before any handler is attached.
            return new ColumnDefinitionPropertyBag()
            {
                Width = cd.Width,
                MinWidth = cd.MinWidth,
                MaxWidth = cd.MaxWidth
            };
        }

        /// <summary>
        /// Gets or sets the Width property
        /// </summary>
        public GridLength Width
        {
            get
            {
                return _width;
            }
            set
            {
                // Only a real change raises PropertyChanged. The editor writes a new
                // ColumnDefinition back on every event, so assigning the same value must not cause
                // a write. GridLength equality compares both the value and the unit type.
                if (_width != value)
                {
                    _width = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Width"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MinWidth property
        /// </summary>
        public double MinWidth
        {
            get
            {
                return _minWidth;
            }
            set
            {
                // With double comparison, NaN never equals NaN, so assigning NaN raises the event
                // every time.
                if (_minWidth != value)
                {
                    _minWidth = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MinWidth"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the MaxWidth property
        /// </summary>
        public double MaxWidth
        {
            get
            {
                return _maxWidth;
            }
            set
            {
                if (_maxWidth != value)
                {
                    _maxWidth = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("MaxWidth"));
                }
            }
        }

        /// <summary>
        /// Create a ColumnDefinition using the current settings
        /// </summary>
        /// <returns>ColumnDefintion with current data</returns>
        public ColumnDefinition CreateColumnDefinition()
        {
            // Each call builds a new instance, so later edits to the bag never reach definitions
            // returned earlier.
            return new ColumnDefinition()
            {
                Width = Width,
                MinWidth = MinWidth,
                MaxWidth = MaxWidth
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
            // The handler is copied to a local so that a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            var eh = PropertyChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
    }
}
