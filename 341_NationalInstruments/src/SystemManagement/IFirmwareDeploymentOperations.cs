using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The firmware operations a discovery back end runs on a device (written new: declared in no part; the System API
    /// back end's FirmwareDeploymentOperations exports it, the firmware commands' model runs them through the
    /// deployment manager, as <see cref="IProductDeploymentOperations"/> holds the device operations).
    /// </summary>
    public interface IFirmwareDeploymentOperations
    {
        /// <summary>
        /// Writes the firmware image file <see cref="FirmwareUpgradeInput.Firmware"/> names to the device.
        /// </summary>
        IDeploymentOperation<FirmwareUpgradeInput, FirmwareDeploymentResult> FirmwareFileUpgrade { get; }

        /// <summary>
        /// Writes the firmware of the version <see cref="FirmwareUpgradeInput.Firmware"/> names to the device.
        /// </summary>
        IDeploymentOperation<FirmwareUpgradeInput, FirmwareDeploymentResult> FirmwareVersionUpgrade { get; }

        /// <summary>
        /// Erases the firmware of the device, reporting its progress.
        /// </summary>
        IDeploymentOperation<IProgress<FirmwareDeploymentResult>, FirmwareDeploymentResult> FirmwareErase { get; }

        /// <summary>
        /// Reads the state of the device's firmware again.
        /// </summary>
        IDeploymentOperation<FirmwareDeploymentResult> UpdateFirmwareStatus { get; }

        /// <summary>
        /// Gives the folder, under the common firmware directory, that holds the device's firmware images.
        /// </summary>
        IDeploymentOperation<string> GetFirmwareSubDirectory { get; }
    }
}
