using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.SystemApi.Hardware;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// The top level object for interacting with system hardware through the SystemAPI.
    /// </summary>
    public interface IHardwareManager : IReadOnlyHardwareManager
    {
        /// <summary>
        /// Perform an action based on a username and password combination. A DeviceResource can tell the hardware manager what the username is.
        /// </summary>
        /// <param name="username">The username</param>
        /// <param name="password">The password</param>
        void Login(string username, string password);

        /// <summary>
        /// Saves the specified item to the remote configuration.
        /// </summary>
        /// <param name="itemId">The id of the item to save.</param>
        /// <param name="bagToSave">The new value of the bag to save on the remote.</param>
        /// <param name="callback">The callback to be invoked if the item is renamed.</param>
        /// <param name="userContext">The user context to pass into callback invocations.</param>
        SaveItemResult SaveItem(Guid itemId, PropertyBag bagToSave, SaveRenameCallback callback, object userContext);

        /// <summary>
        /// Searches the managed method system and asynchronously returns a list of SystemApiResources found
        /// </summary>
        /// <param name="firstRefreshOnly">If true, only the minimal set of items will be discovered.</param>
        /// <returns>A set of SystemApiResources for use when constructing a UI.</returns>
        Task<IEnumerable<SystemApiResource>> SearchForResourcesAsync(bool firstRefreshOnly);

        /// <summary>
        /// Creates a new item of the specified expert on the remote configuration asynchronously.
        /// </summary>
        /// <param name="expert">The expert to be used during item creation.</param>
        /// <param name="bagPrototype">The bag prototype to use when creating the item.</param>
        /// <param name="validateOnlyWithoutSaving">If true, this method will only verify the bagPrototype is
        /// valid and discover its supported attributes and status. The item will not be created and no configuration 
        /// changes will be saved to the target.</param>
        CreateItemResult CreateNewItem(string expert, PropertyBag bagPrototype, bool validateOnlyWithoutSaving);

        /// <summary>
        /// Gets a PropertyBag that encapsulates information about the specified item.
        /// </summary>
        /// <param name="itemId">The id of the item to get.</param>
        /// <returns>The PropertyBag with the item's properties on success or null on failure.</returns>
        PropertyBag GetItem(Guid itemId);

        /// <summary>
        /// Deletes the specified item, optionally deleting the item's children.
        /// </summary>
        /// <param name="itemId">The id of the item to delete.</param>
        /// <param name="mode">Specifies whether or not to delete child items as well.</param>
        /// <returns>A ResetDeleteItemResult that encapsulates the result of the delete.</returns>
        ResetDeleteItemResult DeleteItem(Guid itemId, DeleteMode mode);

        /// <summary>
        /// Resets the specified item.
        /// </summary>
        /// <param name="itemId">The id of the item to reset.</param>
        /// <param name="mode">Specifies how to perform the reset.</param>
        /// <returns>A ResetDeleteItemResult that encapsulates the result of the reset.</returns>
        ResetDeleteItemResult DiagnosticResetItem(Guid itemId, ResetMode mode);

        /// <summary>
        /// Performs self-tests on the specified item.
        /// </summary>
        /// <param name="itemId">The id of the item to perform a self-test on.</param>
        /// <param name="mode">Specifies what type of self-test to perform.</param>
        /// <returns>A HardwareOperationResult that encapsulates the result of the self-test.</returns>
        HardwareOperationResult DiagnosticSelfTestItem(Guid itemId, SelfTestMode mode);

        /// <summary>
        /// Performs self-calibration on the specified item.
        /// </summary>
        /// <param name="itemId">The id of the item to perform a self-calibration on.</param>
        /// <returns>A HardwareOperationResult that encapsulates the result of the self-calibration.</returns>
        HardwareOperationResult DiagnosticSelfCalibrateItem(Guid itemId);

        /// <summary>
        /// Update the firmware image on the specified device using a firmware image at the specified path.
        /// </summary>
        /// <param name="itemId">The id of the device to update.</param>
        /// <param name="firmwareFilePath">The path to the firmware image with which the device
        /// should be updated.</param>
        /// <param name="alwaysOverwrite">Specifies whether the firmware image at the specified path
        /// should be written to the device even if the image in the specified path is older than what the
        /// device currently has.</param>
        /// <returns>A HardwareOperationResult that encapsulates the result of the operation.</returns>
        HardwareOperationResult BeginFirmwareFileUpgrade(Guid itemId, string firmwareFilePath, bool alwaysOverwrite);

        /// <summary>
        /// Update the firmware image on the specified device using a firmware image of the specified version.
        /// </summary>
        /// <param name="itemId">The id of the device to update.</param>
        /// <param name="firmwareVersion">The version of the firmware image with which the device should be updated.</param>
        /// <param name="alwaysOverwrite">Specifies whether the firmware image associated with the specified
        /// version should be written to the device even if the associated image is older than what the
        /// device currently has.</param>
        /// <returns>A HardwareOperationResult that encapsulates the result of the operation.</returns>
        HardwareOperationResult BeginFirmwareVersionUpgrade(Guid itemId, string firmwareVersion, bool alwaysOverwrite);

        /// <summary>
        /// Erase the firmware image on the specified device.
        /// </summary>
        /// <param name="itemId">The id of the device for which the firmware image will be erased.</param>
        /// <returns>A HardwareOperationResult that encapsulates the result of the operation.</returns>
        HardwareOperationResult BeginFirmwareErase(Guid itemId);

        /// <summary>
        /// Update the firmware status of a specified hardware item.
        /// </summary>
        /// <param name="itemId">The id of the item to check firmware status on.</param>
        /// <returns>The status of the firmware</returns>
        FirmwareStatusResult CheckFirmwareUpdateStatus(Guid itemId);

        /// <summary>
        /// Update the underlying set of system resources to look for changes
        /// </summary>
        Task UpdateCacheWithExportAsync();

        /// <summary>
        /// Query all registered device expert details.
        /// </summary>
        /// <returns>The set of device expert details.</returns>
        IReadOnlyCollection<ExpertDetails> QueryExpertDetails();
    }
}
