using System;

using System.Diagnostics;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides information on the <see cref="XYAnnotation.AfterDragCaption"/> event.
    /// </summary>
    [DebuggerDisplay(@"\{Annotation={Annotation}}")]
    public class AfterDragXYAnnotationCaptionEventArgs : ActionEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new AfterDragXYAnnotationCaptionEventArgs to represent a change to a Caption's
        /// location.
        /// </summary>
        public AfterDragXYAnnotationCaptionEventArgs(
            XYAnnotation annotation,
            float xOffset,
            float yOffset,
            Action action)
            : base(action)
        {
            // No null check here, unlike the complex-annotation version, so Annotation can be null
            // if a caller passes null.
            m_annotation = annotation;
            m_xOffset = xOffset;
            m_yOffset = yOffset;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The annotation containing the Caption that was dragged.
        /// </summary>
        public XYAnnotation Annotation
        {
            get
            {
                return m_annotation;
            }
        }

        /// <summary>
        /// The new horizontal offset of the Caption from the anchor point in pixels.
        /// </summary>
        public float XOffset
        {
            get
            {
                return m_xOffset;
            }
        }

        /// <summary>
        /// The new vertical offset of the Caption from the anchor point in pixels.
        /// </summary>
        public float YOffset
        {
            get
            {
                return m_yOffset;
            }
        }

        #endregion

        #region Private members
        private XYAnnotation m_annotation;
        private float m_xOffset;
        private float m_yOffset;
        #endregion
    }
}
