/*
 * Carries the data for a caption drag on a ComplexAnnotation: the annotation and the x and y
 * offsets, plus the action and cancel flag that ActionCancelEventArgs keeps. The constructor
 * checks the annotation, then stores all three values. The read-only properties return them
 * unchanged, so the offsets are exactly what the caller passed in.
 */
using NationalInstruments.Restricted;
using System;

namespace NationalInstruments.UI
{
    public class BeforeDragComplexAnnotationCaptionEventArgs : ActionCancelEventArgs
    {
        private ComplexAnnotation annotation;
        private float complexXOffset;
        private float complexYOffset;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragComplexAnnotationCaptionEventArgs.xml' path='BeforeDragComplexAnnotationCaptionEventArgs/Constructor/Overview/*'/>
        public BeforeDragComplexAnnotationCaptionEventArgs(
          ComplexAnnotation annotation,
          float complexXOffset,
          float complexYOffset,
          Action action,
          bool cancel)
          : base(action, cancel)
        {
            // A null annotation throws ArgumentNullException before any field is set, so a
            // constructed instance never has a null Annotation.
            if (annotation == null)
                throw new ArgumentNullException(nameof(annotation));
            this.annotation = annotation;
            this.complexXOffset = complexXOffset;
            this.complexYOffset = complexYOffset;
        }

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragComplexAnnotationCaptionEventArgs.xml' path='BeforeDragComplexAnnotationCaptionEventArgs/Annotation/*'/>
        public ComplexAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragComplexAnnotationCaptionEventArgs.xml' path='BeforeDragComplexAnnotationCaptionEventArgs/ComplexXOffset/*'/>
        public float ComplexXOffset => this.complexXOffset;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragComplexAnnotationCaptionEventArgs.xml' path='BeforeDragComplexAnnotationCaptionEventArgs/ComplexYOffset/*'/>
        public float ComplexYOffset => this.complexYOffset;
    }
}
