/*
 * Copies nine layout-relevant values from a magnitude phase range element when constructed, then
 * reports whether the element has since moved away from that copy. A fresh instance taken right
 * after a change therefore reads clean until the next edit.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;

namespace NationalInstruments.UI.Internal
{
    internal class MagnitudePhaseRangeAnnotationDeviceDataManager
    {
        private double m_startMagnitude;
        private double m_magnitude;
        private Arc m_phase;
        private double m_arrowHeadMagnitude;
        private float m_arrowHeadPhase;
        private bool m_autoHide;
        private float m_rangeLineWidth;
        private ComplexArrowHeadPosition m_arrowHeadPosition;
        private ComplexDouble m_center;
        
        public MagnitudePhaseRangeAnnotationDeviceDataManager(MagnitudePhaseRangeAnnotationElement element)
        {
            m_startMagnitude = element.StartMagnitude;
            m_magnitude = element.Magnitude;
            m_phase = element.Phase;
            m_arrowHeadMagnitude = element.ArrowHeadMagnitude;
            m_arrowHeadPhase = element.ArrowHeadPhase;
            m_autoHide = element.AutoHide;
            m_rangeLineWidth = element.RangeLineWidth;
            m_arrowHeadPosition = element.ArrowHeadPosition;
            m_center = element.Center;
        }

        /// <summary>
        /// Returns true when any one of the nine captured values differs. Doubles compare with !=,
        /// so a NaN in a captured double reads as dirty on every call. The Arc phase uses Arc's own
        /// inequality operator.
        /// </summary>
        public bool IsDirty(MagnitudePhaseRangeAnnotationElement element)
        {
            bool isDirty = m_arrowHeadMagnitude != element.ArrowHeadMagnitude
                || m_arrowHeadPhase != element.ArrowHeadPhase
                || m_arrowHeadPosition != element.ArrowHeadPosition
                || m_autoHide != element.AutoHide
                || m_magnitude != element.Magnitude
                || m_phase != element.Phase
                || m_rangeLineWidth != element.RangeLineWidth
                || m_startMagnitude != element.StartMagnitude
                || m_center != element.Center;
            return isDirty;
        }
    }
}
