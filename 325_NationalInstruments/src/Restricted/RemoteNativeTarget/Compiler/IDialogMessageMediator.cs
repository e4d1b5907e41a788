using System;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Mediator that is used by different components of the deployment subsystem, that need to display UI to the user.
    /// It ensures that only one modal UI element is displayed at any given moment.
    /// </summary>
    /// <remarks>Existing restriction in the LabVIEW UI is that only one window can be 'HasDialogFocus'.</remarks>
    internal interface IDialogMessageMediator
    {
        /// <summary>
        /// Raised when a user requests to display a one button dialog.
        /// </summary>
        event EventHandler<OneButtonDialogRequestEventArgs> OneButtonDialogRequest;

        /// <summary>
        /// Raised when a user requests to display a two button dialog.
        /// </summary>
        event EventHandler<TwoButtonDialogRequestEventArgs> TwoButtonDialogRequest;

        /// <summary>
        /// Raised when a user requests to display a three button dialog.
        /// </summary>
        event EventHandler<ThreeButtonDialogRequestEventArgs> ThreeButtonDialogRequest;

        /// <summary>
        /// Raised when a user requests to display a details dialog.
        /// </summary>
        event EventHandler<DetailsDisplayDialogRequestEventArgs> DetailsDisplayDialogRequest;

        /// <summary>
        /// Raised when a user dialog has been opened.
        /// </summary>
        event EventHandler UserDialogOpenedRequest;

        /// <summary>
        /// Raised when a user dialog has been closed.
        /// </summary>
        event EventHandler UserDialogClosedRequest;
    }
}
