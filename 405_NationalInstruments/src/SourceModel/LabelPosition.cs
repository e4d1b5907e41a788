namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): where a diagram element's label stands, as 309's docked constants and data
    // accessors, 133's converted heap objects and 381's nodes name it. The values only name a place; nothing in this
    // part lays labels out by them yet.

    /// <summary>
    /// Where the label of a diagram element stands relative to it.
    /// </summary>
    public enum LabelPosition
    {
        /// <summary>The element's own default place.</summary>
        Default,

        /// <summary>Left of the element.</summary>
        Left,

        /// <summary>Above the element.</summary>
        Top,

        /// <summary>Right of the element.</summary>
        Right,

        /// <summary>Below the element.</summary>
        Bottom,

        /// <summary>Above the element, at its left edge.</summary>
        TopLeft,

        /// <summary>Beside the data accessor the element is bound to.</summary>
        NearDataAccessor,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        ExactClipTotem = 7,
    }
}
