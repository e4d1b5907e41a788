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
    }
}
