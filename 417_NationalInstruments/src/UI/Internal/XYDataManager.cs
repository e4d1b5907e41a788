#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using NationalInstruments.UI;
using NationalInstruments.Restricted;







#endregion

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Provides a data manager for an XY plot.
	/// </summary>
	/// <remarks>
	/// <para>This class stores and manages data for an XY plot. Each plot has
	/// its own XYDataManager instance. This class exposes methods and properties
	/// for managing the data in XYDataManager.</para>
	/// <para>This class also holds references to event delegates for all event
	/// handlers attached to the data manager.</para>
	/// </remarks>
	internal class XYDataManager : IXYDataProvider
    {
        /// <summary>
        /// The default history capacity.
        /// </summary>
        private const int DefaultHistoryCapacity = 1000;

        /// <summary>
        /// The default history count.
        /// </summary>
        private const int DefaultHistoryCount = 0;

        /// <summary>
        /// A boolean which indicates whether special values should be processed.
        /// </summary>
        private const bool DefaultProcessSpecialValues = false;

        /// <summary>
        /// The default minimum value.
        /// </summary>
        private const double DefaultMinimum = double.MaxValue;

        /// <summary>
        /// The default maximum value.
        /// </summary>
        private const double DefaultMaximum = double.MinValue;
        /// <summary>
        /// The default minimum index.
        /// </summary>
        private const int DefaultMinimumIndex = -1;
        /// <summary>
        /// The default maximum index.
        /// </summary>
        private const int DefaultMaximumIndex = -1;

        private int m_historyCapacity;
        private int m_historyCount;
        private double[] m_xData;
        private double[] m_yData;
        private bool m_processSpecialValues;
        private EventHandler m_dataCleared;
        private EventHandler m_dataLoaded;
        private PlotDataChangedEventHandler m_dataChanged;
        private CapacityChangedEventHandler m_capacityChanged;

        private double m_xMinimum;
        private double m_yMinimum;
        private double m_xMaximum;
        private double m_yMaximum;


        private int m_xMinimumIndex;
        private int m_yMinimumIndex;
        private int m_xMaximumIndex;
        private int m_yMaximumIndex;


        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="XYDataManager"/> class.
        /// </summary>
        public XYDataManager()
            : this(DefaultHistoryCapacity, DefaultProcessSpecialValues)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="XYDataManager"/> class.
        /// </summary>
        /// <param name="historyCapacity">Total number of data elements to hold in memory</param>
        /// <param name="processSpecialValues">Indicates whether special values should be processed</param>
        public XYDataManager(int historyCapacity, bool processSpecialValues)
        {
            // Both buffers are allocated at full capacity at once; HistoryCount, not the array
            // length, tells how many entries are valid.
            m_historyCapacity = historyCapacity;
            m_historyCount = 0;
            m_xData = new double[m_historyCapacity];
            m_yData = new double[m_historyCapacity];
            m_processSpecialValues = processSpecialValues;
            m_dataCleared = null;
            m_dataLoaded = null;
            m_dataChanged = null;
            m_capacityChanged = null;

            // The minimum starts at double.MaxValue and the maximum at double.MinValue, so the
            // first real point replaces both.
            ResetMinimumMaximum();
        }

        /// <summary>
        /// Creates a new data manager and copies the values from this data manager to that one.
        /// </summary>
        /// <returns></returns>
        public XYDataManager Clone(CartesianPlotElement plotClone)
        {
            // CreateClone is called first so derived managers supply their own type; the fields
            // are then overwritten with this manager's values.
            XYDataManager clone = CreateClone(plotClone);

            // Copy scalar values
            clone.m_historyCapacity = m_historyCapacity;
            clone.m_historyCount = m_historyCount;
            clone.m_processSpecialValues = m_processSpecialValues;
            clone.m_xMinimum = m_xMinimum;
            clone.m_yMinimum = m_yMinimum;
            clone.m_xMaximum = m_xMaximum;
            clone.m_yMaximum = m_yMaximum;
            clone.m_xMinimumIndex = m_xMinimumIndex;
            clone.m_yMinimumIndex = m_yMinimumIndex;
            clone.m_xMaximumIndex = m_xMaximumIndex;
            clone.m_yMaximumIndex = m_yMaximumIndex;

            // Reallocate and copy arrays
            if (m_xData != null)
            {
                // The buffers are deep-copied so later edits to either manager do not show in the
                // other.
                clone.m_xData = new double[m_xData.Length];
                m_xData.CopyTo(clone.m_xData, 0);
            }

            if (m_yData != null)
            {
                clone.m_yData = new double[m_yData.Length];
                m_yData.CopyTo(clone.m_yData, 0);
            }

            // Don't clone delegates - we don't want them from the XYPlot clone to be invoked.

            return clone;
        }

        /// <summary>
        /// Creates the clone.
        /// </summary>
        /// <param name="plotClone">The plot clone.</param>
        /// <returns></returns>
        protected virtual XYDataManager CreateClone(CartesianPlotElement plotClone)
        {
            // The base clone ignores plotClone; only derived managers use it.
            return new XYDataManager();
        }
        #endregion

        #region Data Properties
        /// <summary>
        /// Gets or sets the maximum number of data points stored internally.
        /// </summary>
        public int HistoryCapacity
        {
            get
            {
                return m_historyCapacity;
            }
            set
            {
                // This may mutate xy data
                UpdateHistoryCapacity(value);
                // UpdateHistoryCapacity reads the old state and may raise DataChanged before the
                // new capacity is stored, so handlers of that event still see the old
                // HistoryCapacity.
                m_historyCapacity = value;
                OnCapacityChanged(m_historyCapacity);
            }
        }

        /// <summary>
        /// Gets the number of data points stored internally.
        /// </summary>
        /// <remarks>
        /// This property will return the number of data points actually
        /// stored which may be less than the value of <see cref="HistoryCapacity"/>.
        /// </remarks>
        public int HistoryCount
        {
            get
            {
                return m_historyCount;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether special values should be processed.
        /// </summary>
        public bool ProcessSpecialValues
        {
            get
            {
                return m_processSpecialValues;
            }
            set
            {
                if (value)
                {
                    // Turning the check on scans the whole buffer, including unused slots past
                    // HistoryCount, and throws if any slot has special values in both X and Y. The
                    // flag is stored only after the scan passes.
                    for (int i = 0; i < m_yData.Length; i++)
                    {
                        if (MathInternal.IsSpecialValue(m_xData[i]) && MathInternal.IsSpecialValue(m_yData[i]))
                        {
                            throw ExceptionBuilder.SpecialValues();
                        }
                    }
                }

                m_processSpecialValues = value;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the buffer holding the X values of the data points.
        /// </summary>
        public double[] XData
        {
            get
            {
                // This returns the live buffer, which is longer than HistoryCount and is replaced,
                // not resized, by some copies; callers must not keep it across updates.
                return m_xData;
            }
        }

        /// <summary>
        /// Gets the buffer holding the Y values of the data points.
        /// </summary>
        public double[] YData
        {
            get
            {
                return m_yData;
            }
        }

        /// <summary>
        /// Gets the minimum x value in the plot. If there is no data, will return <see cref="DefaultMinimum"/>.
        /// </summary>
        public double XDataMinimum
        {
            get
            {
                // These extremes are updated as points arrive, so after shifting they can come
                // from a partial rescan; they hold the sentinels while there is no data.
                return m_xMinimum;
            }
        }

        /// <summary>
        /// Gets the minimum y value in the plot. If there is no data, will return <see cref="DefaultMinimum"/>.
        /// </summary>
        public double YDataMinimum
        {
            get
            {
                return m_yMinimum;
            }
        }

        /// <summary>
        /// Gets the maximum x value in the plot. If there is no data, will return <see cref="DefaultMaximum"/>.
        /// </summary>
        public double XDataMaximum
        {
            get
            {
                return m_xMaximum;
            }
        }

        /// <summary>
        /// Gets the maximum y value in the plot. If there is no data, will return <see cref="DefaultMaximum"/>.
        /// </summary>
        public double YDataMaximum
        {
            get
            {
                return m_yMaximum;
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when the DataCleared method is called
        /// </summary>
        public event EventHandler DataCleared
        {
            add { m_dataCleared += value; }
            remove { m_dataCleared -= value; }
        }

        private void OnDataCleared()
        {
            OnDataCleared(EventArgs.Empty);
        }
        private void OnDataCleared(EventArgs e)
        {
            // The handler is copied to a local first so an unsubscribe on another thread cannot
            // null it between the check and the call.
            EventHandler eh = m_dataCleared;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Occurs when the plot data is loaded from file
        /// </summary>
        public event EventHandler PlotDataLoaded
        {
            add { m_dataLoaded += value; }
            remove { m_dataLoaded -= value; }
        }
        private void OnDataLoaded()
        {
            OnDataLoaded(EventArgs.Empty);
        }
        private void OnDataLoaded(EventArgs e)
        {
            EventHandler eh = m_dataLoaded;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Occurs when the data points in the plot changes.
        /// </summary>
        public event PlotDataChangedEventHandler PlotDataChanged
        {
            add { m_dataChanged += value; }
            remove { m_dataChanged -= value; }
        }
        private void OnDataChanged(PlotDataChangeCause cause, int newPointCount)
        {
            OnDataChanged(new PlotDataChangedEventArgs(cause, newPointCount));
        }
        private void OnDataChanged(PlotDataChangedEventArgs e)
        {
            PlotDataChangedEventHandler eh = m_dataChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }

        /// <summary>
        /// Occurs when the plot's history capacity changes
        /// </summary>
        public event CapacityChangedEventHandler CapacityChanged
        {
            add { m_capacityChanged += value; }
            remove { m_capacityChanged -= value; }
        }
        private void OnCapacityChanged(int capacity)
        {
            OnCapacityChanged(new CapacityChangedEventArgs(capacity));
        }
        private void OnCapacityChanged(CapacityChangedEventArgs e)
        {
            CapacityChangedEventHandler eh = m_capacityChanged;
            if (eh != null)
            {
                eh(this, e);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the X and Y data, history count and raises the DataCleared event.
        /// </summary>
        public void ClearData()
        {
            ClearData(true);
        }

        /// <summary>
        /// Clears the X and Y data, history count and raises the DataCleared event.
        /// </summary>
        /// <param name="raiseDataChanged">
        /// If true, raise the DataChanged event.
        /// </param>
        public void ClearData(bool raiseDataChanged)
        {
            // The buffers are zeroed, and DataChanged raised, only when there was data;
            // DataCleared is raised on every call, even on an empty plot.
            if (HistoryCount > 0 && m_xData != null && m_xData.Length > 0 && m_yData != null && m_yData.Length > 0)
            {
                Array.Clear(m_xData, 0, m_xData.Length);
                Array.Clear(m_yData, 0, m_yData.Length);
                SetHistoryCount(0);
                ResetMinimumMaximum();

                if (raiseDataChanged)
                {
                    OnDataChanged(PlotDataChangeCause.Clear, 0);
                }
            }
            OnDataCleared();
        }

        /// <summary>
        /// Copies the X data from an array to the X data buffer.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the data points to be copied.
        /// </param>
        /// <param name="startIndex">
        /// The start index in the array.
        /// </param>
        /// <param name="length">
        /// The length of data to be copied.
        /// </param>
        /// <param name="start">
        /// The x value of the first data point to be generated.
        /// </param>
        /// <param name="increment">
        /// The differential value between x values, set to zero if nonlinear.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyXData(double[] xData, int startIndex, int length, double start, double increment, bool append)
        {
            CopyXData<double, double>(xData, startIndex, length, start, increment, append);
        }

        /// <summary>
        /// Copies the X data from an array to the X data buffer.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the data points to be copied.
        /// </param>
        /// <param name="startIndex">
        /// The start index in the array.
        /// </param>
        /// <param name="length">
        /// The length of data to be copied.
        /// </param>
        /// <param name="start">
        /// The x value of the first data point to be generated.
        /// </param>
        /// <param name="increment">
        /// The differential value between x values, set to zero if nonlinear.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyXData(double[] xData, int startIndex, int length, DateTime start, TimeSpan increment, bool append)
        {
            CopyXData<DateTime, TimeSpan>(xData, startIndex, length, start, increment, append);
        }

        /// <summary>
        /// Copies the X data from an array to the X data buffer.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the data points to be copied.
        /// </param>
        /// <param name="startIndex">
        /// The start index in the array.
        /// </param>
        /// <param name="length">
        /// The length of data to be copied.
        /// </param>
        /// <param name="start">
        /// The x value of the first data point to be generated.
        /// </param>
        /// <param name="increment">
        /// The differential value between x values, set to zero if nonlinear.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyXData<TStart, TIncrement>(double[] xData, int startIndex, int length, TStart start, TIncrement increment, bool append)
        {
            // Validation happens before any state changes, so a throw leaves the existing data
            // intact.
            if (ProcessSpecialValues)
            {
                // The generated Y values are built only to pair with each X for this check; they
                // are generated again below for storage.
                double[] yData = GenerateData(start, increment, length);

                for (int index = startIndex, i = 0; index < startIndex + length; index++, i++)
                {
                    if (MathInternal.IsSpecialValue(yData[i]) && MathInternal.IsSpecialValue(xData[index]))
                    {
                        throw ExceptionBuilder.SpecialValues();
                    }
                }
            }
    
            // This must be decided before the clear below, because it reads the HistoryCount from
            // before the replace.
            bool raiseDataChanged = ShouldRaiseDataChanged(append, length);

            if (!append)
            {
                ClearData(false);
            }

            int dataPointsAdded = length;

            if (length > 0)
            {
                int xIndex = startIndex;
                int yIndex = 0;

                // When the points fit, they go right after the current history. After a
                // replace-clear HistoryCount is 0, so they land at the front.
                if (HistoryCount + length <= HistoryCapacity)
                {
                    yIndex = HistoryCount;
                    GenerateData(m_yData, yIndex, start, increment, length);
                    Array.Copy(xData, xIndex, m_xData, yIndex, length);
                    SetHistoryCount(HistoryCount + length);
                    // Only the new range is scanned, because the old extremes still hold for
                    // points that were not moved.
                    CalculateMinimumMaximum(yIndex);
                }
                else
                {
                    if (append)
                    {
                        // offset >= 0 means the new block alone fills the capacity. Example:
                        // capacity 1000, length 1200, offset 200: the first 200 new points are
                        // dropped and the last 1000 are kept.
                        int offset = length - HistoryCapacity;

                        if (offset >= 0)
                        {
                            ClearData(false);
                            xIndex = xIndex + offset;
                            // Generation skips the first length - count values, so the kept Y
                            // values match the positions the full run would have given them.
                            GenerateData(m_yData, yIndex, start, increment, length, length - offset);
                            Array.Copy(xData, xIndex, m_xData, yIndex, length - offset);
                            dataPointsAdded = HistoryCapacity;
                            SetHistoryCount(HistoryCapacity);
                            CalculateMinimumMaximum(yIndex);
                        }
                        else
                        {
                            // Here the new block is smaller than the capacity, and offset becomes
                            // the number of old points kept. Example: capacity 1000, count 900,
                            // length 300: keep 700 old points from index 200, then add 300.
                            offset = Math.Abs(offset);
                            xIndex = HistoryCount - offset;
                            // Array.Copy handles overlap within one array, so the newest old
                            // points can be slid to the front in place.
                            Array.Copy(m_yData, xIndex, m_yData, 0, offset);
                            GenerateData(m_yData, offset, start, increment, length);
                            Array.Copy(m_xData, xIndex, m_xData, 0, offset);
                            Array.Copy(xData, startIndex, m_xData, offset, length);
                            SetHistoryCount(HistoryCapacity); 
                            // The old points moved down by xIndex positions, so the stored extreme
                            // indices are shifted and only the new range, or the whole buffer if
                            // an extreme was dropped, is rescanned.
                            UpdateMinimumMaximumAfterShifting(offset, xIndex);
                        }
                    }
                    else
                    {
                        // A replace bigger than the capacity makes buffers of exactly the new
                        // length, so the array length can exceed HistoryCapacity until that
                        // property is set again.
                        double[] xSwapBuffer = new double[length];
                        Array.Copy(xData, xIndex, xSwapBuffer, yIndex, length);
                        m_yData = GenerateData(start, increment, length);
                        m_xData = xSwapBuffer;
                        SetHistoryCount(length);
                        CalculateMinimumMaximum(yIndex);
                    }
                }
            }

            if (raiseDataChanged)
            {
                // For an append that overflows, the count reported is capped at the capacity.
                OnDataChanged(append ? PlotDataChangeCause.PlotAppend : PlotDataChangeCause.Plot, dataPointsAdded);
            }
        }

        /// <summary>
        /// Copies the Y data from an array to the Y data buffer.
        /// </summary>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the data points to be copied.
        /// </param>
        /// <param name="startIndex">
        /// Specifies the start position in the array.
        /// </param>
        /// <param name="length">
        /// Specifies the length of data to be copied.
        /// </param>
        /// <param name="start">
        /// Specifies the x value of the first data point to be generated.
        /// </param>
        /// <param name="increment">
        /// Specifies the differential value between x values, set to zero if nonlinear.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyYData(double[] yData, int startIndex, int length, double start, double increment, bool append)
        {
            CopyYData<double, double>(yData, startIndex, length, start, increment, append);
        }

        /// <summary>
        /// Copies the Y data from an array to the Y data buffer.
        /// </summary>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the data points to be copied.
        /// </param>
        /// <param name="startIndex">
        /// Specifies the start position in the array.
        /// </param>
        /// <param name="length">
        /// Specifies the length of data to be copied.
        /// </param>
        /// <param name="start">
        /// Specifies the x value of the first data point to be generated.
        /// </param>
        /// <param name="increment">
        /// Specifies the differential value between x values, set to zero if nonlinear.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyYData(double[] yData, int startIndex, int length, DateTime start, TimeSpan increment, bool append)
        {
            CopyYData<DateTime, TimeSpan>(yData, startIndex, length, start, increment, append);
        }

        /// <summary>
        /// Copies the Y data from an array to the Y data buffer.
        /// </summary>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the data points to be copied.
        /// </param>
        /// <param name="startIndex">
        /// Specifies the start position in the array.
        /// </param>
        /// <param name="length">
        /// Specifies the length of data to be copied.
        /// </param>
        /// <param name="start">
        /// Specifies the x value of the first data point to be generated.
        /// </param>
        /// <param name="increment">
        /// Specifies the differential value between x values, set to zero if nonlinear.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyYData<TStart, TIncrement>(double[] yData, int startIndex, int length, TStart start, TIncrement increment, bool append)
        {
            // Mirror of CopyXData with the roles swapped: Y comes from the caller and X is
            // generated from start and increment.
            if (ProcessSpecialValues)
            {
                double[] xData = GenerateData(start, increment, length);

                for (int index = startIndex, i = 0; index < startIndex + length; index++, i++)
                {
                    if (MathInternal.IsSpecialValue(xData[i]) && MathInternal.IsSpecialValue(yData[index]))
                    {
                        throw ExceptionBuilder.SpecialValues();
                    }
                }
            }

            bool raiseDataChanged = ShouldRaiseDataChanged(append, length);

            if (!append)
            {
                ClearData(false);
            }

            int dataPointsAdded = length;

            if (length > 0)
            {
                int xIndex = startIndex;
                int yIndex = 0;

                if (HistoryCount + length <= HistoryCapacity)
                {
                    yIndex = HistoryCount;
                    GenerateData(m_xData, yIndex, start, increment, length);
                    Array.Copy(yData, xIndex, m_yData, yIndex, length);
                    SetHistoryCount(HistoryCount + length);
                    CalculateMinimumMaximum(yIndex);
                }
                else
                {
                    if (append)
                    {
                        int offset = length - HistoryCapacity;

                        if (offset >= 0)
                        {
                            ClearData(false);
                            xIndex = xIndex + offset;
                            // The skipped prefix advances the generated X start, so the kept
                            // points keep their true X positions.
                            GenerateData(m_xData, yIndex, start, increment, length, length - offset);
                            Array.Copy(yData, xIndex, m_yData, yIndex, length - offset);
                            dataPointsAdded = HistoryCapacity;
                            SetHistoryCount(HistoryCapacity);
                            CalculateMinimumMaximum(yIndex);
                        }
                        else
                        {
                            // The old points are slid to the front first, then the generated and
                            // copied new points fill the tail. Reversing this order would
                            // overwrite old data that has not been moved yet.
                            offset = Math.Abs(offset);
                            xIndex = HistoryCount - offset;
                            Array.Copy(m_xData, xIndex, m_xData, 0, offset);
                            GenerateData(m_xData, offset, start, increment, length);

                            Array.Copy(m_yData, xIndex, m_yData, 0, offset);
                            Array.Copy(yData, startIndex, m_yData, offset, length);

                            SetHistoryCount(HistoryCapacity);
                            UpdateMinimumMaximumAfterShifting(offset, xIndex);
                        }
                    }
                    else
                    {
                        double[] ySwapBuffer = new double[length];
                        Array.Copy(yData, xIndex, ySwapBuffer, yIndex, length);
                        m_xData = GenerateData(start, increment, length);
                        m_yData = ySwapBuffer;
                        SetHistoryCount(length);
                        CalculateMinimumMaximum(yIndex);
                    }
                }
            }

            if (raiseDataChanged)
            {
                OnDataChanged(append ? PlotDataChangeCause.PlotAppend : PlotDataChangeCause.Plot, dataPointsAdded);
            }
        }

        /// <summary>
        /// Copies the X and Y data from arrays to the data buffers.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the x values for each data point.
        /// </param>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the y values for each data point.
        /// </param>
        /// <param name="startIndex">
        /// The starting index of the buffer to be copied.
        /// </param>
        /// <param name="length">
        /// The number of data points to be copied starting at startIndex.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyXYData(double[] xData, double[] yData, int startIndex, int length, bool append)
        {
            CopyXYData(xData, yData, startIndex, length, append, false);
        }

        /// <summary>
        /// Copies the X and Y data from arrays to the data buffers.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the x values for each data point.
        /// </param>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the y values for each data point.
        /// </param>
        /// <param name="startIndex">
        /// The starting index of the buffer to be copied.
        /// </param>
        /// <param name="length">
        /// The number of data points to be copied starting at startIndex.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        /// <param name="load">
        /// Indicates whether a load file method is causing copy of the XY data or some other method.
        /// </param>
        public void CopyXYData(double[] xData, double[] yData, int startIndex, int length, bool append, bool load)
        {
            if (ProcessSpecialValues)
            {
                // Both arrays are indexed over the same range; yData must be at least as long as
                // xData needs.
                for (int index = startIndex; index < startIndex + length; index++)
                {
                    if (MathInternal.IsSpecialValue(xData[index]) && MathInternal.IsSpecialValue(yData[index]))
                    {
                        throw ExceptionBuilder.SpecialValues();
                    }
                }
            }

            bool raiseDataChanged = ShouldRaiseDataChanged(append, length);

            // Loading skips the clear, so loaded data is appended to whatever history already
            // exists; if it does not fit, it replaces the buffers instead.
            if (!append && !load)
            {
                ClearData(false);
            }

            int dataPointsAdded = length;

            if (length > 0)
            {
                int xIndex = startIndex;
                int yIndex = 0;

                if (HistoryCount + length <= HistoryCapacity)
                {
                    yIndex = HistoryCount;
                    Array.Copy(xData, xIndex, m_xData, yIndex, length);
                    Array.Copy(yData, xIndex, m_yData, yIndex, length);
                    SetHistoryCount(HistoryCount + length);
                    CalculateMinimumMaximum(yIndex);
                }
                else
                {
                    if (append)
                    {
                        int offset = length - HistoryCapacity;

                        if (offset >= 0)
                        {
                            ClearData(false);
                            xIndex = xIndex + offset;
                            length = length - offset;
                            Array.Copy(xData, xIndex, m_xData, yIndex, length);
                            Array.Copy(yData, xIndex, m_yData, yIndex, length);
                            dataPointsAdded = HistoryCapacity;
                            SetHistoryCount(HistoryCapacity);
                            CalculateMinimumMaximum(yIndex);
                        }
                        else
                        {
                            offset = Math.Abs(offset);
                            xIndex = HistoryCount - offset;
                            Array.Copy(m_xData, xIndex, m_xData, 0, offset);
                            Array.Copy(xData, startIndex, m_xData, offset, length);
                            Array.Copy(m_yData, xIndex, m_yData, 0, offset);
                            Array.Copy(yData, startIndex, m_yData, offset, length);
                            SetHistoryCount(HistoryCapacity); 
                            UpdateMinimumMaximumAfterShifting(offset, xIndex);
                        }
                    }
                    else
                    {
                        double[] xSwapBuffer = new double[length];
                        double[] ySwapBuffer = new double[length];
                        Array.Copy(xData, xIndex, xSwapBuffer, yIndex, length);
                        Array.Copy(yData, xIndex, ySwapBuffer, yIndex, length);
                        m_xData = xSwapBuffer;
                        m_yData = ySwapBuffer;
                        SetHistoryCount(length);
                        CalculateMinimumMaximum(yIndex);
                    }
                }
            }

            if (raiseDataChanged)
            {
                // A load raises PlotDataLoaded instead of PlotDataChanged; neither is raised when
                // ShouldRaiseDataChanged returned false.
                if (load)
                {
                    OnDataLoaded();
                }
                else
                {
                    OnDataChanged(append ? PlotDataChangeCause.PlotAppend : PlotDataChangeCause.Plot, dataPointsAdded);
                }
            }
        }

        /// <summary>
        /// Copies the X and Y data from arrays to the data buffers.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the x values for each data point.
        /// </param>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the y values for each data point.
        /// </param>
        /// <param name="append">
        /// Indicates whether the data should replace or append the the existing.
        /// </param>
        public void CopyXYData(double[] xData, double[] yData, bool append)
        {
            // The length comes from yData, so a shorter xData throws during the copy.
            CopyXYData(xData, yData, 0, yData.Length, append);
        }

        /// <summary>
        /// Copies the X and Y data from arrays to the data buffers.
        /// </summary>
        /// <param name="xData">
        /// An array of type <see cref="Double"/> containing the x values for each data point.
        /// </param>
        /// <param name="yData">
        /// An array of type <see cref="Double"/> containing the y values for each data point.
        /// </param>
        public void LoadXYData(double[] xData, double[] yData)
        {
            CopyXYData(xData, yData, 0, yData.Length, false, true); 
        }

        private bool ShouldRaiseDataChanged(bool append, int length)
        {
            if (!append)
            {
                // only raise if the plot wasn't empty to begin with or
                // if the new data set isn't empty.
                return !(length == 0 && HistoryCount == 0);
            }
            else
            {
                // raise if the length is greater than zero.
                return length != 0;
            }
        }

        private void UpdateHistoryCapacity(int newCapacity)
        {
            // New arrays are always allocated, even when the capacity does not change, so any
            // XData or YData reference held by a caller goes stale.
            double[] xArray = new double[newCapacity];
            double[] yArray = new double[newCapacity];

            bool raiseDataChanged = false;

            if (HistoryCount > 0)
            {
                int destIndex = 0;

                if (HistoryCount <= newCapacity)
                {
                    int historyCount = HistoryCount;
                    int srcIndex = 0;
                    Array.Copy(m_xData, srcIndex, xArray, destIndex, historyCount);
                    Array.Copy(m_yData, srcIndex, yArray, destIndex, historyCount);
                }
                else
                {
                    // new capacity is less than history count
                    int length = newCapacity;
                    // When shrinking, the newest points are kept. Example: count 1000, new
                    // capacity 600: points 400 to 999 move to 0 to 599.
                    int srcIndex = HistoryCount - length;
                    Array.Copy(m_xData, srcIndex, xArray, destIndex, length);
                    Array.Copy(m_yData, srcIndex, yArray, destIndex, length);
                    SetHistoryCount(length);
                    // The new buffers are stored first so a rescan here reads the moved points.
                    m_xData = xArray;
                    m_yData = yArray;
                    UpdateMinimumMaximumAfterShifting(destIndex, srcIndex);
                    raiseDataChanged = true;
                }
            }

            m_xData = xArray;
            m_yData = yArray;
            if (raiseDataChanged)
            {
                // DataChanged is raised only when shrinking dropped points, and it reports 0 new
                // points.
                OnDataChanged(PlotDataChangeCause.CapacityChanged, 0);
            }
        }

        /// <summary>
        /// Explicitly sets the history count.
        /// </summary>
        /// <param name="historyCount">
        /// The new history count
        /// </param>
        public void SetHistoryCount(int historyCount)
        {
            // Nothing is checked here; a count above the buffer length makes later reads and
            // copies throw.
            m_historyCount = historyCount;
        }

        /// <summary>
        /// Explicitly sets the history count.
        /// </summary>
        /// <param name="historyCount">
        /// The new history count
        /// </param>
        /// <param name="raiseDataChanged">
        /// Whether to raise the data changed event
        /// </param>
        public void SetHistoryCount(int historyCount, bool raiseDataChanged)
        {
            SetHistoryCount(historyCount);
            if (raiseDataChanged)
            {
                OnDataChanged(PlotDataChangeCause.Plot, historyCount);
            }
        }

        private void ResetMinimumMaximum()
        {
            ResetXDataMinimum();
            ResetYDataMinimum();
            ResetXDataMaximum();
            ResetYDataMaximum();
        }

        private void ResetXDataMinimum()
        {
            m_xMinimum = DefaultMinimum;
            m_xMinimumIndex = DefaultMinimumIndex;
        }

        private void ResetYDataMinimum()
        {
            m_yMinimum = DefaultMinimum;
            m_yMinimumIndex = DefaultMinimumIndex;
        }

        private void ResetXDataMaximum()
        {
            m_xMaximum = DefaultMaximum;
            m_xMaximumIndex = DefaultMaximumIndex;
        }

        private void ResetYDataMaximum()
        {
            m_yMaximum = DefaultMaximum;
            m_yMaximumIndex = DefaultMaximumIndex;
        }

        /// <summary>
        /// Obtains the minimum and maximum values for the current data set,
        /// starting at the specified index.
        /// </summary>
        private void CalculateMinimumMaximum(int startIndex)
        {
            int i = 0;
            double x, y;
            for (i = startIndex; i < HistoryCount; i++)
            {
                x = m_xData[i];
                y = m_yData[i];

                m_xMinimum = MathInternal.Min(x, m_xMinimum);
                // Exact equality after Min records the index of the last point equal to the
                // extreme, so later ties take over the index.
                if (m_xMinimum == x)
                {
                    m_xMinimumIndex = i;
                }

                m_yMinimum = MathInternal.Min(y, m_yMinimum);
                if (m_yMinimum == y)
                {
                    m_yMinimumIndex = i;
                }

                m_xMaximum = MathInternal.Max(x, m_xMaximum);
                if (m_xMaximum == x)
                {
                    m_xMaximumIndex = i;
                }

                m_yMaximum = MathInternal.Max(y, m_yMaximum);
                if (m_yMaximum == y)
                {
                    m_yMaximumIndex = i;
                }
            }
        }

        /// <summary>
        /// Updates minimum and maximum indexes of the data points after points are shifted. Does not extend the history if the number of 
        /// points added is less than history capacity.
        /// </summary>
        private void UpdateMinimumMaximumAfterShifting(int number, int index)
        {
            //call each separte category to see if it needs to be recalculated
            //since we don't want to call calculateMinimum for every point, if we don't have to
            int start_x = number;
            int start_y = number;

            //check x
            if (m_xMinimumIndex < index)
            {
                // X and Y are tracked separately so an axis whose extremes survived only scans the
                // new tail, starting at number.
                start_x = 0;
                ResetXDataMinimum();
            }
            else
                m_xMinimumIndex -= index;

            //check y
            if (m_yMinimumIndex < index)
            {
                start_y = 0;
                ResetYDataMinimum();
            }
            else
                m_yMinimumIndex -= index;

            //check x max
            if (m_xMaximumIndex < index)
            {
                start_x = 0;
                ResetXDataMaximum();
            }
            else
                m_xMaximumIndex -= index;

            //check y max
            if (m_yMaximumIndex < index)
            {
                start_y = 0;
                ResetYDataMaximum();
            }
            else
                m_yMaximumIndex -= index;

            CalculateMinimumMaximum(start_x, start_y);
        }

        private void CalculateMinimumMaximum(int start_x, int start_y)
        {
            // When both axes start at the same index, one combined pass is used.
            if (start_x == start_y) //shortcut
                CalculateMinimumMaximum(start_x);
            else
            {
                int i;
                double x, y;

                //find minimum and maximums for x
                for (i = start_x; i < HistoryCount; i++)
                {
                    x = m_xData[i];

                    m_xMinimum = MathInternal.Min((x), (m_xMinimum));
                    if (m_xMinimum == x)
                        m_xMinimumIndex = i;
                    m_xMaximum = MathInternal.Max((x), (m_xMaximum));
                    if (m_xMaximum == x)
                        m_xMaximumIndex = i;
                }

                //find min and max for y
                for (i = start_y; i < m_historyCount; i++)
                {
                    y = m_yData[i];
                    m_yMinimum = MathInternal.Min((y), (m_yMinimum));
                    if (m_yMinimum == y)
                        m_yMinimumIndex = i;
                    m_yMaximum = MathInternal.Max((y), (m_yMaximum));
                    if (m_yMaximum == y)
                        m_yMaximumIndex = i;
                }
            }
        }

        #endregion

        #region Data Manipulation


        /// <summary>
        /// Gets the x and y values of each data point with a specific index.
        /// </summary>
        /// <remarks>Programmatic readout</remarks>
        /// <param name="index">The index to read</param>
        /// <param name="xData"></param>
        /// <param name="yData"></param>
        public void GetDataPoint(int index, out double xData, out double yData)
        {
            xData = GetXData(index);
            yData = GetYData(index);
        }

        /// <summary>
        /// Gets a history of X data as an array.
        /// </summary>
        /// <remarks>Programmatic readout</remarks>
        /// <returns></returns>
        public double[] GetXData()
        {
            double[] xArray = new double[HistoryCount];
            Array.Copy(m_xData, 0, xArray, 0, xArray.Length);
            return xArray;
        }

        /// <summary>
        /// Gets a specific X datum.
        /// </summary>
        /// <remarks>Programmatic readout</remarks>
        /// <param name="index">The index to read</param>
        /// <returns></returns>
        public double GetXData(int index)
        {
            return m_xData[index];
        }

        /// <summary>
        /// Gets a history of Y data as an array.
        /// </summary>
        /// <remarks>Programmatic readout</remarks>
        /// <returns></returns>
        public double[] GetYData()
        {
            double[] yArray = new double[HistoryCount];
            Array.Copy(m_yData, 0, yArray, 0, yArray.Length);
            return yArray;
        }

        /// <summary>
        /// Gets a specific Y datum.
        /// </summary>
        /// <remarks>Programmatic readout</remarks>
        /// <param name="index">the index to read</param>
        /// <returns></returns>
        public double GetYData(int index)
        {
            return m_yData[index];
        }

        private static double[] GenerateData<TStart, TIncrement>(TStart start, TIncrement increment, int length)
        {
            // Only the pairs (double, double) and (DateTime, TimeSpan) are supported; any other
            // pair returns null, and callers that index the result then throw
            // NullReferenceException.
            if (typeof(TStart) == typeof(double) && typeof(TIncrement) == typeof(double))
            {
                double castStart = (double)(object)start;
                double castIncrement = (double)(object)increment;

                return GenerateData(castStart, castIncrement, length);
            }
            else if (typeof(TStart) == typeof(DateTime) && typeof(TIncrement) == typeof(TimeSpan))
            {
                DateTime castStart = (DateTime)(object)start;
                TimeSpan castIncrement = (TimeSpan)(object)increment;

                return GenerateData(castStart, castIncrement, length);
            }

            return null;
        }

        private static double[] GenerateData(double start, double increment, int length)
        {
            double[] generatedData = new double[length];

            // Values build up by repeated addition, so rounding error grows with length instead of
            // being computed as start + i * increment.
            for (int index = 0; index < generatedData.Length; index++, start += increment)
            {
                generatedData[index] = start;
            }

            return generatedData;
        }

        private static double[] GenerateData(DateTime start, TimeSpan increment, int length)
        {
            double[] generatedData = new double[length];

            for (int index = 0; index < generatedData.Length; index++)
            {
                generatedData[index] = DataConverter.Convert<double>(start);
                // Steps are whole ticks, so a TimeSpan below one tick adds nothing.
                start = start.AddTicks(increment.Ticks);
            }

            return generatedData;
        }

        private static void GenerateData<TStart, TIncrement>(double[] destinationBuffer, int destinationBufferIndex, TStart start, TIncrement increment, int length, int countToGenerate)
        {
            if (typeof(TStart) == typeof(double) && typeof(TIncrement) == typeof(double))
            {
                double castStart = (double)(object)start;
                double castIncrement = (double)(object)increment;

                GenerateData(destinationBuffer, destinationBufferIndex, castStart, castIncrement, length, countToGenerate);
            }
            else if (typeof(TStart) == typeof(DateTime) && typeof(TIncrement) == typeof(TimeSpan))
            {
                DateTime castStart = (DateTime)(object)start;
                TimeSpan castIncrement = (TimeSpan)(object)increment;

                GenerateData(destinationBuffer, destinationBufferIndex, castStart, castIncrement, length, countToGenerate);
            }
        }

        private static void GenerateData(double[] destinationBuffer, int destinationBufferIndex, double start, double increment, int length, int countToGenerate)
        {
            // Starts generation at position length - countToGenerate of the full run. Example:
            // length 1200, count 1000, start 0, increment 0.5: the first value is 100.
            int offset = length - countToGenerate;
            start += offset*increment;

            for (int i = destinationBufferIndex; i < destinationBufferIndex + countToGenerate; i++)
            {
                destinationBuffer[i] = start;
                start += increment;
            }
        }

        private static void GenerateData(double[] destinationBuffer, int destinationBufferIndex, DateTime start, TimeSpan increment, int length, int countToGenerate)
        {
            int offset = length - countToGenerate;
            // The tick product is a long and can overflow with no check for very long runs or
            // large increments.
            start += new TimeSpan(offset*increment.Ticks);

            for (int i = destinationBufferIndex; i < destinationBufferIndex + countToGenerate; i++)
            {
                destinationBuffer[i] = DataConverter.Convert<double>(start);
                start = start.AddTicks(increment.Ticks);
            }
        }

        private static void GenerateData<TStart, TIncrement>(double[] destinationBuffer, int destinationBufferIndex, TStart start, TIncrement increment, int length)
        {
            if (typeof(TStart) == typeof(double) && typeof(TIncrement) == typeof(double))
            {
                double castStart = (double)(object)start;
                double castIncrement = (double)(object)increment;

                GenerateData(destinationBuffer, destinationBufferIndex, castStart, castIncrement, length);
            }
            else if (typeof(TStart) == typeof(DateTime) && typeof(TIncrement) == typeof(TimeSpan))
            {
                DateTime castStart = (DateTime)(object)start;
                TimeSpan castIncrement = (TimeSpan)(object)increment;
                GenerateData(destinationBuffer, destinationBufferIndex, castStart, castIncrement, length);
            }
        }

        private static void GenerateData(double[] destinationBuffer, int destinationBufferIndex, double start, double increment, int length)
        {
            for (int i = destinationBufferIndex; i < destinationBufferIndex + length; i++)
            {
                destinationBuffer[i] = start;
                start += increment;
            }
        }

        private static void GenerateData(double[] destinationBuffer, int destinationBufferIndex, DateTime start, TimeSpan increment, int length)
        {
            for (int i = destinationBufferIndex; i < destinationBufferIndex + length; i++)
            {
                destinationBuffer[i] = DataConverter.Convert<double>(start);
                start = start.AddTicks(increment.Ticks);
            }
        }
        #endregion

        #region Sample Data Generation

        /// <summary>
        /// Fills the plot with sample data.
        /// </summary>
        /// <remarks>
        /// <para>For indexes greater than or equal to 0, this method will
        /// generate a string of points with y = Sin curve. The total
        /// number of points generated will be either the history capacity
        /// or 30, whichever is less.</para>
        /// <para>You can use different values of index to manipulate the
        /// sin curve which begins at 0.0. Index is the number of points
        /// by which the initial starting phase is offset.</para>
        /// </remarks>
        /// <param name="index">The sine curve starting phase</param>
        /// <param name="xMin"> The point at which we begin generating sample data on x-axis</param>
        /// <param name="yMin"> The point at which we begin generating sample data on y-axis</param>
        /// <param name="xMax"> The point at which we end generating sample data on x-axis</param>
        /// <param name="yMax"> The point at which we end generating sample data on y-axis</param>
        /// <example>
        /// GenerateSampleData(0, 0.0, 90.0, 10.0, 120.0);
        /// generates a sin curve pattern with x and y values going from 0 to 10 and 90 to 120 
        /// respectively.
        /// </example>
        public void GenerateSampleData(int index, double xMin, double yMin, double xMax, double yMax)
        {
            if (index >= 0)
            {
                // Never more than 30 points; a capacity of 0 gives an empty plot, but it still
                // raises DataChanged.
                int num = ((HistoryCapacity < 30) ? HistoryCapacity : 30);
                ClearData(false);
                // A single point would divide by num - 1 = 0 below, so it is written directly.
                if (num == 1)
                {
                    m_xData[0] = xMin;
                    // A sine of an integer number of full turns is about 0, so the point sits near
                    // the middle of yMin and yMax.
                    m_yData[0] = (Math.Sin((-(index)) * 2 * System.Math.PI) * ((yMax - yMin) / 2) + ((yMax - yMin) / 2) + yMin);
                }
                else
                {
                    for (int i = 0; i < num; i++)
                    {
                        // X is spread evenly from xMin to xMax. Example: 30 points from 0 to 10
                        // gives a step of 10/29.
                        m_xData[i] = ((xMax - xMin) / (num - 1)) * i + xMin;
                        // The sine is scaled to half the span and lifted by half the span plus
                        // yMin, so Y stays within yMin..yMax, and one full period covers the
                        // points; index shifts the phase by whole points.
                        m_yData[i] = (Math.Sin((i - index) * 2 * System.Math.PI / (num - 1)) * ((yMax - yMin) / 2) + ((yMax - yMin) / 2) + yMin);
                    }
                }
                SetHistoryCount(num);
                // The min and max fields are rebuilt from the generated points.
                ResetMinimumMaximum();
                CalculateMinimumMaximum(0);
                OnDataChanged(PlotDataChangeCause.Plot, num);
            }
        }
        /// <summary>
        /// Fills the plot with sample data.
        /// </summary>
        /// <remarks>
        /// <para>For indexes greater than or equal to 0, this method will
        /// generate a string of points with y = Sin curve. The total
        /// number of points generated will be either the history capacity
        /// or 30, whichever is less.</para>
        /// <para>You can use different values of index to manipulate the
        /// sin curve which begins at 0.0. Index is the number of points
        /// by which the initial starting phase is offset.</para>
        /// </remarks>
        /// <param name="index">The sine curve starting phase</param>
        public void GenerateSampleData(int index)
        {
            if (index >= 0)
            {
                int num = ((HistoryCapacity < 30) ? HistoryCapacity : 30);
                ClearData(false);
                if (num == 1) // to avoid divide by zero below
                {
                    m_xData[0] = 0.0;
                    m_yData[0] = Math.Sin((-(index)) * 2 * System.Math.PI);
                }
                else
                {
                    for (int i = 0; i < num; i++)
                    {
                        m_xData[i] = i;
                        // One full period over num points with amplitude 1; X is the point number.
                        m_yData[i] = Math.Sin((i - index) * 2 * System.Math.PI / (num - 1));
                    }
                }
                SetHistoryCount(num);
                ResetMinimumMaximum();
                CalculateMinimumMaximum(0);
                OnDataChanged(PlotDataChangeCause.Plot, num);
            }
        }
        #endregion
    }
}
