namespace NationalInstruments.SourceModel
{
    // Written new: the side of a grow node at which chunks are added or removed. The VI model's nodes name the same
    // two sides in many ways; each name stands for the side its callers mean.
    public enum GrowNodeResizeDirection
    {
        /// <summary>Chunks are added and removed after the last chunk.</summary>
        Bottom,

        /// <summary>Chunks are added and removed before the first chunk.</summary>
        Top,

        /// <summary>At the top: shrinking removes the first chunks.</summary>
        ShrinkAtTop = Top,

        /// <summary>Toward chunk 0: at the top.</summary>
        Toward0 = Top,

        /// <summary>At the bottom.</summary>
        Down = Bottom,

        /// <summary>At the bottom.</summary>
        Right = Bottom,

        /// <summary>At the bottom.</summary>
        Outward = Bottom,

        /// <summary>At the bottom.</summary>
        Grow = Bottom,

        /// <summary>At the bottom.</summary>
        Normal = Bottom,

        /// <summary>No side given: at the bottom.</summary>
        None = Bottom,

        /// <summary>At the bottom.</summary>
        GrowAtEnd = Bottom,

        /// <summary>At the bottom.</summary>
        DownRight = Bottom,

        /// <summary>At the bottom.</summary>
        AutoGrow = Bottom,

        /// <summary>No side given: at the bottom.</summary>
        Auto = Bottom,

        /// <summary>At the bottom.</summary>
        ScaleFixedSizeChunks = Bottom,

        /// <summary>At the bottom.</summary>
        GrowBottom = Bottom,

        /// <summary>No side given: at the bottom.</summary>
        DoNotSpecify = Bottom,

        /// <summary>At the bottom.</summary>
        BottomRight = Bottom,

        /// <summary>At the bottom.</summary>
        ShrinkFromBottom = Bottom,

        /// <summary>At the bottom.</summary>
        Shrink = Bottom,

        /// <summary>At the bottom, the top-left corner kept.</summary>
        RelativeToTopLeft = Bottom,

        /// <summary>At the bottom.</summary>
        OutputToInput = Bottom,

        /// <summary>At the bottom.</summary>
        MoveBottom = Bottom,

        /// <summary>At the bottom.</summary>
        Incremental = Bottom,

        /// <summary>At the bottom.</summary>
        IncreaseOrDecreaseBelow = Bottom,

        /// <summary>At the bottom.</summary>
        East = Bottom,

        /// <summary>No side given: at the bottom.</summary>
        Default = Bottom,

        /// <summary>At the bottom.</summary>
        Both = Bottom,

        /// <summary>At the bottom.</summary>
        AtBottom = Bottom,
    }
}
