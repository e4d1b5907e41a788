namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a part (a control's label or caption) stands relative to its owner: on one of the owner's four sides, at
    /// one of three positions along that side (the side is named first), or inside the owner.
    /// </summary>
    public enum PartAlignment
    {
        /// <summary>Above the owner, at its left edge.</summary>
        TopLeft,

        /// <summary>Above the owner, centered.</summary>
        TopCenter,

        /// <summary>Above the owner, at its right edge.</summary>
        TopRight,

        /// <summary>Below the owner, at its left edge.</summary>
        BottomLeft,

        /// <summary>Below the owner, centered.</summary>
        BottomCenter,

        /// <summary>Below the owner, at its right edge.</summary>
        BottomRight,

        /// <summary>Left of the owner, at its top edge.</summary>
        LeftTop,

        /// <summary>Left of the owner, centered.</summary>
        LeftCenter,

        /// <summary>Left of the owner, at its bottom edge.</summary>
        LeftBottom,

        /// <summary>Right of the owner, at its top edge.</summary>
        RightTop,

        /// <summary>Right of the owner, centered.</summary>
        RightCenter,

        /// <summary>Right of the owner, at its bottom edge.</summary>
        RightBottom,

        /// <summary>Inside the owner.</summary>
        Inside
    }
}
