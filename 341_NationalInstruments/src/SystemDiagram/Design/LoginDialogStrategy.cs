/*
 * Shows the login dialog modally for the given view model, owned by the edit site's window when a
 * site is supplied, with no owner otherwise.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class LoginDialogStrategy
    {
        /// <summary>
        /// Virtual so a derived strategy can replace how the dialog is shown; the returned task is
        /// already complete once ShowModal returns.
        /// </summary>
        public virtual Task ShowLoginDialogAsync(LoginViewModel viewModel, DocumentEditSite? site)
        {
            new LoginDialog(viewModel).ShowModal(site?.RootVisual.Window);
            return Task.CompletedTask;
        }
    }
}
