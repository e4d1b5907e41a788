using System;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Event arguments carrying the path geometry before and after a point is added.
    /// </summary>
    public class PointAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Both geometries are kept as given, so the event carries the same objects the raiser
        /// passed in.
        /// </summary>
        private PathGeometry _oldPathGeometry;
        private PathGeometry _newPathGeometry;

        /// <summary>
        /// Initializes a new instance of <see cref="PointAddedEventArgs" />.
        /// </summary>
        /// <param name="oldGeometry">The old path geometry.</param>
        /// <param name="newGeometry">The new path geometry.</param>
        public PointAddedEventArgs(PathGeometry oldGeometry, PathGeometry newGeometry)
        {
            // Null is accepted for either geometry; nothing here checks it.
            _oldPathGeometry = oldGeometry;
            _newPathGeometry = newGeometry;
        }

        /// <summary>
        /// Gets the old path geometry.
        /// </summary>
        /// <value>The old path geometry.</value>
        public PathGeometry OldPathGeometry { get { return _oldPathGeometry; } }

        /// <summary>
        /// Gets the new path geometry.
        /// </summary>
        /// <value>The new path geometry.</value>
        public PathGeometry NewPathGeometry { get { return _newPathGeometry; } }
    }
}
