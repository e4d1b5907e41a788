/*
 * Builds a file-open dialog for PNG, BMP, JPG and SVG images, and applies a chosen image file to a
 * set of Boolean control models as one transaction. TransactImageContent takes the transaction
 * manager from the first element. It passes each element's image model, picked by the caller's
 * delegate, to ImageCommands together with the file, and commits only if that call succeeds. On a
 * UserVisibleException the transaction is not committed, and the message is shown in a box owned
 * by the edit site's window.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.LabVIEW.Design.Designer
{
    internal static class BooleanImageHelper
    {
        internal static Microsoft.Win32.OpenFileDialog CreateImageDialog()
        {
            // Two filter groups are joined by "|", raster images first and SVG second;
            // CheckFileExists rejects names of files that don't exist.
            return new Microsoft.Win32.OpenFileDialog
            {
                Filter = StringUtilities.MakeFileNameFilter(LocalizedStrings.BooleanRibbonCommands_ChangeContentGlyphDialogFileFilter, new[] { ".png", ".bmp", ".jpg" }) +
                         @"|" + StringUtilities.MakeFileNameFilter(LocalizedStrings.BooleanRibbonCommands_SvgFilesFilter, new[] { ".svg" }),
                Title = LocalizedStrings.BooleanRibbonCommands_ChangeContentGlyphDialogTitle,
                CheckFileExists = true
            };
        }

        internal static void TransactImageContent<TImageOwner>(IEnumerable<TImageOwner> elements,
            string description, System.Func<TImageOwner, ImageModel> getImageContent, string file,
            ICompositionHost host, DocumentEditSite site)
            where TImageOwner : BooleanControlModel
        {
            // An empty sequence returns before any transaction opens, because First() below would
            // throw on it.
            if (!elements.Any())
            {
                return;
            }
            // Every element shares the first element's transaction, so they all change in one
            // step; the using disposes it whether or not Commit ran.
            using (IActiveTransaction t = elements.First().TransactionManager.BeginTransaction(description))
            {
                try
                {
                    ImageCommands.SetEmbeddedImageDataOnModels(elements.Select(getImageContent), file);
                    t.Commit();
                }
                catch (UserVisibleException uve)
                {
                    // If no IUserInterface is exported, the exception is swallowed and no message
                    // is shown.
                    if (host.GetSharedExportedValue<IUserInterface>() != null)
                    {
                        NIMessageBox.Show(site.RootVisual.AsType<Window>(),
                            string.Format(System.Globalization.CultureInfo.CurrentCulture,
                            PlatformFramework.Resources.LocalizedStrings.ImageCommands_ErrorMessageFormat, uve.UserVisibleMessage),
                            PlatformFramework.Resources.LocalizedStrings.ImageCommands_ErrorMessageDialogTitle);
                    }
                }
            }
        }
    }
}
