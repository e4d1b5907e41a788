using System.ComponentModel;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// A simple class that helps devices set designer palette related options on a bus or module.
    /// </summary>
    public class DesignerPaletteOptions : INotifyPropertyChanged
    {
        private PaletteLayout _layout;

        /// <summary>
        /// Gets/Sets the layout of items on the device palette.
        /// </summary>
        public PaletteLayout Layout
        {
            get { return _layout; }
            set 
            { 
                // Only a real change raises PropertyChanged, so assigning the layout it already
                // has notifies no listener.
                if (_layout != value)
                {
                    _layout = value;
                    OnPropertyChanged("Layout");
                }
            }
        }

        /// <summary>
        /// Gets/Sets whether or not the device palette should be able to drop 
        /// an Image onto a designer canvas.
        /// </summary>
        public bool SupportsDropImage { get; set; }

        /// <summary>
        /// Called when the view model property changes
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // No event is raised while nobody has subscribed.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="DesignerPaletteOptions"/> class.
        /// </summary>
        public DesignerPaletteOptions()
        {
            // Image drops are allowed unless a device turns them off. Unlike Layout, this property
            // raises no change notification.
            SupportsDropImage = true;
        }
    }
}
