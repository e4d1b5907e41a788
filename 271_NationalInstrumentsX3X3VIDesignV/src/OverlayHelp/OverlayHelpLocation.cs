namespace NationalInstruments.X3.X3VI.Design.View.OverlayHelp
{
    /// <summary>
    /// Where an overlay help entry is shown: over the lobby, over the editor, or over both.
    /// </summary>
    public enum OverlayHelpLocation
    {
        Lobby,
        Editor,
        Both
    }
}
