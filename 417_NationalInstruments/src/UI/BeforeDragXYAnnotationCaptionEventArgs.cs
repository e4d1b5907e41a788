/*
 * Carries the data for a caption drag on an XYAnnotation: the annotation and the x and y offsets,
 * plus the action and cancel flag from ActionCancelEventArgs. The fields are set once in the
 * constructor and only read afterwards.
 */
using System.Diagnostics;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragXYAnnotationCaptionEventArgs.xml' path='BeforeDragXYAnnotationCaptionEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Annotation={Annotation}}")]
    public class BeforeDragXYAnnotationCaptionEventArgs : ActionCancelEventArgs
    {
        /// <summary>
        /// The annotation is stored as given, with no null test, so a null argument gives a null
        /// Annotation.
        /// </summary>
        private XYAnnotation annotation;
        /// <summary>
        /// Both offsets are taken as passed; nothing in this class limits their range or sign.
        /// </summary>
        private float xOffset;
        private float yOffset;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragXYAnnotationCaptionEventArgs.xml' path='BeforeDragXYAnnotationCaptionEventArgs/Constructor/Overview/*'/>
        public BeforeDragXYAnnotationCaptionEventArgs(
          XYAnnotation annotation,
          float xOffset,
          float yOffset,
          Action action,
          bool cancel)
          : base(action, cancel)
        {
            // The fields are assigned only after the base constructor has stored the action and
            // the cancel flag.
            this.annotation = annotation;
            this.xOffset = xOffset;
            this.yOffset = yOffset;
        }

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragXYAnnotationCaptionEventArgs.xml' path='BeforeDragXYAnnotationCaptionEventArgs/Annotation/*'/>
        public XYAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragXYAnnotationCaptionEventArgs.xml' path='BeforeDragXYAnnotationCaptionEventArgs/XOffset/*'/>
        public float XOffset => this.xOffset;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDragXYAnnotationCaptionEventArgs.xml' path='BeforeDragXYAnnotationCaptionEventArgs/YOffset/*'/>
        public float YOffset => this.yOffset;
    }
}
