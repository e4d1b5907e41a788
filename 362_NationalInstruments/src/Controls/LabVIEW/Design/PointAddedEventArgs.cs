using System;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// EventArgs class that is passed to the EventHandler when the PointAdded event is raised.
    /// </summary>
    public class PointAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Both references are stored as given, so handlers see the same instances the raiser
        /// passed in.
        /// </summary>
        private readonly PathGeometry _oldPathGeometry;
        private readonly PathGeometry _newPathGeometry;

        /// <summary>
        /// Initializes a new instance of the PointAddedEventArgs class.
        /// </summary>
        /// <param name="oldGeometry">The old PathGeometry that was just updated.</param>
        /// <param name="newGeometry">The new PathGeometry with a new point added.</param>
        public PointAddedEventArgs(PathGeometry oldGeometry, PathGeometry newGeometry)
        {
            // No null check; either geometry may be null if the raiser passes null.
            _oldPathGeometry = oldGeometry;
            _newPathGeometry = newGeometry;
        }

        /// <summary>
        /// Gets the old PathGeometry that was updated before it had a new point added.
        /// </summary>
        public PathGeometry OldPathGeometry
        {
            get { return _oldPathGeometry; }
        }

        /// <summary>
        /// Gets the new PathGeometry with a new point added.
        /// </summary>
        public PathGeometry NewPathGeometry
        {
            get { return _newPathGeometry; }
        }
    }
}
