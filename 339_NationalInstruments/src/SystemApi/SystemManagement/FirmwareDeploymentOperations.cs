/*
 * Publishes five firmware deployment operations as a single shared MEF part. Each operation is a
 * DeploymentOperation built once in the constructor around a private static delegate. Four of them
 * unpack their input and forward it with the resource to the matching backend call.
 * GetFirmwareSubDirectory instead builds a relative path from the resource's property bag, using
 * the device class or the firmware device category plus hex-formatted model number and bus type.
 */
using System;
using System.Threading.Tasks;
using System.Globalization;
using System.ComponentModel.Composition;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// With the shared creation policy the container hands every importer the same instance, and
    /// the delegates keep no per-call state.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [Export(typeof(IFirmwareDeploymentOperations))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class FirmwareDeploymentOperations : IFirmwareDeploymentOperations
    {
        [ImportingConstructor]
        public FirmwareDeploymentOperations()
        {
            // The upgrade operations take a FirmwareUpgradeInput and erase takes a progress
            // reporter, while the last two take no input beyond the resource.
            FirmwareFileUpgrade = new DeploymentOperation<ISystemApiBackEnd, FirmwareUpgradeInput, FirmwareDeploymentResult>(ExecuteFirmwareFileUpgradeOperationAsync);
            FirmwareVersionUpgrade = new DeploymentOperation<ISystemApiBackEnd, FirmwareUpgradeInput, FirmwareDeploymentResult>(ExecuteFirmwareVersionUpgradeOperationAsync);
            FirmwareErase = new DeploymentOperation<ISystemApiBackEnd, IProgress<FirmwareDeploymentResult>, FirmwareDeploymentResult>(ExecuteFirmwareEraseOperationAsync);
            UpdateFirmwareStatus = new DeploymentOperation<ISystemApiBackEnd, FirmwareDeploymentResult>(ExecuteUpdateFirmwareStatusOperationAsync);
            GetFirmwareSubDirectory = new DeploymentOperation<ISystemApiBackEnd, string>(ExecuteGetFirmwareSubDirectoryAsync);
        }

        #region IFirmwareDeploymentOperations Members

        /// <inheritdoc />
        public IDeploymentOperation<FirmwareUpgradeInput, FirmwareDeploymentResult> FirmwareFileUpgrade { get; private set; }

        /// <inheritdoc />
        public IDeploymentOperation<FirmwareUpgradeInput, FirmwareDeploymentResult> FirmwareVersionUpgrade { get; private set; }

        /// <inheritdoc />
        public IDeploymentOperation<IProgress<FirmwareDeploymentResult>, FirmwareDeploymentResult> FirmwareErase { get; private set; }

        /// <inheritdoc />
        public IDeploymentOperation<FirmwareDeploymentResult> UpdateFirmwareStatus { get; private set; }

        /// <inheritdoc />
        public IDeploymentOperation<string> GetFirmwareSubDirectory { get; }

        private static Task<FirmwareDeploymentResult> ExecuteFirmwareFileUpgradeOperationAsync(ISystemApiBackEnd backend, IDiscoveryResource resource, ISystemModelContent discoveryContent, FirmwareUpgradeInput input)
        {
            // The input object is unpacked into the firmware, the overwrite flag and the progress
            // reporter for the backend.
            return backend.ExecuteFirmwareFileUpgradeAsync(resource, input.Firmware, input.AlwaysOverwrite, input.Progress);
        }

        private static Task<FirmwareDeploymentResult> ExecuteFirmwareVersionUpgradeOperationAsync(ISystemApiBackEnd backend, IDiscoveryResource resource, ISystemModelContent discoveryContent, FirmwareUpgradeInput input)
        {
            return backend.ExecuteFirmwareVersionUpgradeAsync(resource, input.Firmware, input.AlwaysOverwrite, input.Progress);
        }

        private static Task<FirmwareDeploymentResult> ExecuteFirmwareEraseOperationAsync(ISystemApiBackEnd backend, IDiscoveryResource resource, ISystemModelContent discoveryContent, IProgress<FirmwareDeploymentResult> progress)
        {
            // Erase takes its progress reporter directly as the operation input.
            return backend.ExecuteFirmwareEraseAsync(resource, progress);
        }

        private static Task<FirmwareDeploymentResult> ExecuteUpdateFirmwareStatusOperationAsync(ISystemApiBackEnd backend, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            return backend.ExecuteUpdateFirmwareStatusAsync(resource);
        }

        private static Task<string> ExecuteGetFirmwareSubDirectoryAsync(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            // An empty string is returned when there is no property bag or when neither the device
            // class nor the firmware category is present.
            string subdirectory = string.Empty;
            IReadOnlyPropertyBag deviceProperties = backEnd.GetBagForResource(resource);
            if (deviceProperties == null)
            {
                return Task.FromResult(subdirectory);
            }

            // The device class takes precedence over the firmware category. The class path adds
            // only the model number, while the category path needs both bus type and model number
            // or stays at the category alone. For example, category "C", bus type 5 and model
            // 30506 give "C", "05" and "772A" joined by LongPath.Combine.
            if (deviceProperties.ContainsProperty(AttributeTag.SystemDeviceClass))
            {
                // The property is cast directly, so it must be stored as a string or the cast
                // throws InvalidCastException.
                subdirectory = (string)deviceProperties[AttributeTag.SystemDeviceClass];
                if (deviceProperties.ContainsProperty(AttributeTag.ModelNumber))
                {
                    subdirectory = LongPath.Combine(subdirectory, CreateModelNumberString(deviceProperties));
                }
            }
            else if (deviceProperties.ContainsProperty(AttributeTag.FirmwareDeviceCategory))
            {
                subdirectory = (string)deviceProperties[AttributeTag.FirmwareDeviceCategory];
                if (deviceProperties.ContainsProperty(AttributeTag.ConnectsToBusType) &&
                    deviceProperties.ContainsProperty(AttributeTag.ModelNumber))
                {
                    subdirectory = LongPath.Combine(subdirectory, CreateBusTypeString(deviceProperties), CreateModelNumberString(deviceProperties));
                }
            }
            return Task.FromResult(subdirectory);
        }

        private static string CreateModelNumberString(IReadOnlyPropertyBag propertyBag)
        {
            // "X4" writes uppercase hex padded to at least four digits, so 255 gives "00FF";
            // values above 0xFFFF get more digits.
            return ((int)propertyBag[AttributeTag.ModelNumber]).ToString("X4", CultureInfo.InvariantCulture);
        }

        private static string CreateBusTypeString(IReadOnlyPropertyBag propertyBag)
        {
            // "X2" pads to two uppercase hex digits, so bus type 5 gives "05".
            return ((int)propertyBag[AttributeTag.ConnectsToBusType]).ToString("X2", CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
