// Written new: declared nowhere in the tree; flags: the annotation tests them with HasFlag.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies what the user can drag on an annotation.
    /// </summary>
    [Flags]
    public enum AnnotationInteractionModes
    {
        None = 0,
        DragLabel = 1,
        DragTarget = 2
    }
}
