using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Options for controlling manage software dialog behavior.
    /// </summary>
    public sealed class ManageSoftwareDialogOptions
    {
        /// <summary>
        /// Determines whether the manage software dialog should start on the base system image page.
        /// </summary>
        public bool StartOnBaseSystemImagePage { get; set; }

        /// <summary>
        /// If provided, firmware state will be targeted from this model instead of the display model.
        /// </summary>
        public IFirmwareUpdateModel? FirmwareModel { get; set; }
    }
}
