/*
 * Defines a shell command that opens a dialog for editing the HTML source of the active VI
 * document's front panel. The execute handler shows the dialog for the active VIDocument. The
 * can-execute handler enables the command only when the edit control is writable and the front
 * panel already has HTML source.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using System;
using System.Windows;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
    /// <summary>
    /// Commands related to the HtmlVIDocument
    /// </summary>
    public static class HtmlVIDocumentCommands
    {
        private static void OnEditHtmlSource(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Any other kind of active document is ignored.
            if (site.ActiveDocument is VIDocument doc)
            {
                var dlg = new HtmlSourceDialog(doc);
                // ShowDialog blocks until the user closes the dialog.
                dlg.ShowDialog();
            }
        }


        private static bool CanEditHtmlSource(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (site.ActiveDocument is VIDocument doc)
            {
                var fp = ((VirtualInstrument)doc.Definition).FrontPanel;
                // A missing edit control counts as read-only, so the command stays disabled; a
                // null or empty SourcePanelHtml also disables it.
                return !(site.EditControl?.IsReadOnly ?? true) && !String.IsNullOrEmpty(fp.SourcePanelHtml);
            }
            return false;
        }

        /// <summary>
        /// Edit Html Source Command
        /// </summary>
        public static readonly ICommandEx EditHtmlSourceCommand =
            new ShellRelayCommand(OnEditHtmlSource, CanEditHtmlSource)
        {
            UniqueId = "NI.HtmlVIDocumentCommands:EditHtmlSource",
            LabelTitle = LocalizedStrings.EditHtmlSourceCommandTitle,
            SmallImageSource = NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(VIDocument), "Resources/EditHtmlSource_16x24.xml"))
        };
    }
}
