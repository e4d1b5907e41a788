// Written new (declared in no part): the firmware update texts: the attribute title FirmwareUpdateErrorDetector gives the device's detailed results
// (FirmwareUpdate_Details) and the messages of FirmwareUpdateErrorMessages' keys (the FirmwareUpdateState names).
namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The texts of FirmwareUpdateErrors (resources "NationalInstruments.SystemDiagram.SourceModel.FirmwareUpdateErrors").
    /// </summary>
    internal static class FirmwareUpdateErrors
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>Gets the resource manager of the texts.</summary>
        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager(
                "NationalInstruments.SystemDiagram.SourceModel.FirmwareUpdateErrors", typeof(FirmwareUpdateErrors).Assembly));

        /// <summary>Gets or sets the culture the texts are read in.</summary>
        public static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Gets the text "Details".</summary>
        public static string FirmwareUpdate_Details => ResourceManager.GetString("FirmwareUpdate_Details", Culture);
    }
}
