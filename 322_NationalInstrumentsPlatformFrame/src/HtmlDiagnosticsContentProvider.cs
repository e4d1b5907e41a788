using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>Adds the HTML diagnostic tools to the configuration pane of a document.</summary>
    [PartMetadata("ExportIdentifier", "{F5AF74FC-9D73-47B3-960B-9BF8AA829522}")]
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    public class HtmlDiagnosticsContentProvider : PushCommandContent
    {
        /// <summary>Command that invokes the tab for the <see cref="DiagnosticsConfigurationPaneToolWindowType"/></summary>
        public static readonly ICommandEx HtmlDiagnosticsTabCommand = new ShellRelayCommand
                                                                {
                                                                    LabelTitle = "HTML Diagnostics",
                                                                    UniqueId = "{7B4ED3BC-CF75-4994-9D5E-26A4BA71DB06}",
                                                                };

        /// <summary>
        /// Creates the tools within the document context's.
        /// </summary>
        /// <param name="context">The command presentation context</param>
        /// <param name="document">The document that is scoped for the commands.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Run the base content first; the HTML tools are added after it.
            base.CreateCommandContentForDocument(context, document);

            // Documents without a host get no HTML diagnostic content.
            if (document.Host != null)
            {
                // Every exported IHtmlDiagnosticTool adds its own content, in export order, inside
                // the HTML Diagnostics tab.
                var tools = document.Host.GetExports<IHtmlDiagnosticTool>();
                // process of adding the commands.
                using (context.AddConfigurationPaneContent(HtmlDiagnosticsTabCommand))
                {
                    foreach (var tool in tools)
                    {
                        tool.Value.CreateCommandContentForHtmlDiagnosticTools(context, document);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tool window that hosts the HTML diagnostics configuration pane.
    /// </summary>
    [Export(typeof(IToolWindowType))]
    [ExportMetadata("UniqueID", DiagnosticsConfigurationPaneToolWindowType.WindowIdValue)]
    // A ViewType is how to describe a tool window in data or how to clone a tool window to move it to different monitors.
    [Name(typeof(DiagnosticsConfigurationPaneToolWindowType))]
    [ExportMetadata("SmallImagePath", "")]
    [ExportMetadata("LargeImagePath", "")]
    [ExportMetadata("DefaultCreationTime", ToolWindowCreationTime.OnApplicationStartup)]
    [ExportMetadata("DefaultCreationMode", ToolWindowCreationMode.Pinned)]
    [ExportMetadata("DefaultLocation", ToolWindowLocation.Right)]
    [ExportMetadata("AssociatedDocumentType", "")]
    [ExportMetadata("Weight", 0.5)]
    [ExportMetadata("ShouldSerialize", false)]
    [ExportMetadata("VisibleInApplicationMenu", VisibilityOption.Visible)]
    [PartMetadata("ExportIdentifier", "{F5AF74FC-9D73-47B3-960B-9BF8AA829522}")]
    public class DiagnosticsConfigurationPaneToolWindowType : ToolWindowType
    {
        /// <summary>This <see cref="Guid"/> has to match what is in the attribute properties above for the ExportMetadata</summary>
        public readonly static Guid WindowId = new Guid(WindowIdValue);

        /// <summary> The string version of the static Guid </summary>
        public const string WindowIdValue = "{7B4ED3BC-CF75-4994-9D5E-26A4BA71DB06}";

        /// <summary> Just like <see cref="DocumentType"/>, this class defines how to uniquely clone an instance of an <see cref="IToolWindowViewModel"/></summary>
        /// <param name="editSite">The edit site object for the tool window.</param>
        /// <returns> A tool window instance. </returns>
        public override IToolWindowViewModel CreateToolWindow(ToolWindowEditSite editSite)
        {
            // The pane is tied to HtmlDiagnosticsTabCommand, whose UniqueId equals WindowIdValue,
            // so the content that HtmlDiagnosticsContentProvider adds under that command shows up
            // in this window.
            return
                new DynamicConfigurationPaneViewModel(editSite,
                                                      HtmlDiagnosticsContentProvider.
                                                          HtmlDiagnosticsTabCommand);
        }
    }
}
