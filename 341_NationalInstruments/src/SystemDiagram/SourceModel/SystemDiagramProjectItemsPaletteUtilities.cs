using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// SystemDiagram project items joined palette utility methods class.
    /// </summary>
    public static class SystemDiagramProjectItemsPaletteUtilities
    {
        /// <summary>Get the software category of the palette</summary>
        /// <param name="palette">SystemDiagram palette.</param>
        /// <returns>Software category</returns>
        public static PaletteElementCategory GetSoftwareCategory(Palette palette)
        {
            // The category id is derived from the software hardware group's id, so renaming that
            // group changes which palette element is found.
            var categoryId = DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueIdForCategory(SystemHardwareConstants.SoftwareSystemHardwareGroup.UniqueId);
            // The cast throws InvalidCastException if the element under this id is not a
            // PaletteElementCategory.
            return (PaletteElementCategory)palette.GetPaletteElement(categoryId);
        }

        /// <summary>Get the hardware category of the palette</summary>
        /// <param name="palette">SystemDiagram palette</param>
        /// <returns>Hardware category</returns>
        public static PaletteElementCategory GetHardwareCategory(Palette palette)
        {
            // Same lookup as the software category, keyed by the hardware group's id instead.
            var categoryId = DiagramProjectItemsPaletteUniqueIdUtilities.GetUniqueIdForCategory(SystemHardwareConstants.HardwareSystemHardwareGroup.UniqueId);
            return (PaletteElementCategory)palette.GetPaletteElement(categoryId);
        }

        /// <summary>
        /// Gets the id to be used in instance of the software component
        /// </summary>
        /// <param name="softwareContent">The software content</param>
        /// <remarks>
        /// The Id of a software component has to be conventionally filename and not the path
        /// i.e CommonApi.cs (correct) vs Workspace\Library.lvlib\CommonApi.cs (incorrect).
        /// </remarks>
        public static string GetSoftwareElementId(Envoy softwareContent)
        {
            // Only the file name of the last name segment is kept, so
            // Workspace\Library.lvlib\CommonApi.cs gives "NI.MocCommon:CommonApi.cs"; two files
            // with the same name in different folders share one id.
            return "NI.MocCommon:" + NationalInstruments.Core.IO.LongPath.GetFileName(softwareContent.Name.Last);
        }
    }
}
