using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Main interface for client into X3.NET library.
    /// </summary>
    /// <remarks>
    /// This is the main API between different pieces of the 'system', where each of those pieces are not guaranteed to be
    /// running on the same machine (or even the same node).
    /// </remarks>
    public interface IClient : IClientBase, IFileSystemClient, IDisposable
    {
        /// <summary>
        /// Subscribers should stop issuing requests once this event fires.
        /// </summary>
        event EventHandler<ServerShutdownArgs> OnServerShutdown;
        event EventHandler<GetMainMenuArgs> OnGetMainMenu;
        event EventHandler<OpenFileFromShellArgs> OnOpenFileFromShell;
        event EventHandler<FileDialogFinishedEventArgs> OnFileDialogFinished;

        /// <summary>
        /// Begins an orderly shutdown. OnServerShutdown is the matching notification.
        /// </summary>
        void StartShutdown();
    }
}
