namespace NationalInstruments.Design
{
    // Written new: the zoom of a designer that its view models draw glyphs at (362's opaque reference view model, 309's
    // data accessor editor, 238's data ports), and the wheel's zoom key setting.
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets the zoom of the designer's edit control (1 when it has none).</summary>
        public double WindowZoom => EditControl?.WindowZoom ?? 1.0;

        /// <summary>Gets or sets whether the mouse wheel zooms a designer only while the option (Ctrl) key is held, else only
        /// while it is not (the user's choice; 212, 259 and 307 test the key's state against it); held by default.</summary>
        public static bool RequireCtrlForZoom { get; set; } = true;
    }
}
