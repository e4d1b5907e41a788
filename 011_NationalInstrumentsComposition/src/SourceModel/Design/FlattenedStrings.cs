// Written new: the texts 341's soft front panel launcher page names (the string table is not in the tree); written
// from their names, with a {0} where the page formats a value in.
namespace NationalInstruments.SourceModel.Design
{
    /// <summary>Texts of the launcher pages.</summary>
    public static class FlattenedStrings
    {
        public static string DefaultAutomationPropertyName => "Button";

        public static string AddRuntimeProjectTileLabel => "Add runtime project";

        public static string NiFpgaVersionInfo => "NI-FPGA version: {0}";

        public static string NoNiFpgaInfo => "NI-FPGA is not installed.";

        public static string NoSoftFrontPanelDevice => "No soft front panel device was found.";
    }
}
