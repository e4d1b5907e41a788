using System.Threading.Tasks;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Launches the remote system management dialogs (software, disk format, firmware update, feeds, password) for a system
    /// (written new from its callers, the launcher wrapper and the remote system management commands, which take it from
    /// the composition host; the dialogs themselves belong to the program that exports it).
    /// </summary>
    public interface IRemoteSystemDialogLauncher
    {
        /// <summary>Launches the manage-software dialog for the system.</summary>
        Task<MultistageDialogOperation> LaunchManageSoftwareDialogAsync(IRemoteSystemAccessInformation accessInformation, ManageSoftwareDialogOptions options);

        /// <summary>Launches the format-disk dialog for the system.</summary>
        Task<MultistageDialogOperation> LaunchFormatDiskDialogAsync(IRemoteSystemAccessInformation accessInformation);

        /// <summary>Launches the firmware update dialog for the system, with its firmware model.</summary>
        Task<MultistageDialogOperation> LaunchFirmwareUpdateDialogAsync(IRemoteSystemAccessInformation accessInformation, IFirmwareUpdateModel firmwareModel);

        /// <summary>Shows again the manage-software dialog that was hidden while its operation runs.</summary>
        Task<MultistageDialogOperation> ShowHiddenManageSoftwareDialogAsync(RemoteSystemAccessIdentifier identifier);

        /// <summary>Shows again the format-disk dialog that was hidden while its operation runs.</summary>
        Task<MultistageDialogOperation> ShowHiddenFormatDiskDialogAsync(RemoteSystemAccessIdentifier identifier);

        /// <summary>Shows again the firmware update dialog that was hidden while its operation runs.</summary>
        Task<MultistageDialogOperation> ShowHiddenFirmwareUpdateDialogAsync(RemoteSystemAccessIdentifier identifier);

        /// <summary>Forgets the completed operation of the given dialog type on the system.</summary>
        void CleanupCompletedOperation(RemoteSystemDialogTypes dialogType, RemoteSystemAccessIdentifier identifier);

        /// <summary>Launches the manage-feeds dialog for the system.</summary>
        Task LaunchManageFeedsDialogAsync(IRemoteSystemAccessInformation accessInformation);

        /// <summary>Launches the set-password dialog for the system.</summary>
        Task LaunchSetPasswordDialogAsync(IRemoteSystemAccessInformation accessInformation, SetPasswordDialogOptions options);
    }
}
