using System;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the state of a remote system dialog operation.
    /// </summary>
    public interface IRemoteSystemDialogStateProvider : IDisposable
    {
        /// <summary>
        /// Gets the operation.
        /// </summary>
        MultistageDialogOperation Operation { get; }

        /// <summary>
        /// Gets the type of the dialog.
        /// </summary>
        RemoteSystemDialogTypes DialogType { get; }

        /// <summary>
        /// Gets the name of the system.
        /// </summary>
        string SystemName { get; }

        /// <summary>
        /// Gets the identifier of the system.
        /// </summary>
        RemoteSystemAccessIdentifier SystemIdentifier { get; }
    }
}
