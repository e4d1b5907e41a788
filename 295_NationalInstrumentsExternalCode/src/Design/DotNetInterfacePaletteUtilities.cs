using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    public static class DotNetInterfacePaletteUtilities
    {
        /// <summary>
        /// Generates a unique Id to use for BlockDiagramFunctionPaletteElement/PanelFunctionPaletteElement.
        /// These Ids are saved as part of the SerializationTarget when paste is performed. This id only 
        /// needs to be unique for a given palette. We prepend the palette text here to make it easier to 
        /// read on load failures.
        /// </summary>
        /// <param name="parentId">Parent node id where this element will reside under.</param>
        /// <param name="paletteElementName">Name of the invoke node being added (i.e. method name, property name etc.)</param>
        /// <returns>A unique identifier for the given palette element</returns>
        public static string GetUniqueId(string parentId, string paletteElementName)
        {
            // The result is "parentId:paletteElementName", for example "System.IO:ReadAllText". It
            // only needs to be unique within one palette.
            return LocalizationHelpers.NotLocalized(parentId + ":" + paletteElementName);
        }
    }
}
