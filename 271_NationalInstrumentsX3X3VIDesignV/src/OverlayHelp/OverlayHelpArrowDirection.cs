namespace NationalInstruments.X3.X3VI.Design.View.OverlayHelp
{
    /// <summary>
    /// The way an overlay help arrow points at its element; Up, the default, points up from below the element.
    /// </summary>
    public enum OverlayHelpArrowDirection
    {
        Up,
        Right,
        Down,
        DownRight,
        DownLeft,
        UpLeft,
        UpRight
    }
}
