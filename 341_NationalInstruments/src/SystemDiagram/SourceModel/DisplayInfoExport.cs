using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The base class for Palette displays.
    /// </summary>
    /// <typeparam name="T">Type of the category export supported by the palette</typeparam>
    [StableApi]
    public abstract class DisplayInfoExport<T> 
        where T : IPaletteCategoryExport
    {
    }
}
