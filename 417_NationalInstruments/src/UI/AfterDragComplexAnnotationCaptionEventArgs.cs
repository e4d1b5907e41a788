using System;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides information on the <see cref="ComplexAnnotation.AfterDragCaption"/> event.
    /// </summary>
    public class AfterDragComplexAnnotationCaptionEventArgs : ActionEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new AfterDragComplexAnnotationCaptionEventArgs to represent a change to a Caption's
        /// location.
        /// </summary>
        public AfterDragComplexAnnotationCaptionEventArgs(
            ComplexAnnotation annotation,
            float complexXOffset,
            float complexYOffset,
            Action action)
            : base(action)
        {
            if (annotation == null)
            {
                // A null annotation is rejected, so the Annotation property is never null; the
                // offsets are not range-checked.
                throw new ArgumentNullException("annotation");
            }

            m_annotation = annotation;
            m_complexXOffset = complexXOffset;
            m_complexYOffset = complexYOffset;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The annotation containing the Caption that was dragged.
        /// </summary>
        public ComplexAnnotation Annotation
        {
            get
            {
                return m_annotation;
            }
        }

        /// <summary>
        /// The new horizontal offset of the Caption from the anchor point in complex units.
        /// </summary>
        public float ComplexXOffset
        {
            get
            {
                return m_complexXOffset;
            }
        }

        /// <summary>
        /// The new vertical offset of the Caption from the anchor point in complex units.
        /// </summary>
        public float ComplexYOffset
        {
            get
            {
                return m_complexYOffset;
            }
        }

        #endregion

        #region Private members
        private ComplexAnnotation m_annotation;
        private float m_complexXOffset;
        private float m_complexYOffset;
        #endregion
    }
}
