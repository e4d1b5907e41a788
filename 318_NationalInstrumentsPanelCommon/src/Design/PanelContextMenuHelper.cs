using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Windows.Controls;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Helper methods for creating panel context menu system.
    /// </summary>
    public static class PanelContextMenuHelper
    {
        /// <summary>
        /// Determines whether the selectable item of the event's view model source can be selected through the event's original source.
        /// </summary>
        /// <param name="args">The original context menu event args.</param>
        public static bool IsSelectable(CreateContextMenuRoutedEventArgs args)
        {
            // Returns false for null args, a null view model source, or a source with no
            // ISelectableItem service; only the first such service is consulted.
            if (args?.ViewModelSource != null)
            {
                var selectableItem = args.ViewModelSource.QueryService<ISelectableItem>().FirstOrDefault();
                if (selectableItem != null && selectableItem.IsSelectable(PlatformVisual.CastToVisual(args.OriginalSource)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A context menu is shown only when the edit control is writable and the document's envoy
        /// is supported under scope.
        /// </summary>
        public static bool CanShowContextMenu(IViewModel viewModel)
        {
            var editor = DesignerEditControl.GetDesigner(viewModel);
            bool isSupported = editor.DocumentEditor.Document.Envoy.IsSupportedUnderScope();
            return !editor.EditControl.IsReadOnly && isSupported;
        }
    }
}
