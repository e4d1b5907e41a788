using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Methods are virtual so the dialogs can be replaced, for example where no UI can be shown.
    /// </summary>
    internal class CachedSystemConnectorDialogStrategy
    {
        private readonly LoginDialogStrategy _loginDialogStrategy;
        private readonly DocumentEditSite _site;

        public CachedSystemConnectorDialogStrategy(
            LoginDialogStrategy loginDialogStrategy,
            
            DocumentEditSite site)
        {
            _loginDialogStrategy = loginDialogStrategy;
            _site = site;
        }

        public virtual async Task ShowCachedSystemConnectionStatusDialogAsync(CachedSystemConnectorStatusViewModel viewModel)
        {
            // Wait for the current UI operation to finish before opening our dialog.
            // This prevents the case where we attempt to show two dialogs at once.
            await Task.Yield();

            var dialog = new CachedSystemConnectorStatusDialog(viewModel);
            // ShowModal blocks until the dialog closes, so the returned task completes only then;
            // the Yield above makes the caller get the task before this blocks.
            dialog.ShowModal(_site?.RootVisual.Window);
        }

        public virtual Task ShowLoginDialogAsync(LoginViewModel viewModel) =>
            _loginDialogStrategy.ShowLoginDialogAsync(viewModel, _site);
    }
}
