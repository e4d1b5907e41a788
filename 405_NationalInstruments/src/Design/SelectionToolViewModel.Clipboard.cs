using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the document commands of a designer's selection (Copy, Cut, Paste, Delete), which the selection tool
    // binds on its visual (part 318's menu editor takes the Paste binding off for its own paste).
    public partial class SelectionToolViewModel
    {
        /// <summary>How far from the designer's corner a paste goes when the pointer is not over the designer.</summary>
        public const float PasteOffset = 20;

        private UIPosition? _pointerPosition;

        /// <summary>Gets the clipboard format of the designer's content (its editor's).</summary>
        private string ClipboardDataFormat => Designer?.EditControl?.EditorInfo?.ClipboardDataFormat;

        private bool IsEditable => Designer?.EditControl?.IsReadOnly != true;

        /// <summary>Puts the selection on the clipboard as a merge script, in the format of the designer's content.
        /// Returns whether it did.</summary>
        public bool CopySelection()
        {
            var format = ClipboardDataFormat;
            if (string.IsNullOrEmpty(format) || !CanCopy())
            {
                return false;
            }
            var builder = new MergeScriptBuilder(Designer.EditControl?.Host ?? Designer.Definition?.Host, MergeScriptType.CopyPaste);
            builder.AddElements(SelectedElements);
            PlatformClipboard.SetData(format, builder.ToString());
            return true;
        }

        /// <summary>Copies the selection, then deletes it in one user transaction. Returns whether it did.</summary>
        public bool CutSelection()
        {
            return CanDeleteSelection() && CopySelection() && DeleteSelection("Cut");
        }

        /// <summary>Gets the clipboard converter of the designer's edit control (its own or a service of it), or null.</summary>
        private IClipboardDataConverter ClipboardDataConverter => (Designer?.EditControl as IQueryService)?.QueryService<IClipboardDataConverter>().FirstOrDefault();

        /// <summary>Gets whether the clipboard holds content of the designer's format that can be pasted, or the
        /// designer's edit control converts the clipboard's content.</summary>
        public bool CanPaste()
        {
            var format = ClipboardDataFormat;
            return IsEditable && TransactionManager != null && !string.IsNullOrEmpty(format) && (PlatformClipboard.ContainsData(format) || ClipboardDataConverter != null);
        }

        /// <summary>Pastes the clipboard's content through the designer's placement tool, in one user transaction, at
        /// the pointer when it is over the designer, else at the designer's corner offset by <see cref="PasteOffset"/>;
        /// the placement is told as a paste. The edit control's converter is asked first: its merge script is pasted
        /// (none when it refuses the content), and the clipboard's content of the designer's format when it converts
        /// nothing. Returns the elements pasted.</summary>
        public IReadOnlyList<Element> Paste()
        {
            var canPaste = CanPaste();
            var conversion = canPaste ? ClipboardDataConverter?.ConvertClipboardData(Designer.EditControl.Host ?? Designer.Definition?.Host, ClipboardDataFormat) : null;
            var mergeScript = conversion != null ? conversion.MergeScript?.Root.ToString() : canPaste ? PlatformClipboard.GetData(ClipboardDataFormat) as string : null;
            if (string.IsNullOrEmpty(mergeScript))
            {
                return new List<Element>();
            }
            var placementTool = PlacementViewModel.GetPlacementTool(Designer) ?? new PlacementViewModel();
            placementTool.IsCopyPaste = true;
            return placementTool.Place(Designer, mergeScript, GetCurrentPastePosition());
        }

        /// <summary>Gets where a paste places its content: at the pointer when it is over the designer, else at the designer's
        /// corner offset by <see cref="PasteOffset"/> (381's diagram control pastes text as a comment there).</summary>
        /// <returns>The point, in designer coordinates.</returns>
        public SMPoint GetCurrentPastePosition() =>
            _pointerPosition is UIPosition pointer ? PlaceElementHelpers.GetDesignerPoint(Designer, pointer) : new SMPoint(PasteOffset, PasteOffset);

        /// <summary>Gets whether any selected element can be deleted.</summary>
        public bool CanDeleteSelection() => IsEditable && DocumentCommands.GetDeletableElements(_selectedItems).Any();

        /// <summary>Deletes the selected elements that can be deleted, in one user transaction (the document's Delete
        /// command). Returns whether it did.</summary>
        public bool DeleteSelection() => DeleteSelection(DocumentCommands.DeleteTransactionDescription);

        private bool DeleteSelection(string description) => DeleteItems(_selectedItems.ToList(), description);

        /// <summary>Deletes the selection (<see cref="DeleteSelection()"/>) as an action: 341's system designer hands it to its
        /// delete command.</summary>
        public void DeleteSelectedItems() => DeleteSelection();

        /// <summary>Cuts the selection (<see cref="CutSelection"/>) as an action: 341's system designer hands it to its cut
        /// command.</summary>
        public void CutSelectedItems() => CutSelection();

        /// <summary>Deletes the given view models' elements that can be deleted, in one user transaction, and drops them
        /// from the selection (341's table deletes its selected rows through it). Returns whether it did.</summary>
        /// <param name="items">The view models.</param>
        /// <returns>Whether elements were deleted.</returns>
        public bool DeleteItems(IEnumerable<IViewModel> items) => DeleteItems(items, DocumentCommands.DeleteTransactionDescription);

        private bool DeleteItems(IEnumerable<IViewModel> items, string description)
        {
            var elements = IsEditable ? DocumentCommands.DeleteElements(items, description) : new List<Element>();
            if (elements.Count == 0)
            {
                return false;
            }
            _selectedItems.RemoveAll(viewModel => elements.Contains((viewModel as IElementViewModel)?.Element));
            UpdateSelectionAdorner();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BindDocumentCommands(PlatformVisual view)
        {
            var bindings = view.GetCommandBindings();
            bindings.Add(new CommandBinding(DocumentCommands.Copy, (sender, e) => CopySelection(), (sender, e) => e.CanExecute = CanCopy() && !string.IsNullOrEmpty(ClipboardDataFormat)));
            bindings.Add(new CommandBinding(DocumentCommands.Cut, (sender, e) => CutSelection(), (sender, e) => e.CanExecute = CanCopy() && CanDeleteSelection() && !string.IsNullOrEmpty(ClipboardDataFormat)));
            bindings.Add(new CommandBinding(DocumentCommands.Paste, (sender, e) => Paste(), (sender, e) => e.CanExecute = CanPaste()));
            bindings.Add(new CommandBinding(DocumentCommands.Delete, (sender, e) => DeleteSelection(), (sender, e) => e.CanExecute = CanDeleteSelection()));
            bindings.Add(new CommandBinding(DocumentCommands.CleanupDiagram, (sender, e) => CleanupDiagram(), (sender, e) => e.CanExecute = IsEditable && Designer?.RootModel is Diagram));
        }

        /// <summary>Cleans up the designer's diagram (the diagram editors' clean-up command, Ctrl+U): the whole diagram is
        /// laid out through the auto-layout facade its model gives.</summary>
        private void CleanupDiagram()
        {
            var diagram = (Diagram)Designer.RootModel;
            diagram.Host.GetSharedExportedValue<AutoLayoutManager>().DoLayoutAsync(diagram, Enumerable.Empty<Content>(), AsyncTaskPriorityHelpers.UserInitiatedOrInheritedPriority);
        }
    }
}
