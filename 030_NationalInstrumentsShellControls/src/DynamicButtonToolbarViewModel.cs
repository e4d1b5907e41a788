using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// Provides a model that implements <see cref="INotifyPropertyChanged"/> to enable the viewing
    /// of <see cref="DynamicButtonToolbar"/> items.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Toolbar", Justification = "TODO")]
    public class DynamicButtonToolbarViewModel : INotifyPropertyChanged
    {
        private Orientation _orientation;
        /// <summary>
        /// Created once and never replaced, so views bound to ButtonItems keep the same instance.
        /// They see changes through collection notifications, since the setter raises no
        /// PropertyChanged.
        /// </summary>
        private ObservableCollection<RibbonCommandInstance> _buttonItems = new ObservableCollection<RibbonCommandInstance>();

        /// <summary>
        /// Gets or sets the orientation to use when laying out toolbar arrangement.
        /// </summary>
        public Orientation Orientation
        {
            get { return _orientation; }
            set
            {
                // Setting the same orientation raises no notification.
                if (_orientation != value)
                {
                    _orientation = value;
                    OnPropertyChanged("Orientation");
                }
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the collection of items representing the button collection
        /// to show.
        /// </summary>
        public IEnumerable<RibbonCommandInstance> ButtonItems
        {
            get
            {
                return _buttonItems;
            }
            set
            {
                // Replaces the contents, not the collection: the old items are cleared and the new
                // ones appended in order.
                _buttonItems.Clear();
                _buttonItems.AddRange(value);
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event for a specific property.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
