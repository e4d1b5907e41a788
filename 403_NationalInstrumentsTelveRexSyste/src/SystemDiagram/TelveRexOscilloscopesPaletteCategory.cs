/*
 * Exports the oscilloscope palette category that every device DisplayInfo class names as its
 * ParentCategory, and exposes its qualified XML name.
 */
namespace NationalInstruments.TelveRex.SystemDesigner.SystemDiagram
{
    using NationalInstruments.SystemDiagram.SourceModel;
    using System.ComponentModel.Composition;
    using System.Runtime.CompilerServices;
    using System.Xml.Linq;

    /// <summary>
    /// The display name "Oscilloscopes" matches a LocalizedStrings key. The category's own Weight
    /// is 0, separate from the weights of the entries inside it.
    /// </summary>
    [ExportPaletteCategory(typeof(TelveRexOscilloscopesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(TelveRexOscilloscopesPaletteCategory), "Oscilloscopes", PaletteIconPath="pack://application:,,,/NationalInstruments.TelveRex.SystemDesigner;component/NineGridImages/Palette_Voltage40x40.xml", Weight = 0)]
    public class TelveRexOscilloscopesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The local name equals the palette display name. The namespace qualifier keeps this name
        /// distinct from other elements that are also called "Oscilloscopes".
        /// </summary>
        public static readonly XName Name = XName.Get("Oscilloscopes", "http://www.ni.com/TelveRex.SystemDesigner/SystemModel");
    }
}
