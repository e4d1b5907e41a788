/*
 * Takes a snapshot of five settings of a range annotation element when constructed, and later
 * reports whether the element's current values differ from that snapshot.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class ComplexRangeAnnotationDeviceDataManager
    {
        private Range m_xRange;
        private Range m_yRange;
        private bool m_autoHide;
        private float m_rangeLineWidth;
        private BoundsAlignment m_arrowHeadAlignment;

        public ComplexRangeAnnotationDeviceDataManager(ComplexRangeAnnotationElement element)
        {
            m_xRange = element.XRange;
            m_yRange = element.YRange;
            m_autoHide = element.AutoHide;
            m_rangeLineWidth = element.RangeLineWidth;
            m_arrowHeadAlignment = element.ArrowHeadAlignment;
        }

        public bool IsDirty(ComplexRangeAnnotationElement element)
        {
            // Alignment is compared by reference, so an equal but separate alignment object counts
            // as a change. Fill and line colors, styles and z-order are not checked, so changing
            // only those returns false.
            bool ret = (
                element.XRange != m_xRange ||
                element.YRange != m_yRange ||
                element.AutoHide != m_autoHide ||
                element.RangeLineWidth != m_rangeLineWidth ||
                !ReferenceEquals(element.ArrowHeadAlignment, m_arrowHeadAlignment));

            return ret;
        }
    }
}
