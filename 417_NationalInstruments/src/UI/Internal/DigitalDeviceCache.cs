/*
 * Keeps the digital points mapped for one pair of domains, and the step-line points derived from
 * them, so that later calls with the same domains reuse the stored arrays. MapCachedPoints checks
 * both domains with IsDirty. On a change it records the new domains, calls the DoMap hook for the
 * mapped values, then builds the line points from them. GetMappedValues and GetLinePoints only
 * read what the last recompute stored, so both return null until MapCachedPoints has run once with
 * a changed domain.
 */
using NationalInstruments.UI.Internal;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
    internal abstract class DigitalDeviceCache
    {
        /// <summary>
        /// Null domains make the first MapCachedPoints call with non-null domains recompute.
        /// </summary>
        protected DigitalDeviceCache()
        {
            m_fromXDomain = null;
            m_toXDomain = null;
        }

        /// <summary>
        /// The sample subclass maps through the shared static DigitalDeviceDataManager.MapPoints.
        /// </summary>
        public static DigitalDeviceCache CreateSample()
        {
            return new DigitalDeviceCacheSample();
        }

        private class DigitalDeviceCacheSample : DigitalDeviceCache
        {
            protected override DigitalMappedValue[] DoMap(Domain fromXDomain, Domain toXDomain, DigitalDataValue[] xData, XYDeviceDataManager.IDeviceDataProvider deviceProvider)
            {
                return DigitalDeviceDataManager.MapPoints(fromXDomain, toXDomain, xData, deviceProvider);
            }
        }

        /// <summary>
        /// Only X receives each mapped value and Y stays 0, so the step conversion works purely on
        /// horizontal positions.
        /// </summary>
        private PointF[] CalculateLinePoints()
        {
            PointF[] mappedPoints = new PointF[m_mappedPoints.Length];
            for (int i = 0; i < mappedPoints.Length; i++)
                mappedPoints[i].X = m_mappedPoints[i].MappedValue;
            return DigitalDeviceDataManager.DigitalLineStep.GetLinePoints(mappedPoints);
        }

        public bool IsDirty(Domain fromXDomain, Domain toXDomain)
        {
            return fromXDomain != m_fromXDomain || toXDomain != m_toXDomain;
        }

        /// <summary>
        /// Only the two domains are checked, so a call with different xData or deviceProvider but
        /// the same domains returns the previous result unchanged.
        /// </summary>
        public DigitalMappedValue[] MapCachedPoints(Domain fromXDomain, Domain toXDomain, DigitalDataValue[] xData, XYDeviceDataManager.IDeviceDataProvider deviceProvider)
        {
            if (IsDirty(fromXDomain, toXDomain))
            {
                m_fromXDomain = fromXDomain;
                m_toXDomain = toXDomain;

                m_mappedPoints = DoMap(fromXDomain, toXDomain, xData, deviceProvider);
                // Line points are rebuilt after the mapped points because CalculateLinePoints
                // reads m_mappedPoints.
                m_linePoints = CalculateLinePoints();
            }

            return m_mappedPoints;
        }

        public PointF[] GetLinePoints()
        {
            return m_linePoints;
        }

        public DigitalMappedValue[] GetMappedValues()
        {
            return m_mappedPoints;
        }

        protected abstract DigitalMappedValue[] DoMap(Domain fromXDomain, Domain toXDomain, DigitalDataValue[] xData, XYDeviceDataManager.IDeviceDataProvider deviceProvider);

        private DigitalMappedValue[] m_mappedPoints;
        private PointF[] m_linePoints;
        private Domain m_toXDomain;
        private Domain m_fromXDomain;
    }
}
