using System.ComponentModel;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A command parameter that encapsulates a value and whether or not it is checked.
    /// This class is useful for commands that effect UI where the value is the name of
    /// a UI mode, such as "Cursor", "OverlayCursor", "Zoom", etc., and the parameter
    /// uses this classes IsChecked property to set which UI mode is selected.  CanExecute
    /// then returns IsChecked to that the menu commands will be checked when appropriate.
    /// </summary>
    public class CheckableCommandParameter : ICheckableCommandParameter
    {
        /// <summary>
        /// Backing fields for the notifying properties below. Each setter raises PropertyChanged
        /// only when the stored value actually changes.
        /// </summary>
        private object _parameter;
        bool _isChecked;
        ImageSource _largeImage;
        ImageSource _smallImage;

        /// <summary>
        /// Gets the parameter.
        /// </summary>
        /// <value>The parameter.</value>
        public object Parameter
        {
            get
            {
                return _parameter;
            }
            set
            {
                // Both operands are typed object, so this is reference equality. Setting a newly
                // boxed 3 over an existing boxed 3 still counts as a change and raises the event.
                if (_parameter == value)
                {
                    return;
                }
                // The value is stored before notifying, so handlers that read Parameter see the
                // new value.
                _parameter = value;
                OnPropertyChanged("Parameter");
            }
        }

        /// <summary>
        /// Gets or sets whether or not the command is checked.
        /// </summary>
        /// <value>The is checked.</value>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // Re-setting the same state raises nothing, so bound menu items are not refreshed
                // needlessly.
                if (_isChecked == value)
                {
                    return;
                }
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        /// <summary>
        /// Occurs when a property has changed.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises a PropertyChanged event to notify a ViewModel property has changed.
        /// </summary>
        /// <param name="ea">PropertyChangedEventArgs</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs ea)
        {
            // Null means nobody has subscribed yet.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, ea);
            }
        }

        /// <summary>
        /// Raises a PropertyChanged event to notify a ViewModel property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // The name must match the property name exactly, or bindings on that property will not
            // refresh.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The image to display for large screens.
        /// </summary>
        public ImageSource LargeImage
        {
            get { return _largeImage; }
            set
            {
                // ImageSource is compared by reference. The same image loaded twice as two
                // instances counts as a change.
                if (_largeImage == value)
                {
                    return;
                }
                _largeImage = value;
                OnPropertyChanged("LargeImage");
            }
        }

        /// <summary>
        /// Gets the small image.
        /// </summary>
        public ImageSource SmallImage
        {
            get { return _smallImage; }
            set
            {
                if (_smallImage == value)
                {
                    return;
                }
                _smallImage = value;
                OnPropertyChanged("SmallImage");
            }
        }
    }
}
