using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// The element that serves as the root for a palette tree.
    /// </summary>
    public class PaletteElementRoot : PaletteElementCategory
    {
        /// <summary>
        /// The palette which owns this element.
        /// </summary>
        public DesignerPaletteBase Palette { get; internal set; }
    }
}
