/*
 * Extends the XY device data manager with a WaveformPlotMode that decides how point data is
 * clipped to the visible rectangle. For modes whose searched axis rises from first to last value,
 * Clip binary-searches that axis for the visible bounds, and Copy cuts out the matching slice,
 * widened where a bound falls between samples. Clear mode, and data whose first value exceeds its
 * last, go through ClipNot instead. Mode changes are announced on this class's own PropertyChanged
 * event, and Clone carries the mode over to the copy.
 */
using System;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class WaveformDeviceDataManager : XYDeviceDataManager
	{
        #region Data Members
        public static readonly PropertyKey PropertyMode = new PropertyKey("Mode");

        /// <summary>
        /// Both the one-argument constructor and CreateClone start from Clear; the longer
        /// constructor takes the mode from its caller.
        /// </summary>
        private const WaveformPlotMode DefaultMode = WaveformPlotMode.Clear;
        private WaveformPlotMode m_mode;
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructors

        public WaveformDeviceDataManager(IXYDataProvider xyDataProvider)
            : base(xyDataProvider)
        {
            m_mode = DefaultMode;
        }

        public WaveformDeviceDataManager(IXYDataProvider xyDataProvider, bool processSpecialValues, LineStepInternal lineStep,
            WaveformPlotMode mode)
            : base(xyDataProvider, processSpecialValues, lineStep)
        {
            m_mode = mode;
        }

        #endregion

        #region Properties

        public WaveformPlotMode Mode
        {
            get
            {
                return m_mode;
            }
            set
            {
                // Setting the current mode again raises nothing.
                if (Mode != value)
                {
                    m_mode = value;
                    OnPropertyChanged(PropertyMode);
                }
            }
        }

        #endregion

        #region Methods
        public override XYDeviceDataManager Clone(IXYDataProvider xyDataProvider)
        {
            // The mode is copied after the base clone because the one-argument constructor used by
            // CreateClone starts at Clear.
            WaveformDeviceDataManager clone = base.Clone(xyDataProvider) as WaveformDeviceDataManager;
            clone.m_mode = m_mode;
            return clone;
        }

        protected override XYDeviceDataManager CreateClone(IXYDataProvider xyDataProvider)
        {
            return new WaveformDeviceDataManager(xyDataProvider);
        }

        protected override void Clip(double xmin, double ymin, double xmax, double ymax, double[] xData,
            double[] yData, int dataLength, out double[] clippedXData, out double[] clippedYData, out int[] clippedDataIndices)
        {
            // Zero-length input returns three empty arrays, not null.
            if (dataLength > 0)
            {
                WaveformPlotMode mode = Mode;
                switch (mode)
                {
                    case WaveformPlotMode.Clear:
                        ClipNot(xData, yData, dataLength, out clippedXData, out clippedYData, out clippedDataIndices);
                        break;
                    case WaveformPlotMode.PlotX:
                        // Only the first and last values are compared. If y ends lower than it
                        // starts, the search path is skipped. Array.BinarySearch needs yData
                        // ascending across the whole length for its indexes to be meaningful.
                        if (yData[0] > yData[dataLength - 1])
                        {
                            ClipNot(xData, yData, dataLength, out clippedXData, out clippedYData, out clippedDataIndices);
                        }
                        else
                        {
                            // In PlotX the bounds come from ymin and ymax, searched in yData.
                            int ymindex = Array.BinarySearch(yData, 0, dataLength, ymin);
                            int ymaxindex = Array.BinarySearch(yData, 0, dataLength, ymax);
                            Copy(xData, yData, dataLength, ymindex, ymaxindex, out clippedXData, out clippedYData,
                                out clippedDataIndices);
                        }
                        break;
                    case WaveformPlotMode.PlotY:
                    case WaveformPlotMode.PlotWaveform:
                        if (xData[0] > xData[dataLength - 1])
                        {
                            ClipNot(xData, yData, dataLength, out clippedXData, out clippedYData, out clippedDataIndices);
                        }
                        else
                        {
                            int xminindex = Array.BinarySearch(xData, 0, dataLength, xmin);
                            int xmaxindex = Array.BinarySearch(xData, 0, dataLength, xmax);
                            Copy(xData, yData, dataLength, xminindex, xmaxindex, out clippedXData, out clippedYData,
                                out clippedDataIndices);
                        }
                        break;
                    case WaveformPlotMode.PlotComplexWaveform:
                        if (xData[0] > xData[dataLength - 1])
                        {
                            ClipNot(xData, yData, dataLength, out clippedXData, out clippedYData, out clippedDataIndices);
                        }
                        else
                        {
                            // This is the same clipping along x as in PlotY and PlotWaveform.
                            int xminindex = Array.BinarySearch(xData, 0, dataLength, xmin);
                            int xmaxindex = Array.BinarySearch(xData, 0, dataLength, xmax);
                            Copy(xData, yData, dataLength, xminindex, xmaxindex, out clippedXData, out clippedYData,
                                out clippedDataIndices);
                        }
                        break;
                    default:
                        // An unlisted mode yields null outputs.
                        clippedXData = null;
                        clippedYData = null;
                        clippedDataIndices = null;
                        break;
                }
            }
            else
            {
                clippedXData = new double[0];
                clippedYData = new double[0];
                clippedDataIndices = new int[0];
            }
        }

        private static void Copy(double[] xData, double[] yData, int length, int startindex, int endindex,
            out double[] clippedXData, out double[] clippedYData, out int[] clippedDataIndices)
        {
            // if start index is negative, make positive
            if (startindex < 0)
            {
                // Array.BinarySearch returns the bitwise complement of the insertion point when
                // the value is missing; ~ recovers that point, which is the index of the first
                // larger element.
                startindex = ~startindex;

                if (startindex != length)
                {
                    // decrement by one to get the start index of the segment
                    // that intersects with the range that will be clipped to
                    if (startindex > 0)
                    {
                        // Stepping back one keeps the sample just before the bound, so the segment
                        // entering the visible range is kept. Example: x = [0, 10, 20, 30] and
                        // xmin = 15; the search gives ~2, so start becomes 2 and then 1.
                        startindex--;
                    }
                }
            }

            if (endindex < 0)
            {
                // make end index positive
                endindex = ~endindex;

                if (endindex != length)
                {
                    // increment by one because the end index is the index of the 
                    // first value not included in the range that will be clipped to
                    if (endindex < (length - 1))
                    {
                        // Example: x = [0, 10, 20, 30] and xmax = 15; the search gives ~2, so end
                        // becomes 2 and then 3. With xmax = 25 the search gives ~3, and end stays
                        // 3 because it is already length - 1.
                        endindex++;
                    }
                }
                else
                {
                    // A bound past the last sample gives insertion point length, which is stepped
                    // back to the last valid index.
                    endindex--;
                }
            }

            // The count is inclusive: start 1 and end 3 give 3 points. When xmin lies past every
            // sample, start stays at length and end at length - 1, so the count is zero.
            int count = endindex - startindex + 1;
            clippedXData = new double[count];
            clippedYData = new double[count];
            clippedDataIndices = new int[count];

            Array.Copy(xData, startindex, clippedXData, 0, count);
            Array.Copy(yData, startindex, clippedYData, 0, count);
            
            int j = startindex;
            for (int i = 0; i < clippedDataIndices.Length; i++, j++)
            {
                // Each entry records the kept point's position in the unclipped input.
                clippedDataIndices[i] = j;
            }
        }
        #endregion

        #region Events

        protected void OnPropertyChanged(PropertyKey propertyKey)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyKey));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        #endregion
    }
}
