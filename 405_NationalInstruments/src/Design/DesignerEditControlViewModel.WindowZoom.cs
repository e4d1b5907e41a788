namespace NationalInstruments.Design
{
    // Written new: the zoom of a designer that its view models draw glyphs at (362's opaque reference view model, 309's
    // data accessor editor, 238's data ports).
    public partial class DesignerEditControlViewModel
    {
        /// <summary>Gets the zoom of the designer's edit control (1 when it has none).</summary>
        public double WindowZoom => EditControl?.WindowZoom ?? 1.0;
    }
}
