using System;
using System.Globalization;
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

        /// <summary>Shows the active edit control's zoom as a percentage in a text box; an entered percentage zooms it
        /// (kept between <see cref="DocumentEditControl.MinimumWindowZoom"/> and <see cref="DocumentEditControl.MaximumWindowZoom"/>).</summary>
        public static readonly ICommandEx Zoom = new ShellRelayCommand(ExecuteZoom, CanExecuteZoomText)
        {
            UniqueId = "Document.Zoom",
            LabelTitle = "Zoom"
        };

        private static bool CanExecuteZoomText(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var editControl = site?.ActiveDocumentEditor;
            if (editControl == null)
            {
                return false;
            }
            TextCommandParameter.SetText(parameter, Math.Round(editControl.WindowZoom * 100).ToString(CultureInfo.CurrentCulture) + "%");
            return editControl.ZoomEnabled;
        }

        private static void ExecuteZoom(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var editControl = site?.ActiveDocumentEditor;
            double percent;
            var text = TextCommandParameter.GetText(parameter)?.Trim().TrimEnd('%').Trim();
            if (editControl == null || !double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out percent) || percent <= 0)
            {
                return;
            }
            editControl.WindowZoom = Math.Max(DocumentEditControl.MinimumWindowZoom, Math.Min(DocumentEditControl.MaximumWindowZoom, percent / 100));
        }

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
