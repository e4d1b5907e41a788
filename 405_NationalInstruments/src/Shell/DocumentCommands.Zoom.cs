using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Shell
{
    // Written new: the zoom commands that part 318's panel edit control offers on a context menu opened on a part that
    // can't be selected.
    public static partial class DocumentCommands
    {
        /// <summary>Zooms the active edit control in one step.</summary>
        public static readonly ICommandEx ZoomIn = new ShellRelayCommand(ExecuteZoomIn, CanExecuteZoom)
        {
            UniqueId = "Document.ZoomIn",
            LabelTitle = LocalizedStrings.DocumentCommands_ZoomIn
        };

        /// <summary>Zooms the active edit control out one step.</summary>
        public static readonly ICommandEx ZoomOut = new ShellRelayCommand(ExecuteZoomOut, CanExecuteZoom)
        {
            UniqueId = "Document.ZoomOut",
            LabelTitle = LocalizedStrings.DocumentCommands_ZoomOut
        };

        private static bool CanExecuteZoom(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site?.ActiveDocumentEditor?.ZoomEnabled == true;
        }

        private static void ExecuteZoomIn(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            site?.ActiveDocumentEditor?.ZoomIn();
        }

        private static void ExecuteZoomOut(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            site?.ActiveDocumentEditor?.ZoomOut();
        }
    }
}
