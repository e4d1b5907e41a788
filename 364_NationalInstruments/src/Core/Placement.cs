namespace NationalInstruments.Core
{
    /// <summary>
    /// Where a popup is placed relative to its target.
    /// </summary>
    public enum Placement
    {
        Bottom = 0,
        Top,
        Left,
        Right,

        /// <summary>
        /// Below the target, as the list of a drop-down button (030's DropDownButton).
        /// </summary>
        DropDown,

        // The placements of the designer's adorners and popups (UIHelpers.GetPreferredRelativePosition): a
        // corner, an edge with the child's edge aligned to the target's, or none (the target's top left).
        None,
        Fixed,
        Custom,
        CustomPlacement,
        TopLeft,
        TopRight,
        TopCenter,
        TopAligned,
        BottomLeft,
        BottomRight,
        LeftTop,
        LeftBottom,
        LeftAligned,
        LeftTopAligned,
        LeftBottomAligned,
        RightTop,
        RightBottom,
        RightTopAligned,
        AboveLeftAligned,
        AboveRightAligned,
        BelowLeftAligned,
        BelowRightAligned,

        // The target's top left corner moved by the X3 popup overlay's custom offsets (088's X3PopupOverlay).
        AbsoluteTopLeft,
    }
}
