/*
 * Maps a digital plot's x data into device coordinates and turns it into state rectangles for
 * drawing labels. Map rebuilds the state only when the domains or bounds changed. It clears both
 * state arrays, gets the digital data service, and handles an input of one x value on its own.
 * Otherwise it clips the data and maps it through the waveform's DigitalDeviceCache, then groups
 * the mapped samples into runs of equal state in CalculateStatePositions. The virtual hooks for
 * data access, state creation and comparison return empty or default results here, so the base
 * class alone always leaves both arrays empty.
 */
using System;
using System.Collections;
using NationalInstruments.UI.Internal;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
    internal class DigitalDeviceDataManager : XYDeviceDataManager
    {
        public DigitalDeviceDataManager(IXYDataProvider xyDataProvider)
            : base(xyDataProvider)
        {
            m_stateInfo = new DigitalStateInfo[0];
            m_labelInfo = new DigitalStateInfo[0];
        }

        /// <summary>
        /// Returns the grouped runs of equal state in m_stateInfo, not the per-sample entries.
        /// </summary>
        public DigitalStateInfo[] GetLabelInfo()
        {
            return m_stateInfo;
        }

        public DigitalStateInfo[] GetIndividualLabelInfo()
        {
            return m_labelInfo;
        }

        /// <summary>
        /// The clone gets the same array instances. Each Map replaces its own fields with new
        /// arrays rather than filling the old ones, so the two stay separate from then on.
        /// </summary>
        public override XYDeviceDataManager Clone(IXYDataProvider xyDataProvider)
        {
            // The cast assumes base.Clone yields a DigitalDeviceDataManager. Otherwise the next
            // line fails.
            DigitalDeviceDataManager clone = base.Clone(xyDataProvider) as DigitalDeviceDataManager;
            clone.m_stateInfo = m_stateInfo;
            clone.m_labelInfo = m_labelInfo;
            return clone;
        }

        protected override XYDeviceDataManager CreateClone(IXYDataProvider xyDataProvider)
        {
            return new DigitalDeviceDataManager(xyDataProvider);
        }

        protected IDigitalDataProvider DigitalDataProvider
        {
            get
            {
                return XYDataProvider as IDigitalDataProvider;
            }
        }

        protected DigitalPlotElement DigitalPlot
        {
            get
            {
                return DigitalDataProvider.DigitalElement;
            }
        }

        public void ResetCachedPoints()
        {
            MakeDirty();
        }

        /// <summary>
        /// Shared with DigitalDeviceCache and GetLineIndex so that mapped-point indexes and
        /// line-point indexes line up.
        /// </summary>
        public static readonly LineStepInternal DigitalLineStep = LineStepInternal.CenteredXYStep;

        /// <summary>
        /// mappedData is always empty here; the results go into the state arrays instead. The
        /// return value only reports whether a recompute ran.
        /// </summary>
        public override bool Map(Domain fromXDomain, Domain fromYDomain, Rectangle bounds, bool invertedX, bool invertedY, out PointF[] mappedData)
        {
            mappedData = new PointF[0];

            Domain toXDomain;
            Domain toYDomain;
            InitializeDomain(bounds, invertedX, invertedY, out toXDomain, out toYDomain);
            bool dirty = IsDirty(fromXDomain, fromYDomain, toXDomain, toYDomain);
            if (dirty)
            {
                Map(fromXDomain, toXDomain, bounds);                
            }

            return dirty;
        }

        protected void Map(Domain fromXDomain, Domain toXDomain, Rectangle bounds)
        {
            // Arrays are cleared first, so every early return below leaves no stale states from a
            // previous mapping.
            m_stateInfo = new DigitalStateInfo[0];
            m_labelInfo = new DigitalStateInfo[0];

            IDigitalDataService dataService = DigitalPlot.GetService(typeof(IDigitalDataService)) as IDigitalDataService;
            if (dataService == null || !HasDataForDisplay(dataService))
                return;
            
            DigitalXData xData = GetXData(dataService);
            double[] xValue = xData.GetXData();
            // A single x value gets its own path, because at least two clipped values are needed
            // to form runs. Zero values fall through to the return below.
            if (xValue.Length == 1)
            {
                MapPointForSingleXValue(fromXDomain, toXDomain, xData, bounds);
                return;
            }
            else if (xValue.Length <= 1)
                return;
            
            DigitalDataValue[] clippedValues = xData.GetClippedData(fromXDomain, toXDomain);

            if (clippedValues.Length <= 1)
                return;

            // The returned array is ignored. CalculateStatePositions reads the cache's stored
            // points, which stay as they were when the domains are unchanged.
            xData.DeviceCache.MapCachedPoints(fromXDomain, toXDomain, clippedValues, DeviceProvider);
            // Artificially add the next transition after the last value, so we have something to compare
            double nextValue = clippedValues[clippedValues.Length - 1].DataValue + xData.Increment;
            // Example: a last clipped value of 20 with Increment 1 gives 21. Mapping that alone
            // supplies the right edge of the final state; its sample index of 0 is never read.
            DigitalMappedValue[] mappedEndPoints = MapPoints(fromXDomain, toXDomain, new DigitalDataValue[] { new DigitalDataValue(0, nextValue) }, DeviceProvider);

            CalculateStatePositions(xData.DeviceCache, bounds, mappedEndPoints[0].MappedValue);
        }

        private void MapPointForSingleXValue(Domain fromXDomain, Domain toXDomain, DigitalXData xData, Rectangle bounds)
        {
            // Example with value 10 and Increment 2: Center spans 9 to 11 and Edge spans 10 to 12.
            double value = xData.GetXData()[0];
            DigitalDataValue[] yValue = new DigitalDataValue[2];

            if (DigitalPlot.TransitionLocation == DigitalTransitionLocation.Center)
            {
                yValue[0] = new DigitalDataValue(0, value - xData.Increment / 2.0);
                yValue[1] = new DigitalDataValue(1, value + xData.Increment / 2.0);
            }
            else if (DigitalPlot.TransitionLocation == DigitalTransitionLocation.Edge)
            {
                yValue[0] = new DigitalDataValue(0, value);
                yValue[1] = new DigitalDataValue(1, value + xData.Increment);
            }

            DigitalMappedValue[] mappedValues = MapPoints(fromXDomain, toXDomain, yValue, DeviceProvider);
            m_stateInfo = new DigitalStateInfo[1];
            m_labelInfo = new DigitalStateInfo[1];

            m_stateInfo[0] = CreateDigitalStateInfo(0);
            CalculateStateBounds(m_stateInfo[0], bounds, mappedValues[0].MappedValue, mappedValues[1].MappedValue);
            // The one label entry is the same object as the one state entry.
            m_labelInfo[0] = m_stateInfo[0];
        }

        /// <summary>
        /// Builds one m_labelInfo entry per mapped sample and one m_stateInfo entry per run of
        /// consecutive equal states. Example with states A A B: at i = 2 the run A closes with
        /// SampleCount 2, spanning from the start of sample 0 to the start of sample 2. After the
        /// loop, B closes with SampleCount 1 and ends at the end value.
        /// </summary>
        protected void CalculateStatePositions(DigitalDeviceCache deviceCache, Rectangle bounds, float endMappedValue)
        {
            DigitalMappedValue[] mappedValues = deviceCache.GetMappedValues();
            
            if (mappedValues.Length <= 1)
                return;

            PointF[] linePoints = deviceCache.GetLinePoints();

            m_labelInfo = new DigitalStateInfo[mappedValues.Length];
            ArrayList infoList = new ArrayList();
            DigitalStateInfo currentState = CreateDigitalStateInfo(mappedValues[0].SampleIndex);
            int currentIndex = 0;
            
            for (int i = 1; i < mappedValues.Length; i++)
            {
                // The label entry must be assigned before the next call, which reads m_labelInfo
                // at that index.
                m_labelInfo[i - 1] = CreateDigitalStateInfo(mappedValues[i - 1].SampleIndex);
                CalculateStateBounds(linePoints, bounds, i - 1);

                // When the states match, this new object is discarded; the run keeps its first
                // object.
                DigitalStateInfo newState = CreateDigitalStateInfo(mappedValues[i].SampleIndex);
                
                if (!StatesEqual(currentState, newState))
                {
                    float currentMappedValue = GetMappedLabelStartValue(linePoints, currentIndex);
                    float newMappedValue = GetMappedLabelStartValue(linePoints, i);
                    currentState.SampleCount = (i - currentIndex);
                    CalculateStateBounds(currentState, bounds, currentMappedValue, newMappedValue);
                    infoList.Add(currentState);
                                        
                    currentState = newState;
                    currentIndex = i;
                }
            }

            // add last state
            int lastIndex = m_labelInfo.Length - 1;
            float lastMappedValue = GetMappedLabelStartValue(linePoints, lastIndex);
            // The end value also serves as the right edge of the last label entry and of the last
            // run.
            float endValue = GetMappedLabelEndValue(linePoints, endMappedValue);
            m_labelInfo[lastIndex] = CreateDigitalStateInfo(mappedValues[lastIndex].SampleIndex);
            CalculateStateBounds(m_labelInfo[lastIndex], bounds, lastMappedValue, endValue);
            float start = GetMappedLabelStartValue(linePoints, currentIndex);
            currentState.SampleCount = (lastIndex - currentIndex + 1);
            CalculateStateBounds(currentState, bounds, start, endValue);

            infoList.Add(currentState);

            m_stateInfo = (DigitalStateInfo[])infoList.ToArray(typeof(DigitalStateInfo));
        }

        protected virtual int GetTransitionWidth()
        {
            return 0;
        }

        protected virtual DigitalStateInfo CreateDigitalStateInfo(int sampleIndex)
        {
            return null;
        }

        protected virtual bool StatesEqual(DigitalStateInfo previousState, DigitalStateInfo currentState)
        {
            return false;
        }

        /// <summary>
        /// Spans one sample, from its line start to the start of the next sample.
        /// </summary>
        private void CalculateStateBounds(PointF[] lines, Rectangle bounds, int lineSegmentIndex)
        {
            float startValue = GetMappedLabelStartValue(lines, lineSegmentIndex);
            float stopValue = GetMappedLabelStartValue(lines, lineSegmentIndex + 1);

            CalculateStateBounds(m_labelInfo[lineSegmentIndex], bounds, startValue, stopValue);
        }

        private void CalculateStateBounds(DigitalStateInfo newState, Rectangle bounds, float startValue, float stopValue)
        {
            // The right edge is one pixel past stopValue.
            RectangleF stateBounds = RectangleF.FromLTRB(startValue, bounds.Top, stopValue + 1, bounds.Bottom);
            stateBounds = ExcludeTransitionsFromStateBounds(newState, stateBounds);

            RectangleF labelBounds = stateBounds;

            // Label bounds are cut to the plot where the state straddles an edge. Example with
            // bounds 0 to 100: a state from 90 to 120 gets a label from 90 to 100, and one from
            // -10 to 30 gets a label from 0 to 30.
            if (stateBounds.Left < bounds.Left && stateBounds.Right > bounds.Left)
                labelBounds = new RectangleF(bounds.Left, stateBounds.Y, stateBounds.Right - bounds.Left, stateBounds.Height);

            if (stateBounds.Right > bounds.Right && stateBounds.Left < bounds.Right)
                labelBounds = new RectangleF(labelBounds.X, labelBounds.Y, bounds.Right - labelBounds.Left, labelBounds.Height);

            newState.StateBounds = Rectangle.Round(stateBounds);
            newState.LabelBounds = Rectangle.Round(labelBounds);
        }

        /// <summary>
        /// Trims the transition width from the right of a run starting at sample 0 and from the
        /// left of a run ending at the last sample. A middle run loses it on both sides. Example
        /// with width 3 and a rectangle from 10 to 50: a middle run becomes 13 to 47. A run that
        /// both starts at 0 and ends at the last sample takes only the first branch.
        /// </summary>
        private RectangleF ExcludeTransitionsFromStateBounds(DigitalStateInfo newState, RectangleF stateBounds)
        {
            int transitionWidth = GetTransitionWidth();

            if (newState.SampleStart == 0)
                stateBounds.Width -= transitionWidth;
            else if ((newState.SampleStart + newState.SampleCount) == newState.Waveform.Samples.Count)
                stateBounds = new RectangleF(stateBounds.X + transitionWidth, stateBounds.Y, stateBounds.Width - transitionWidth, stateBounds.Height);
            else
                stateBounds = RectangleF.Inflate(stateBounds, -transitionWidth, 0);

            return stateBounds;
        }

        /// <summary>
        /// Center ends at the last line point, while Edge ends at the supplied mapped position of
        /// the next transition. Any other location yields 0.
        /// </summary>
        private float GetMappedLabelEndValue(PointF[] lines, float mappedValue)
        {
            float mappedEndValue = 0f;
            switch (DigitalPlot.TransitionLocation)
            {
                case DigitalTransitionLocation.Center:
                    mappedEndValue = lines[lines.Length - 1].X;
                    break;
                case DigitalTransitionLocation.Edge:
                    mappedEndValue = mappedValue;
                    break;
            }

            return mappedEndValue;
        }

        /// <summary>
        /// Converts a mapped index to a line index. Center then reads the line point before it and
        /// Edge reads that point itself. For example, a step of 2 and an offset of 1 would turn
        /// index 3 into line index 7, and Center would read lines[6].
        /// </summary>
        private float GetMappedLabelStartValue(PointF[] lines, int index)
        {
            float mappedValue = 0f;
            int lineIndex = GetLineIndex(index);
            switch (DigitalPlot.TransitionLocation)
            {
                case DigitalTransitionLocation.Center:
                    mappedValue = lines[lineIndex - 1].X;
                    break;
                case DigitalTransitionLocation.Edge:
                    mappedValue = lines[lineIndex].X;
                    break;
            }

            return mappedValue;
        }

        static private int GetLineIndex(int mappedPointIndex)
        {
            return (mappedPointIndex * DigitalLineStep.Step + DigitalLineStep.Offset);
        }

        protected virtual bool HasDataForDisplay(IDigitalDataService dataService)
        {
            return false;
        }

        protected virtual DigitalXData GetXData(IDigitalDataService dataService)
        {
            return DigitalXData.Empty;
        }
        
        /// <summary>
        /// Returns one value per input, carrying each sample index over; an empty input gives an
        /// empty array. When the source delta is positive infinity, the domain is split at 0.
        /// Values below 0 are then mapped through the drift part and the rest through the real
        /// part. Every result is converted and rounded against the edges taken from the target
        /// domain.
        /// </summary>
        public static DigitalMappedValue[] MapPoints(Domain fromXDomain, Domain toXDomain, DigitalDataValue[] xData, XYDeviceDataManager.IDeviceDataProvider deviceProvider)
        {
            int edge1, edge2;
            int count = xData.Length;

            InitializeEdge(toXDomain.Start, toXDomain.End, out edge1, out edge2);

            DigitalMappedValue[] mappedPoints = new DigitalMappedValue[count];

            if (Double.IsPositiveInfinity(fromXDomain.Delta))
            {
                double negLimit = 0;
                Domain driftDomain, realDomain;
                Domain driftInfo, realInfo;
                SplitDomain(fromXDomain, toXDomain, negLimit, out realDomain, out driftDomain, out realInfo, out driftInfo);

                for (int i = 0; i < count; i++)
                {
                    if (xData[i].DataValue < negLimit)
                        mappedPoints[i] = new DigitalMappedValue(xData[i].SampleIndex, ConvertAndRound(deviceProvider.Map(driftDomain, xData[i].DataValue, driftInfo), edge1, edge2));
                    else
                        mappedPoints[i] = new DigitalMappedValue(xData[i].SampleIndex, ConvertAndRound(deviceProvider.Map(realDomain, xData[i].DataValue, realInfo), edge1, edge2));
                }
            }
            else
            {
                for (int i = 0; i < count; i++)
                    mappedPoints[i] = new DigitalMappedValue(xData[i].SampleIndex, ConvertAndRound(deviceProvider.Map(fromXDomain, xData[i].DataValue, toXDomain), edge1, edge2));                
            }
            return mappedPoints;
        }
        
        /// <summary>
        /// Both arrays start empty rather than null. m_stateInfo holds one entry per run and
        /// m_labelInfo one per mapped sample.
        /// </summary>
        protected DigitalStateInfo[] m_stateInfo;
        protected DigitalStateInfo[] m_labelInfo;
    }
}
