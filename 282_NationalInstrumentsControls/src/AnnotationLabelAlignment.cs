// Written new: Annotation's LabelAlignment property and AnnotationAlignmentConverter name it and no part declares it.
using System.ComponentModel;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Places the label of an annotation: the alignment of the label around the annotated point, and the offsets of the
    /// label from that position in device-independent pixels.
    /// </summary>
    [TypeConverter(typeof(AnnotationAlignmentConverter))]
    public sealed class AnnotationLabelAlignment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AnnotationLabelAlignment"/> class.
        /// </summary>
        /// <param name="alignment">The alignment of the label around the annotated point.</param>
        /// <param name="xOffset">The horizontal offset of the label.</param>
        /// <param name="yOffset">The vertical offset of the label.</param>
        public AnnotationLabelAlignment(BoundsAlignment alignment, double xOffset, double yOffset)
        {
            Alignment = alignment;
            XOffset = xOffset;
            YOffset = yOffset;
        }

        /// <summary>Gets the alignment of the label around the annotated point.</summary>
        public BoundsAlignment Alignment { get; }

        /// <summary>Gets the horizontal offset of the label.</summary>
        public double XOffset { get; }

        /// <summary>Gets the vertical offset of the label.</summary>
        public double YOffset { get; }
    }
}
