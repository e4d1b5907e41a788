using System.ComponentModel;
using System.Windows.Media;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// An adaptor class that wraps parameters that require an IImageStateCommandParameter
    /// to function properly into an object thats give it all this interface desires.
    /// </summary>
    public class ImageStateCommandParameter : IImageStateCommandParameter, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields. Each setter notifies only when it is given a different reference.
        /// </summary>
        private object _parameter;
        private ImageSource _largeImage;
        private ImageSource _smallImage;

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
                // Reference comparison on object: two separately boxed equal values still raise
                // PropertyChanged.
                if (_parameter == value)
                {
                    return;
                }
                // Stored before the event fires, so handlers read the new value.
                _parameter = value;
                OnPropertyChanged("Parameter");
            }
        }

        /// <summary>
        /// Gets the large image.
        /// </summary>
        public ImageSource LargeImage
        {
            get { return _largeImage; }
            set
            {
                // Same image content in a new ImageSource instance is treated as a change.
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
            // With no subscribers the event is simply not raised.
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
            // The string must equal the property name exactly for bound targets to update.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
