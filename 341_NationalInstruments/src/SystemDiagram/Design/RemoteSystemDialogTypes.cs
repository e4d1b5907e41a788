using System;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The remote-system dialogs the launcher opens (written new: flags, as RemoteSystemDialogTypesExtensions.Includes
    /// tests them).
    /// </summary>
    [Flags]
    public enum RemoteSystemDialogTypes
    {
        ManageSoftware = 1,
        FormatDisk = 2,
        FirmwareUpdate = 4,
        ManageFeeds = 8,
        SetPassword = 16,
    }
}
