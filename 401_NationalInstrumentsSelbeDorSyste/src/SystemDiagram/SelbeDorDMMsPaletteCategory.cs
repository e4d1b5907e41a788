using NationalInstruments.SelbeDor.SystemDesigner.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SelbeDor.SystemDesigner.SystemDiagram
{
    /// <summary>
    /// This exports the "DMMs" palette group that every model display info names as its
    /// ParentCategory. Its XML Name lives in the system model namespace, not the diagram namespace.
    /// </summary>
    [ExportPaletteCategory(typeof(SelbeDorDMMsPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(typeof(SelbeDorDMMsPaletteCategory), "DMMs", Weight = 0.0, PaletteIconPath = "pack://application:,,,/NationalInstruments.SelbeDor.SystemDesigner;component/NineGridImages/Palette_GenericImage40x40.xml")]
    /// <summary>
    /// Exports a palette category for the SelbeDor modules.
    /// </summary>
    public class SelbeDorDMMsPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The XML name of the palette category.
        /// </summary>
        public static readonly XName Name = XName.Get("DMMs", SelbeDorSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
