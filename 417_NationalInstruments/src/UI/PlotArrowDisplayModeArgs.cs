using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Defines the input arguments used when calculating arrow placement using a 
    /// <see cref="PlotArrowDisplayMode"/>.
    /// </summary>
    public class PlotArrowDisplayModeArgs
    {
        private Plot _plot;
        private Rectangle _contextBounds;
        private double[] _xData;
        private double[] _yData;

        /// <summary>
        /// Gets an associated plot that is used within the <see cref="PlotArrowDisplayMode"/>.
        /// </summary>
        /// <value>An associated plot that is used within the <see cref="PlotArrowDisplayMode"/>.</value>
        public Plot Plot
        {
            get
            {
                return _plot;
            }
        }

        /// <summary>
        /// Gets the bounds of the context in which to calculate the placement of the arrows.
        /// </summary>
        /// <value>The bounds of the context in which to calculate the placement of the arrows.</value>
        public Rectangle ContextBounds
        {
            get
            {
                return _contextBounds;
            }
        }

        /// <summary>
        /// Gets the X data.
        /// </summary>
        /// <returns>The X data.</returns>
        public double[] GetXData()
        {
            return _xData;
        }

        /// <summary>
        /// Gets the Y data.
        /// </summary>
        /// <returns>The Y data.</returns>
        public double[] GetYData()
        {
            return _yData;
        }

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="plot">An associated plot that is used within the <see cref="PlotArrowDisplayMode"/>.</param>
        /// <param name="contextBounds">The bounds of the context in which to calulate the placement of the arrows.</param>
        /// <param name="xData">The input data for the x direction.</param>
        /// <param name="yData">The input data for the y direction.</param>
        public PlotArrowDisplayModeArgs(Plot plot, Rectangle contextBounds, double[] xData, double[] yData)
        {
            // All three references are checked up front, so the getters never return null.
            if (plot == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("plot");
            }
            if (xData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("xData");
            }
            if (yData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("yData");
            }
            // Zero width or height is allowed; the automatic mode then yields zero arrows.
            if (contextBounds.Width < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("contextBounds.Width", "contextBounds.Width should be greater than or equal to zero");
            }
            if (contextBounds.Height < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("contextBounds.Height", "contextBounds.Height should be greater than or equal to zero");
            }
            _plot = plot;
            _contextBounds = contextBounds;
            // The arrays are kept as passed, without copying, so GetXData and GetYData return the
            // caller's own arrays.
            _xData = xData;
            _yData = yData;            
        }
    }

    /// <summary>
    /// Defines the start and end indexes for placement of a number of arrows.
    /// </summary>
    public class PlotArrowLocationInfo
    {
        private int _startIndex;
        private int _endIndex  ;
        private int _arrowCount;

        /// <summary>
        /// Creates an instance of this class (<see cref="PlotArrowLocationInfo"/>) with the specified start 
        /// index, end index and the number of arrows to draw between.        
        /// </summary>
        /// <param name="startIndex">The specified start index of the segment to show arrow between.</param>
        /// <param name="endIndex">The specified end index of the segment to show arrow between.</param>
        /// <param name="arrowCount">The specified number of arrows to draw.</param>
        public PlotArrowLocationInfo(int startIndex, int endIndex, int arrowCount)
        {
            // Zero arrows is valid and is what the none mode passes.
            if (arrowCount < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("arrowCount", "arrowCount is less than zero.");
            }
            
            if (startIndex < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex", "startIndex is less than zero.");                
            }

            if (endIndex < 0)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("endIndex", "endIndex is less than zero.");                
            }

            // The range must hold at least two indexes. Equal start and end are rejected, so a
            // segment of one point cannot be described.
            if (startIndex >= endIndex)
            {
                throw ExceptionBuilderBase.ArgumentOutOfRange("startIndex", "startIndex is greater than or equal to endIndex.");                
            }
            
            this._startIndex  = startIndex;
            this._endIndex    = endIndex;
            this._arrowCount  = arrowCount;
        }

        /// <summary>
        /// Gets the index of the first data point of the segment to show arrow between.
        /// </summary>
        /// <value>The index of the first data point of the segment to show arrow between.</value>
        public int StartIndex
        {
            get
            {
                return _startIndex;
            }
        }

        /// <summary>
        /// Gets the index of the last data point of the segment to show arrow between.
        /// </summary>
        /// <value>The index of the last data point of the segment to show arrow between.</value>
        public int EndIndex
        {
            get
            {
                return _endIndex;
            }
        }

        /// <summary>
        /// Gets the number of arrows to draw between <see cref="PlotArrowLocationInfo.StartIndex"/> and <see cref="PlotArrowLocationInfo.EndIndex"/>.
        /// </summary>
        /// <value>The number of arrows to draw between <see cref="PlotArrowLocationInfo.StartIndex"/> and <see cref="PlotArrowLocationInfo.EndIndex"/>.</value>
        public int ArrowCount
        {
            get
            {
                return _arrowCount;
            }
        }
    }
}
