/*
 * Builds palette unique ids by joining parts with ":", for example GetUniqueId("Parent", "Item")
 * gives "Parent:Item", and joins a definition envoy's relative dependency name with the same
 * separator.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.DotNetInterface.SourceModel
{
    public static class DotNetInterfacePaletteUtilities
    {
        public const string DotNetPaletteUniqueIdSeparator = ":";

        public static string GetUniqueId(string parentId, string paletteElementName)
        {
            return parentId + DotNetPaletteUniqueIdSeparator + paletteElementName;
        }

        public static string GenerateUniqueIdForDotNetInterfaceDocumentCategory(Envoy dotNetInterfaceDefinitionEnvoy)
        {
            return dotNetInterfaceDefinitionEnvoy.MakeRelativeDependencyName()
                .ToString(DotNetPaletteUniqueIdSeparator);
        }
    }
}
