using System.Drawing;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Represents a line segment.
    /// </summary>
    internal class Line
    {
        #region Instance Fields
        /// <summary>
        /// <see cref="PointF" /> containing the starting point of the line segment.
        /// </summary>
        private PointF m_startPoint;

        /// <summary>
        /// <see cref="PointF" /> containing the end point of the line segment.
        /// </summary>
        private PointF m_endPoint;
        #endregion 

        #region Construction
        /// <summary>
        /// Initializes a new empty instance of the <see cref="Line" /> class. 
        /// </summary>
        public Line() : this(PointF.Empty, PointF.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Line" /> class with the specified points. 
        /// </summary>
        /// <param name="startPoint"><see cref="Point" /> containing the starting point of the line segment.</param>
        /// <param name="endPoint"><see cref="Point" /> containing the end point of the line segment.</param>
        public Line(Point startPoint, Point endPoint) : this((PointF)(startPoint), (PointF)(endPoint))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Line" /> class with the specified points. 
        /// </summary>
        /// <param name="startPoint"><see cref="PointF" /> containing the starting point of the line segment.</param>
        /// <param name="endPoint"><see cref="PointF" /> containing the end point of the line segment.</param>
        public Line(PointF startPoint, PointF endPoint)
        {
            // The points are stored as given; a line with equal points is allowed, and the
            // parameterless constructor creates one at the origin.
            m_startPoint = startPoint;
            m_endPoint = endPoint;
        }
        #endregion 

        #region Public Properties
        /// <summary>
        /// <see cref="PointF" /> containing the starting point of the line segment.
        /// </summary>
        public PointF StartPoint
        {
            get { return m_startPoint; }
            set
            {
                // The equality check has no other effect; assigning an equal point would leave the
                // same state.
                if (m_startPoint != value)
                {
                    m_startPoint = value;
                }
            }
        }

        /// <summary>
        /// <see cref="PointF" /> containing the end point of the line segment.
        /// </summary>
        public PointF EndPoint
        {
            get { return m_endPoint; }
            set
            {
                if (m_endPoint != value)
                {
                    m_endPoint = value;
                }
            }
        }
        #endregion
    }
}
