using System;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Used to query information from the exported IDesignerPaletteLoader.
    /// </summary>
    public interface IPaletteTypeInfo
    {
        /// <summary>
        /// Gets the ISupportsPalette type.
        /// </summary>
        Type PaletteType { get;}
    }
}
