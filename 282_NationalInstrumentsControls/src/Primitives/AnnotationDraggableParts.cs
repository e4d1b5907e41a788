// Written new: declared nowhere in the tree. An annotation passes it as the drag context of its two draggable parts
// (Annotation, PointAnnotation, RangeAnnotation read it back).
using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Specifies the parts of an annotation that the user drags.
    /// </summary>
    [Flags]
    public enum AnnotationDraggableParts
    {
        /// <summary>No part.</summary>
        None = 0,

        /// <summary>The target point (or range) that the annotation marks.</summary>
        Target = 1,

        /// <summary>The label of the annotation.</summary>
        Label = 2,
    }
}
