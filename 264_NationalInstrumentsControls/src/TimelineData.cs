using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents the data we need to have to display an entry in the timeline viewer.
    /// </summary>
    public class TimelineData : INotifyPropertyChanged
    {
        /// <summary>
        /// Only setting KeyFrames raises PropertyChanged. Setting this, DesiredHeight, or editing
        /// the key frame collection in place notifies nobody.
        /// </summary>
        private bool _supportsKeyFrames;
        private double _desiredHeight;
        private Collection<TimelineKeyFrameData> _keyFrames;
        private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimelineData"/> class.
        /// </summary>
        public TimelineData()
        {
            // The viewer reads the last entry as the timeline's end time, so a timeline shown by a
            // TimelineViewerItem needs at least one key frame.
            _keyFrames = new Collection<TimelineKeyFrameData>(new Collection<TimelineKeyFrameData>());
        }

        /// <summary>
        /// Gets or sets the list of key frames.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Need to be able to update collection for editing keyframes")]
        public Collection<TimelineKeyFrameData> KeyFrames
        {
            get
            {
                return _keyFrames;
            }

            set
            {
                // Replacing the collection does not widen the viewer's axis. The end time is read
                // only when the item is created.
                _keyFrames = value;
                RaisePropertyChanged("KeyFrames");
            }
        }

        /// <summary>
        /// Gets or set whether this timeline supports key frames.
        /// </summary>
        public bool SupportsKeyFrames
        {
            get
            {
                return _supportsKeyFrames;
            }

            set
            {
                _supportsKeyFrames = value;
            }
        }

        /// <summary>
        /// Gets or sets the desired height of this timeline.
        /// </summary>
        public double DesiredHeight
        {
            get
            {
                return _desiredHeight;
            }

            set
            {
                _desiredHeight = value;
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region INotifyPropertyChanged members
        /// <summary>
        /// Raised when a property on this object is set.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Explicit accessors keep the backing delegate in a field so RaisePropertyChanged can
            // read it directly.
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        protected virtual void OnPropertyChanged()
        {
        }
        #endregion
    }
}
