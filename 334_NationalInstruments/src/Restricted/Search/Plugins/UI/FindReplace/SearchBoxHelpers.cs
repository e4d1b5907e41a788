/*
 * Static helpers the find bar uses to seed a search from the editor. They read the single selected
 * element, the active editor's root element, a search-box label for an element, and a label plus
 * search type read from clipboard text. Each helper returns null or an empty string when there is
 * nothing usable, such as no edit site, no active editor, no single selection or unrecognised
 * clipboard text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Search;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    internal static class SearchBoxHelpers
    {
        public const string SearchBoxTag = "Search";

        internal static Element? SingleSelectedElement(DocumentEditSite? editSite)
        {
            // Without an active editor this stays null and is still passed to GetSelectionTool.
            IViewModel? activeDesigner = null;

            if (editSite is not null
                && editSite.ActiveDocumentEditor is { } activeDocumentEditor)
            {
                activeDesigner = DesignerEditControl.GetActiveDesigner(activeDocumentEditor);
            }

            var selectionTool = SelectionToolViewModel.GetSelectionTool(activeDesigner);

            Element? selectedElement;
            // Gives null unless exactly one item is selected. Zero items or several items both
            // give null.
            if (selectionTool is null || selectionTool.SelectedItems is null || selectionTool.SelectedItems.Count() != 1)
            {
                selectedElement = null;
            }
            else
            {
                selectedElement = selectionTool.SelectedElements.First();
            }
            return selectedElement;
        }

        internal static Element? GetActiveEditorRoot(DocumentEditSite? editSite)
        {
            if (editSite is not null && editSite.ActiveDocumentEditor is { } activeDocumentEditor)
            {
                var rootElement = activeDocumentEditor.EditorInfo.RootElement;
                // If the editor's root is not itself an editor root, the first editor root found
                // in its hierarchy is used. The locking manager guarding that walk is disposed
                // when the method returns.
                if (rootElement.IsRootElementForEditor())
                {
                    return rootElement;
                }
                using var hierarchyLockingManager = new SourceModelHierarchyLockingManager();
                return rootElement.GetEditorRootElements(hierarchyLockingManager).FirstOrDefault();
            }

            return null;
        }

        internal static string GetElementLabel(Element element)
        {
            if (element is null)
            {
                return string.Empty;
            }
            // Decorations use their content text, and UIModel and Node elements use their
            // documentation instance name. Every other element type yields an empty string.
            if (element is IDiagramDecoration diagramDecoration)
            {
                return diagramDecoration.DecorationContent;
            }
            if (element is UIModel || element is Node)
            {
                return element.Documentation.InstanceName;
            }

            return string.Empty;
        }

        internal static Tuple<string, string>? TryGetElementInfoFromClipboard(ICompositionHost host)
        {
            // The clipboard text is parsed as a merge script. Both the label tag and the
            // search-type tag must be present in its merge data.
            string? text = PlatformClipboard.GetText();
            try
            {
                if (text is not null)
                {
                    var mergeDataDict = MergeScript.FromString(text, host).MergeData;
                    if (mergeDataDict.TryGetValue(ElementSelection.ElementLabelTag, out string? labelStr) &&
                        mergeDataDict.TryGetValue(ElementSelection.ElementSearchTypeTag, out string? searchTypeStr))
                    {
                        return new Tuple<string, string>(labelStr, searchTypeStr);
                    }
                }
                // Reached when the clipboard has no text or either tag is missing. The two parse
                // exceptions below also map to null, while any other exception propagates.
                return null;
            }
            catch (InvalidParseException)
            {
                // If the Clipboard doesn't contain searchable information, return null.
                return null;
            }
            catch (XmlException)
            {
                // If the Clipboard doesn't contain searchable information, return null.
                return null;
            }
        }
    }
}
