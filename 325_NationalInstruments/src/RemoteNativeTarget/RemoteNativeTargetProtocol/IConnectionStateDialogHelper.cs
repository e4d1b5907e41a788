using System.Threading.Tasks;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides helper methods for showing dialogs that tell users that something went awry when trying to connect to a target.
    /// </summary>
    public interface IConnectionStateDialogHelper
    {
        /// <summary>
        /// Shows a dialog to the user letting them know that they are not allowed to connect to the target with the debugger.
        /// </summary>
        Task ShowConnectionNotPermittedDialogAsync();

        /// <summary>
        /// Shows a dialog to the user letting them know that the development machine's host name is identical to one of the targets' host names.
        /// </summary>
        Task ShowHostNameIsDuplicateDialogAsync();
    }
}
