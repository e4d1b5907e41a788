using System.Xml.Linq;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// A category for xnet desktop elements
    /// </summary>
    [ExportPaletteCategory(typeof(XNETXNETDesktopPalettePaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(XNETXNETDesktopPalettePaletteCategory), "XNET",
        ParentCategory = typeof(NationalInstruments.SystemDiagram.Design.DesktopVehicleCommunicationBusesPaletteCategory), 
        PaletteIconPath = "pack://application:,,,/NationalInstruments.XNET.SystemDesigner.Plugin;component/Resources/XNETMainPalette.xml",Weight = 0.1)]
    public class XNETXNETDesktopPalettePaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// xnet desktop palette category used add xnet to the palette
        /// </summary>
        public static readonly XName Name = XName.Get("XNETDesktopPalette", "http://www.ni.com/XNET.SystemDesigner.Plugin/SystemModel");
    }
}
