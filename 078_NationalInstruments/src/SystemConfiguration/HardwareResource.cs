using System;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Represent a P-XI, PCI, SCXI, SCC, or PXI/CompactPicmg resource, or a bus extender.
    /// </summary>
    /// <remarks>
    /// <para>Use a <see cref="HardwareResource"/> to configure the virtual or physical resource it represents.
    /// If you do not dispose of this <see cref="HardwareResource"/> object, you risk memory leaks.</para>
    /// </remarks>
    public abstract class HardwareResource : HardwareResourceBase
    {
        internal HardwareResource(SessionHandle sessionHandle, ResourceHandle handle)
            :  base(sessionHandle, handle)
        { }

        #region Universal Properties

        /// <summary>Specifies the manufacturer's product identification number.</summary>
        public virtual int ProductId
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyProductID); }
        }

        /// <summary>Specifies manufacturer's name for the product.</summary>
        public virtual string ProductName
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyProductName); }
        }

        /// <summary>Specifies the manufacturer's ID number.</summary>
        public int VendorId
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyVendorID); }
        }

        /// <summary>Specifies the manufacturer's name.</summary>
        public string VendorName
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyVendorName); }
        }

        /// <summary>Indicates the manufacturer's name revision number for the product.</summary>
        public virtual int ModelNameNumber
        {
            get { return GetIntegerProperty(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyModelName); }
        }

        /// <summary>Indicates the manufacturer's serial number.</summary>
        public virtual string SerialNumber
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertySerialNumber); }
        }

        /// <summary>Indicates the manufacturer's firmware revision for the hardware device.</summary>
        public virtual string FirmwareRevision
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyFirmwareRevision); }
        }

        /// <summary>Indicates whether the device is a first-party product; for dynamically enumerated devices.</summary>
        public bool IsNIProduct
        {
            get { return GetBoolProperty(NISysCfgResourcePropertyBoolean.NISysCfgResourcePropertyIsNIProduct); }
        }

        /// <summary>Indicates whether the device driver supports the firmware update service.</summary>
        public bool SupportsFirmwareUpdate
        {
            get { return GetBoolProperty(NISysCfgResourcePropertyBoolean.NISysCfgResourcePropertySupportsFirmwareUpgrade); }
        }

        /// <summary>Retrieves the file name pattern used for firmware updates.</summary>
        public string FirmwareFilePattern
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyFirmwareFilePattern); }
        }

        /// <summary>Specifies the device class name.</summary>
        public virtual string DeviceClass
        {
            get { return GetStringProperty(NISysCfgResourcePropertyString.NISysCfgResourcePropertyDeviceClass); }
        }
        
        internal int NumberOfAvailableFirmwareVersions
        {
            // Falls back to 0 on driver error, so devices without firmware version data yield an
            // empty AvailableFirmwareVersions array.
            get { return GetIntegerPropertyWithDefault(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNumberOfAvailableFirmwareVersions, 0); }
        }

        internal int NumberOfUserLeds
        {
            // Falls back to 0 on driver error, which makes UserLeds an empty collection for
            // devices without LEDs.
            get { return GetIntegerPropertyWithDefault(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNumberOfUserLEDs, 0); }
        }

        internal int NumberOfUserSwitches
        {
            // Falls back to 0 on driver error, which makes UserSwitches an empty collection for
            // devices without switches.
            get { return GetIntegerPropertyWithDefault(NISysCfgResourcePropertyU32.NISysCfgResourcePropertyNumberOfUserSwitches, 0); }
        }  
        
        /// <summary>
        /// Returns the firmware versions supported by the current version of the device driver.
        /// </summary>
        public string[] AvailableFirmwareVersions
        {
            get 
            {
                int numVersions = NumberOfAvailableFirmwareVersions;
                String[] firmwareVersions = new String[numVersions];

                for( int i = 0; i < numVersions; i++)
                {
                    firmwareVersions[i] = GetStringProperty(NISysCfgResourcePropertyStringIndexed.NISysCfgResourcePropertyAvailableFirmwareVersion, i);
                }

                return firmwareVersions;
            }
        }
        
        /// <summary>
        /// Returns the collection of <see cref="Led"/> objects for the resource.
        /// </summary>
        public LedCollection UserLeds
        {
            get { return new LedCollection(this); }
        }

        /// <summary>
        /// Returns the collection of <see cref="Switch"/> objects for the resource.
        /// </summary>
        public SwitchCollection UserSwitches
        {
            get { return new SwitchCollection(this); }
        }

        #endregion

        #region Commands

        /// <summary>Updates the device firmware with the contents of the specified firmware file and waits for the update operation to complete.</summary>
        /// <param name="firmwareFile">Specifies the complete file path for the firmware update file.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult UpdateFirmwareFromFile(String firmwareFile)
        {
            // Defaults: no forced overwrite, tasks are stopped automatically, and the call waits
            // for completion.
            return this.UpdateFirmwareFromFile(firmwareFile, false, true, true);
        }

        /// <summary>Updates the device firmware with the contents of the specified firmware file and waits for the update operation to complete.</summary>
        /// <param name="firmwareFile">Specifies the complete file path for the firmware update file.</param>
        /// <param name="alwaysOverwrite">Indicates whether the device driver updates the firmware with the specified version or file even if it matches the device's current firmware string.</param>
        /// <param name="autoStopTasks">Indicates whether the configuration server or sync server automatically stops tasks running on the device.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult UpdateFirmwareFromFile(String firmwareFile, bool alwaysOverwrite, bool autoStopTasks)
        {
            return this.UpdateFirmwareFromFile(firmwareFile, alwaysOverwrite, autoStopTasks, true);
        }

        /// <summary>Updates the device firmware with the contents of the specified firmware file and optionally waits for the update operation to complete.</summary>
        /// <param name="firmwareFile">Specifies the complete file path for the firmware update file.</param>
        /// <param name="alwaysOverwrite">Indicates whether the device driver updates the firmware with the specified version or file even if it matches the device's current firmware string.</param>
        /// <param name="autoStopTasks">Indicates whether the configuration server or sync server automatically stops tasks running on the device.</param>
        /// <param name="waitForOperationToFinish">Indicates whether this method waits for the update operation to complete before returning.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult UpdateFirmwareFromFile(String firmwareFile, bool alwaysOverwrite, bool autoStopTasks, bool waitForOperationToFinish)
        {
            // The null check runs before the disposed and validity checks, so a null path throws
            // ArgumentNullException even on a disposed object.
            if (firmwareFile == null)
            {
                throw ExceptionBuilder.ArgumentNull("firmwareFile");
            }

            ThrowExceptionIfResourceInvalid();

            FirmwareStatus firmwareStatus;
            IntPtr automationErrorMessagePointer;

            // The message pointer is marshaled and freed before the error check, so it is
            // released whether or not the native call fails.
            int error = NativeMethods.NISysCfgUpgradeFirmwareFromFile(
                    Handle,
                    firmwareFile,
                    autoStopTasks,
                    alwaysOverwrite,
                    waitForOperationToFinish,
                    out firmwareStatus,
                    out automationErrorMessagePointer);

            // With waitForOperationToFinish false, the returned status reflects only the start of
            // the update. Poll CheckFirmwareStatus for progress.
            string automationErrorMessage = SysCfgUtil.MarshalStringAndFree(automationErrorMessagePointer);
            ExceptionBuilder.CheckErrorAndThrow(error, SessionHandle);
            return new FirmwareStatusResult(firmwareStatus, automationErrorMessage);
        }

        /// <summary>Updates the device firmware with the contents of the specified firmware version and waits for the update operation to complete.</summary>
        /// <param name="firmwareVersion">Specifies the firmware version type to update.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult UpdateFirmwareVersion(String firmwareVersion)
        {
            // Same defaults as UpdateFirmwareFromFile: no forced overwrite, tasks are stopped
            // automatically, and the call waits for completion.
            return this.UpdateFirmwareVersion(firmwareVersion, false, true, true);
        }

        /// <summary>Updates the device firmware with the contents of the specified firmware version and waits for the update operation to complete.</summary>
        /// <param name="firmwareVersion">Specifies the firmware version type to update</param>
        /// <param name="alwaysOverwrite">Indicates whether the device driver updates the firmware with the specified version or file even if it matches the device's current firmware string.</param>
        /// <param name="autoStopTasks">Indicates whether the configuration server or sync server automatically stops tasks running on the device.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult UpdateFirmwareVersion(String firmwareVersion, bool alwaysOverwrite, bool autoStopTasks)
        {
            return this.UpdateFirmwareVersion(firmwareVersion, alwaysOverwrite, autoStopTasks, true);
        }

        /// <summary>Updates the device firmware with the contents of the specified firmware version and optionally waits for the update operation to complete.</summary>
        /// <param name="firmwareVersion">Specifies the firmware version type to update.</param>
        /// <param name="alwaysOverwrite">Indicates whether the device driver updates the firmware with the specified version or file even if it matches the device's current firmware string.</param>
        /// <param name="autoStopTasks">Indicates whether the configuration server or sync server automatically stops tasks running on the device.</param>
        /// <param name="waitForOperationToFinish">Indicates whether this method waits for the update operation to complete before returning.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult UpdateFirmwareVersion(String firmwareVersion, bool alwaysOverwrite, bool autoStopTasks, bool waitForOperationToFinish)
        {
            if (firmwareVersion == null)
            {
                throw ExceptionBuilder.ArgumentNull("firmwareVersion");
            }

            ThrowExceptionIfResourceInvalid();

            FirmwareStatus firmwareStatus;
            IntPtr automationErrorMessagePointer;

            // The native call takes autoStopTasks before alwaysOverwrite, the reverse of this
            // method's parameter order. Keep the arguments in the native order.
            int error = NativeMethods.NISysCfgUpgradeFirmwareVersion(
                    Handle,
                    firmwareVersion,
                    autoStopTasks,
                    alwaysOverwrite,
                    waitForOperationToFinish,
                    out firmwareStatus,
                    out automationErrorMessagePointer);

            string automationErrorMessage = SysCfgUtil.MarshalStringAndFree(automationErrorMessagePointer);
            ExceptionBuilder.CheckErrorAndThrow(error, SessionHandle);
            return new FirmwareStatusResult(firmwareStatus, automationErrorMessage);
        }

        /// <summary>Returns the status of a firmware update operation.</summary>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult CheckFirmwareStatus()
        {
            int percentComplete;
            return CheckFirmwareStatus(out percentComplete);
        }

        /// <summary>Returns the status of a firmware update operation.</summary>
        /// <param name="percentComplete">Indicates the percentage complete for the firmware update operation. Returns a value from 0 to 100.</param>
        /// <returns>A<see cref="FirmwareStatusResult"/> that indicates the result of the firmware update operation.</returns>
        public FirmwareStatusResult CheckFirmwareStatus(out int percentComplete)
        {
            ThrowExceptionIfResourceInvalid();

            FirmwareStatus firmwareStatus;
            IntPtr automationErrorMessagePointer;

            // percentComplete is written by the native call. The parameter docs describe it as
            // ranging from 0 to 100.
            int error = NativeMethods.NISysCfgCheckFirmwareStatus(
                    Handle,
                    out percentComplete,
                    out firmwareStatus,
                    out automationErrorMessagePointer);

            string automationErrorMessage = SysCfgUtil.MarshalStringAndFree(automationErrorMessagePointer);
            ExceptionBuilder.CheckErrorAndThrow(error, SessionHandle);
            return new FirmwareStatusResult(firmwareStatus, automationErrorMessage);
        }

        /// <summary>Deletes the hardware device from the system and removes any software configuration information.</summary>
        /// <param name="mode">
        ///		Specifies whether  to delete other software resources associated with the device.
        ///		This parameter accepts <see cref="DeleteMode"/> values.
        /// </param>
        public void DeleteResource(DeleteMode mode)
        {
            bool otherItemsDeleted;
            String detailedResult;
            DeleteResource(mode, out otherItemsDeleted, out detailedResult);
        }

        /// <summary>Deletes the hardware device from the system and removes any software configuration information.</summary>
        /// <param name="mode">
        ///		Specifies whether  to delete other software resources associated with the device.
        ///		This parameter accepts <see cref="DeleteMode"/> values.
        /// </param>
        /// <param name="otherItemsDeleted">
        ///		Indicates whether this method deleted  other software resources associated with the device.
        /// </param>
        /// <param name="detailedResult">
        ///		Returns detailed result information about the delete operation.
        /// </param>
        public void DeleteResource(DeleteMode mode, out bool otherItemsDeleted, out String detailedResult)
        {
            ThrowExceptionIfResourceInvalid();

            IntPtr detailedResultPointer;
            // DeleteMode is passed as its integer value, so enum values must match the native mode
            // codes.
            int error = NativeMethods.NISysCfgDeleteResource(Handle, (int)mode, out otherItemsDeleted, out detailedResultPointer);
            // The detailed result is freed before the error check so that the message can be
            // attached to the exception on failure.
            detailedResult = SysCfgUtil.MarshalStringAndFree(detailedResultPointer);
            ExceptionBuilder.CheckErrorAndThrow(error, SessionHandle, detailedResult);
        }
        #endregion
    }
}
