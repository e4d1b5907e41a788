/*
 * Adapts a Cartesian error data provider so that one side of its error bars (high or low, on a
 * horizontal or vertical plot) can be read as an ordinary XY data source. Two static factories
 * choose one of four nested subclasses from the orientation and the ErrorDataType. The orientation
 * bases decide which coordinate axis carries the error values. The high and low leaves decide
 * which error array is used and how the upper and lower arrays are ordered. The public Get methods
 * fit each array to the source's HistoryCount, while history sizes and the load and capacity
 * events are forwarded to the source provider and change events to the error provider.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// This is the base abstract class represents an error device data provider instance.
    /// </summary>
    internal abstract class CartesianErrorDeviceDataProvider : ICartesianErrorDeviceDataProvider
    {
        /// <summary>
        /// Supplies both the error arrays and, through SourceDataProvider, the plotted source data;
        /// it is set once by the constructor and is not checked for null here.
        /// </summary>
        private readonly ICartesianErrorDataProvider m_errorDataProvider;

        #region Abstract Methods

        /// <summary>
        /// Error values for the chosen side: the high and low leaf classes return the provider's
        /// HighData or LowData, and the orientation bases reuse this array as the X or Y
        /// coordinates.
        /// </summary>
        public abstract double[] ErrorData { get; }
        protected abstract double[] ErrorDataXCoordinates { get; }
        protected abstract double[] ErrorDataYCoordinates { get; }

        /// <summary>
        /// Value that stands in for an error on this side; the leaves answer with an infinity whose
        /// sign depends on high or low and on inverted.
        /// </summary>
        public abstract double GetReplacementErrorValue(bool inverted);

        /// <summary>
        /// Maps the view rectangle and data arrays onto the major axis (the one the error runs
        /// along) and the minor axis, according to orientation.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
        protected abstract void GetOrientationRelativeBoundsAndData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, out double upperMajorBound, out double lowerMajorBound, out double upperMinorBound, out double lowerMinorBound, out double[] minorData);

        /// <summary>
        /// Orders the error-position array and the source array into upper and lower, according to
        /// the high or low side.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
        protected abstract void GetErrorRelativeBoundsAndData(double[] xData, double[] yData, double[] sourceData, out double[] upperData, out double[] lowerData);

        #endregion

        protected CartesianErrorDeviceDataProvider(ICartesianErrorDataProvider errorDataProvider)
        {
            m_errorDataProvider = errorDataProvider;
        }

        protected ICartesianErrorDataProvider ErrorDataProvider
        {
            get { return m_errorDataProvider; }
        }

        protected IXYDataProvider SourceXYDataProvider
        {
            get { return m_errorDataProvider.SourceDataProvider; }
        }

        #region IErrorDeviceDataProvider Members

        /// <summary>
        /// Each getter reads the abstract array once and passes it, together with the source
        /// HistoryCount, through AdjustErrorData, so callers never get null or an array longer than
        /// the history.
        /// </summary>
        public double[] GetErrorData()
        {
            return AdjustErrorData(ErrorData, SourceXYDataProvider.HistoryCount);
        }

        public double[] GetErrorDataXCoordinates()
        {
            return AdjustErrorData(ErrorDataXCoordinates, SourceXYDataProvider.HistoryCount);
        }

        public double[] GetErrorDataYCoordinates()
        {
            return AdjustErrorData(ErrorDataYCoordinates, SourceXYDataProvider.HistoryCount);
        }

        /// <summary>
        /// Returns an array no longer than maxHistoryCount. Null becomes a new all-NaN array of
        /// that length, and a longer array becomes a truncated copy. A shorter or equal array is
        /// returned as the same reference, so it may hold fewer than maxHistoryCount entries. For
        /// example, with a count of 3, the values {1,2,3,4,5} become a new {1,2,3}, while null
        /// becomes {NaN,NaN,NaN}.
        /// </summary>
        private static double[] AdjustErrorData(double[] errorData, int maxHistoryCount)
        {
            if(errorData == null)
            {
                errorData = new double[maxHistoryCount];

                for(int i = 0; i < errorData.Length; i++)
                {
                    // NaN marks every point as having no error value.
                    errorData[i] = Double.NaN;
                }
            }
            else if(errorData.Length > maxHistoryCount)
            {
                // A new array is made so the provider's own array is left unchanged; only its
                // first maxHistoryCount values are kept.
                double[] temp = errorData;
                errorData = new double[maxHistoryCount];
                System.Array.Copy(temp, 0, errorData, 0, maxHistoryCount);
            }

            return errorData;
        }

        /// <summary>
        /// The high side maps to positive infinity, or to negative infinity when inverted;
        /// GetLowReplacementErrorValue is its mirror image.
        /// </summary>
        protected double GetHighReplacementErrorValue(bool inverted)
        {
            if(inverted)
            {
                return Double.NegativeInfinity;
            }
            return Double.PositiveInfinity;
        }

        protected double GetLowReplacementErrorValue(bool inverted)
        {
            if(inverted)
            {
                return Double.PositiveInfinity;
            }
            return Double.NegativeInfinity;
        }

        /// <summary>
        /// Fills all eight outputs in two steps: the orientation-dependent axis bounds and minor
        /// data first, then the high- or low-dependent upper and lower arrays. The two steps share
        /// no outputs, so their order does not change the result.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
        public void GetRelativeBoundsAndData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, double[] sourceData, out double upperMajorBound, out double lowerMajorBound, out double upperMinorBound, out double lowerMinorBound, out double[] upperData, out double[] lowerData, out double[] minorData)
        {
            GetOrientationRelativeBoundsAndData(xmin, ymin, xmax, ymax, xData, yData, out upperMajorBound, out lowerMajorBound, out upperMinorBound, out lowerMinorBound, out minorData);
            GetErrorRelativeBoundsAndData(xData, yData, sourceData, out upperData, out lowerData);
        }

        #endregion

        #region IXYDataProvider Members

        /// <summary>
        /// These explicit members return the raw coordinate arrays without AdjustErrorData, so,
        /// unlike GetErrorDataXCoordinates and GetErrorDataYCoordinates, they are neither trimmed
        /// to HistoryCount nor replaced when null.
        /// </summary>
        double[] IXYDataProvider.XData
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The author knows that it is ok to have a null value here.")]
            get { return ErrorDataXCoordinates; }
        }

        double[] IXYDataProvider.YData
        {
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The author knows that it is ok to have a null value here.")]
            get { return ErrorDataYCoordinates; }
        }

        /// <summary>
        /// History size and capacity come from the source provider, so the error side reports the
        /// same point counts as the data it decorates.
        /// </summary>
        int IXYDataProvider.HistoryCount
        {
            get { return SourceXYDataProvider.HistoryCount; }
        }

        int IXYDataProvider.HistoryCapacity
        {
            get { return SourceXYDataProvider.HistoryCapacity; }
        }

        event EventHandler IXYDataProvider.PlotDataLoaded
        {
            add { SourceXYDataProvider.PlotDataLoaded += value; }
            remove { SourceXYDataProvider.PlotDataLoaded -= value; }
        }

        /// <summary>
        /// Unlike the two forwarded events around it, subscribers here are attached to the error
        /// provider's ErrorDataChanged, so they hear about error-data changes rather than
        /// source-data changes.
        /// </summary>
        event PlotDataChangedEventHandler IXYDataProvider.PlotDataChanged
        {
            add { ErrorDataProvider.ErrorDataChanged += value; }
            remove { ErrorDataProvider.ErrorDataChanged -= value; }
        }

        event CapacityChangedEventHandler IXYDataProvider.CapacityChanged
        {
            add { SourceXYDataProvider.CapacityChanged += value; }
            remove { SourceXYDataProvider.CapacityChanged -= value; }
        }

        #endregion

        /// <summary>
        /// Returns the horizontal high or low implementation; any other ErrorDataType value leaves
        /// the result null. CreateVerticalDeviceDataProvider follows the same pattern for the
        /// vertical classes.
        /// </summary>
        public static CartesianErrorDeviceDataProvider CreateHorizontalDeviceDataProvider(ErrorDataType errorType, ICartesianErrorDataProvider errorDataProvider)
        {
            CartesianErrorDeviceDataProvider errorDeviceDataProvider = null;

            switch (errorType)
            {
                case ErrorDataType.High:
                    errorDeviceDataProvider = new HorizontalHighErrorDeviceDataProviderImpl(errorDataProvider);
                    break;
                case ErrorDataType.Low:
                    errorDeviceDataProvider = new HorizontalLowErrorDeviceDataProviderImpl(errorDataProvider);
                    break;
            }

            return errorDeviceDataProvider;
        }

        public static CartesianErrorDeviceDataProvider CreateVerticalDeviceDataProvider(ErrorDataType errorType, ICartesianErrorDataProvider errorDataProvider)
        {
            CartesianErrorDeviceDataProvider errorDeviceDataProvider = null;

            switch (errorType)
            {
                case ErrorDataType.High:
                    errorDeviceDataProvider = new VerticalHighErrorDeviceDataProviderImpl(errorDataProvider);
                    break;
                case ErrorDataType.Low:
                    errorDeviceDataProvider = new VerticalLowErrorDeviceDataProviderImpl(errorDataProvider);
                    break;
            }

            return errorDeviceDataProvider;
        }

        /// <summary>
        /// Horizontal error bars: the error values act as X coordinates and the source Y values are
        /// kept, so the error side sits at the error value along X for each source Y.
        /// </summary>
        private abstract class HorizontalErrorDeviceDataProviderImpl : CartesianErrorDeviceDataProvider
        {
            protected HorizontalErrorDeviceDataProviderImpl(ICartesianErrorDataProvider errorDataProvider) : base(errorDataProvider)
            {
            }

            protected override double[] ErrorDataXCoordinates
            {
                get { return ErrorData; }
            }

            protected override double[] ErrorDataYCoordinates
            {
                get { return SourceXYDataProvider.YData; }
            }

            [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
            protected override void GetOrientationRelativeBoundsAndData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, out double upperMajorBound, out double lowerMajorBound, out double upperMinorBound, out double lowerMinorBound, out double[] minorData)
            {
                // X is the major axis here, so the X range gives the major bounds and the Y range
                // the minor bounds, with yData as the minor data.
                upperMajorBound = xmax;
                lowerMajorBound = xmin;
                upperMinorBound = ymax;
                lowerMinorBound = ymin;
                minorData = yData;
            }
        }

        /// <summary>
        /// High side on a horizontal plot: the error positions in xData form the upper array and
        /// the source values form the lower one.
        /// </summary>
        private class HorizontalHighErrorDeviceDataProviderImpl : HorizontalErrorDeviceDataProviderImpl
        {
            public HorizontalHighErrorDeviceDataProviderImpl(ICartesianErrorDataProvider errorDataProvider) : base(errorDataProvider)
            {
            }

            public override double[] ErrorData
            {
                get { return ErrorDataProvider.HighData; }
            }

            [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
            protected override void GetErrorRelativeBoundsAndData(double[] xData, double[] yData, double[] sourceData, out double[] upperData, out double[] lowerData)
            {
                upperData = xData;
                lowerData = sourceData;
            }

            public override double GetReplacementErrorValue(bool inverted)
            {
                return GetHighReplacementErrorValue(inverted);
            }
        }

        private class HorizontalLowErrorDeviceDataProviderImpl : HorizontalErrorDeviceDataProviderImpl
        {
            public HorizontalLowErrorDeviceDataProviderImpl(ICartesianErrorDataProvider errorDataProvider) : base(errorDataProvider)
            {
            }

            public override double[] ErrorData
            {
                get { return ErrorDataProvider.LowData; }
            }

            [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
            protected override void GetErrorRelativeBoundsAndData(double[] xData, double[] yData, double[] sourceData, out double[] upperData, out double[] lowerData)
            {
                // Reverses the high ordering: the source values become the upper array and the
                // error positions the lower one.
                upperData = sourceData;
                lowerData = xData;
            }

            /// <summary>
            /// Uses the low replacement, which is negative infinity, or positive infinity when
            /// inverted.
            /// </summary>
            public override double GetReplacementErrorValue(bool inverted)
            {
                return GetLowReplacementErrorValue(inverted);
            }
        }

        /// <summary>
        /// Vertical error bars mirror the horizontal case: the source X values are kept and the
        /// error values serve as Y coordinates.
        /// </summary>
        private abstract class VerticalErrorDeviceDataProviderImpl : CartesianErrorDeviceDataProvider
        {
            protected VerticalErrorDeviceDataProviderImpl(ICartesianErrorDataProvider errorDataProvider) : base(errorDataProvider)
            {
            }

            protected override double[] ErrorDataXCoordinates
            {
                get { return SourceXYDataProvider.XData; }
            }

            protected override double[] ErrorDataYCoordinates
            {
                get { return ErrorData; }
            }

            [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
            protected override void GetOrientationRelativeBoundsAndData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, out double upperMajorBound, out double lowerMajorBound, out double upperMinorBound, out double lowerMinorBound, out double[] minorData)
            {
                // Y is the major axis, so the Y range gives the major bounds and the X range the
                // minor bounds, with xData as the minor data.
                upperMajorBound = ymax;
                lowerMajorBound = ymin;
                upperMinorBound = xmax;
                lowerMinorBound = xmin;
                minorData = xData;
            }
        }

        /// <summary>
        /// High side on a vertical plot: the error positions in yData are upper and the source
        /// values are lower.
        /// </summary>
        private class VerticalHighErrorDeviceDataProviderImpl : VerticalErrorDeviceDataProviderImpl
        {
            public VerticalHighErrorDeviceDataProviderImpl(ICartesianErrorDataProvider errorDataProvider) : base(errorDataProvider)
            {
            }

            public override double[] ErrorData
            {
                get { return ErrorDataProvider.HighData; }
            }

            [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
            protected override void GetErrorRelativeBoundsAndData(double[] xData, double[] yData, double[] sourceData, out double[] upperData, out double[] lowerData)
            {
                upperData = yData;
                lowerData = sourceData;
            }

            public override double GetReplacementErrorValue(bool inverted)
            {
                return GetHighReplacementErrorValue(inverted);
            }
        }

        private class VerticalLowErrorDeviceDataProviderImpl : VerticalErrorDeviceDataProviderImpl
        {
            public VerticalLowErrorDeviceDataProviderImpl(ICartesianErrorDataProvider errorDataProvider) : base(errorDataProvider)
            {
            }

            public override double[] ErrorData
            {
                get { return ErrorDataProvider.LowData; }
            }

            [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
            protected override void GetErrorRelativeBoundsAndData(double[] xData, double[] yData, double[] sourceData, out double[] upperData, out double[] lowerData)
            {
                // Low side on a vertical plot: the source values are upper and the error positions
                // in yData are lower.
                upperData = sourceData;
                lowerData = yData;
            }

            public override double GetReplacementErrorValue(bool inverted)
            {
                return GetLowReplacementErrorValue(inverted);
            }
        }
    }
}
