/*
 * Shows a VI document as a centered watermark message instead of its diagram or panel, using the
 * localized protected-VI text. Initialize builds the watermark with the VIDocument extension
 * CreateWatermarkPanel and makes it the whole content. CreateCommandContentForDocument adds
 * debugging commands to the document toolbar's left group, each routed through this control.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class to represent empty VI shown in a tab.
    /// </summary>
    public class VIEmptyEditControl : DocumentEditControl
    {
        /// <summary>
        /// Unique ID for VIEmptyEditControl.
        /// </summary>
        public const string UniqueId = "NI.VI.VIEmptyEditor";

        /// <summary>
        /// Initializes the instance of VIEmptyEditControl.
        /// </summary>
        protected override void Initialize()
        {
            // The base initialization runs before EditorInfo and Designer are read.
            base.Initialize();
            // The direct cast throws InvalidCastException if the editor's document is not a
            // VIDocument.
            var viDocument = (VIDocument)EditorInfo.Document;
            // Designer may be null. In that case CreateWatermarkPanel does not bind the panel's
            // size to the scroll viewer's viewport, and the panel keeps its default layout.
            Panel watermarkPanel = viDocument.CreateWatermarkPanel(Designer, LocalizedStrings.VIDocument_IsProtected);
			// This replaces the transparent background that CreateWatermarkPanel sets, so the area
			// matches a root diagram.
			watermarkPanel.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;
			Content = watermarkPanel;
		}

        /// <inheritdoc/>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);
            // The nested using scopes make the commands added inside them go into the document
            // toolbar content and its left group, and each scope ends when it is disposed.
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // Run and Abort are added with ShellToolBarButtonVisualFactory.NoMask, while
                    // Pause and the other commands use the default visual.
                    context.Add(DebuggingCommands.Run.RouteThroughDesigner(this), ShellToolBarButtonVisualFactory.NoMask);
                    context.Add(DebuggingCommands.Pause.RouteThroughDesigner(this));
                    context.Add(DebuggingCommands.Abort.RouteThroughDesigner(this), ShellToolBarButtonVisualFactory.NoMask);
                    // Puts a separator next to Abort, which splits run control from the execution
                    // highlighting and wire value commands.
                    context.Add(CommandHelpers.CreateAdjacentCommand(CommandHelpers.SeparatorItem,
                                                             DebuggingCommands.Abort,
                                                             true));
                    context.Add(DebuggingCommands.HighlightExecution.RouteThroughDesigner(this));
                    context.Add(DebuggingCommands.RetainWireValues.RouteThroughDesigner(this));
                    // A second separator follows RetainWireValues and closes the group.
                    context.Add(CommandHelpers.CreateAdjacentSeparator(DebuggingCommands.RetainWireValues));
                }
            }
        }
    }
}
