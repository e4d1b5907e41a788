using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.UI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Edit control that shows a protected-document watermark instead of the VI content.
    /// </summary>
    public class VIEmptyEditControl : DocumentEditControl
    {
        /// <summary>
        /// The unique ID for the diagram edit control.
        /// </summary>
        /// <remarks>You only need to specify a UniqueID if an element implements IInplaceEditorParent.  If an
        /// element implements IInplaceEditorParent, then UniqueID must be specified and can be used to find the document
        /// in the IShellDocumentService.  For elements that don't implement IInplaceEditorParent, UniqueID must be
        /// specified correctly so that it can be used for logging.</remarks>
        public const string UniqueId = "NI.VI.VIEmptyEditor";


        /// <summary>
        /// Used for element specific initialization.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The document is cast to VIDocument, so this control only works when opened on a VI
            // document; any other document type throws here.
            Panel backgroundPanel = ((VIDocument)EditorInfo.Document).CreateWatermarkPanel(Designer, LocalizedStrings.VIDocument_IsProtected);
            // The watermark panel gets the root diagram background so the protected view looks
            // like an empty diagram rather than a blank window.
            backgroundPanel.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;

            // Replacing Content means no diagram or panel editor is ever hosted for this document;
            // only the watermark is shown.
            Content = backgroundPanel;
        }

        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // The disposables returned by both calls scope the commands below to the document
            // toolbar's left group, so they must stay nested in this order.
            using (ShellCommands.AddDocumentToolBarContent(context))
            using (context.AddGroup(ShellToolBar.LeftGroupCommand))
            {
                // Run, pause and abort are routed through this control so a protected VI can still
                // be executed and debugged even though its content is hidden.
                context.Add(DebuggingCommands.Run.RouteThroughDesigner(this), ShellToolBarButtonVisualFactory.NoMask);
                context.Add(DebuggingCommands.Pause.RouteThroughDesigner(this));
                context.Add(DebuggingCommands.Abort.RouteThroughDesigner(this), ShellToolBarButtonVisualFactory.NoMask);
                VIDocument.CreateRecordingCommandContentCore(this, context);
            }
        }
    }
}
