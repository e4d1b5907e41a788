/*
 * Shows the dialog that tells the user a shared library document cannot be edited. The factory is
 * bound to the shared library model definition type and builds the service through
 * Host.CreateInstance. The service formats a resource message with the current product name and
 * shows it in a message box that has one OK button. The same product name is used as the caption.
 */
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SharedLibrary.Resources;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Foundation;

namespace NationalInstruments.Restricted.ExternalCode.SourceModel
{
    /// <summary>
    ///Singleton service to open a NIMessageBox saying that the library cannot be edited.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IDocumentNotEditableDialog))]
    [BindsToModelDefinitionType("SharedLibrary", "http://www.ni.com/ExternalCode")]
    class SharedLibraryCannotEditDialogServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<SharedLibraryCannotEditDialogService>();
        }

        sealed class SharedLibraryCannotEditDialogService : EnvoyService, IDocumentNotEditableDialog
        {
            /// <inheritdoc/>
            public void ShowCannotEditDialog(Envoy envoy)
            {
                string productName = Log.Global.ProductName;
                // The product name fills the placeholder in the resource string. The invariant
                // culture affects only how that argument is formatted.
                var messageBoxString = string.Format(CultureInfo.InvariantCulture, SharedLibraryCommandsDescriptions.ProductCannotOpenFile, productName);

                var messageBox = new NIMessageBox()
                {
                    MessageBoxText = messageBoxString,
                    Caption = productName,
                    Button = NIMessageBoxButton.OK,
                    HideCloseButton = false,
                    ShowInTaskbar = false,
                };

                // Show is called without an owner window, and the button result is ignored.
                messageBox.Show();
            }
        }
    }
}
