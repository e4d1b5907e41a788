using System.ComponentModel;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// A wrapper class that wraps the Cursor from the controls library so that it can be accurately
    /// displayed in the cursor property editor.
    /// </summary>
    public class CursorWrapper : INotifyPropertyChanged
    {
        private Cursor _cursor;

        /// <summary>
        /// Initializes a new instance of the <see cref="CursorWrapper"/> class.
        /// </summary>
        /// <param name="cursor">The cursor.</param>
        public CursorWrapper(Cursor cursor)
        {
            this.Cursor = cursor;
        }

        /// <summary>
        /// Gets or sets the label of the wrapped cursor.
        /// </summary>
        /// <value>The label.</value>
        public object Label
        {
            get
            {
                // Label reads and writes go through to the wrapped Cursor; the wrapper holds no
                // copy.
                return _cursor.Label;
            }

            set
            {
                // != on object compares references, so an equal string held in a different
                // instance still counts as a change and raises Label.
                if (_cursor.Label != value)
                {
                    _cursor.Label = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }

        /// <summary>
        /// Gets or sets the wrapped cursor.
        /// </summary>
        /// <value>The wrapped cursor.</value>
        public Cursor Cursor
        {
            get
            {
                return _cursor;
            }

            set
            {
                // Reference comparison; PropertyChanged is raised only when a different Cursor
                // instance is assigned.
                if (_cursor != value)
                {
                    _cursor = value;
                    this.RaisePropertyChanged("Cursor");
                }
            }
        }
        
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaisePropertyChanged(string propertyName)
        {
            // With no subscribers, nothing is raised.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
