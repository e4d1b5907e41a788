/*
 * Checks the selection tool's copy, paste and delete commands against a designer whose edit
 * control names the clipboard format. CreateTool builds a source file with the given components,
 * an initialized edit control and a designer over them, and selects all the components. A copy
 * must come before a paste, and the paste adds its elements as one transaction marked as a paste.
 * Delete respects the editor's read-only flag and can be undone in one step.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The document commands of a designer's selection: a copy puts the selection on the clipboard as a merge script in
    /// the editor's format, a paste merges it in one transaction told as a paste, a delete removes the
    /// selection in one undoable transaction.
    /// </summary>
    public class SelectionClipboardTests
    {
        /// <summary>
        /// Returns the file for counting undo entries, the root for checking components, the edit
        /// control for toggling read-only, and the tool holding the selection.
        /// </summary>
        private static (SourceFile file, MergeableViewDefinition root, DocumentEditControl editControl, SelectionToolViewModel tool) CreateTool(params Element[] components)
        {
            // Keeps clipboard data inside the process, so tests do not rely on the system
            // clipboard.
            PlatformClipboard.InternalOnly = true;
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PlacedElementFactory), typeof(PlacedViewModelProvider)));
            var root = new MergeableViewDefinition();
            var file = SourceFile.Create(host, root);
            // Adds the components in a top-level transaction, so undo counts are taken after it.
            file.TransactionManager.TransactTopLevel("Create", TransactionPurpose.User, () =>
            {
                foreach (var component in components)
                {
                    root.AddComponent(component);
                }
            });
            var editControl = new DocumentEditControl();
            // ClipboardDataFormat is the format the copy is stored under and the paste reads back.
            editControl.Initialize(new DocumentEditControlInfo<DocumentEditControl>("Test.Editor", null, root, "Editor", null, null, null) { ClipboardDataFormat = "NI.Test.Designer" }, null);
            var designer = new DesignerEditControlViewModel(editControl) { Definition = root };
            var tool = new SelectionToolViewModel(designer);
            // Every component passed in is selected, so copy and delete act on all of them.
            tool.SelectItems(components.Select(e => (IViewElementViewModel)designer.FindOrCreateViewModelForModel(null, e)));
            return (file, root, editControl, tool);
        }

        [Fact]
        public void ACopiedSelectionIsPastedInOneTransactionToldAsAPaste()
        {
            var original = new TestViewElement(new SMRect(10, 10, 10, 10));
            var (file, root, _, tool) = CreateTool(original);
            // Nothing has been copied yet, so there is nothing to paste.
            Assert.False(tool.CanPaste());
            var undoCount = file.TransactionManager.UndoList.Count;

            Assert.True(tool.CopySelection());
            var pasted = Assert.Single(tool.Paste());

            // The paste is a new element added after the original, not the original moved.
            Assert.Equal(new Element[] { original, pasted }, root.Components);
            // The pointer is not over the designer: the paste goes to its corner, offset.
            Assert.Equal(new SMRect(SelectionToolViewModel.PasteOffset, SelectionToolViewModel.PasteOffset, 10, 10), ((TestViewElement)pasted).Bounds);
            // Exactly one undo entry is added for the paste.
            Assert.Equal(undoCount + 1, file.TransactionManager.UndoList.Count);
            var placedWith = ((PlacedViewModel)tool.Designer.FindOrCreateViewModelForModel(null, pasted)).PlacedWith;
            // The pasted element's view model is told of the placement with IsPaste set, unlike a
            // drop from the palette.
            Assert.True(placedWith.IsPaste);
            Assert.Equal(PlacementStatus.Placed, placedWith.Status);
        }

        [Fact]
        public void DeleteRemovesTheSelectionInOneUndoableTransactionUnlessTheEditorIsReadOnly()
        {
            var a = new TestViewElement(new SMRect(0, 0, 10, 10));
            var b = new TestViewElement(new SMRect(20, 0, 10, 10));
            var (file, root, editControl, tool) = CreateTool(a, b);
            var undoCount = file.TransactionManager.UndoList.Count;

            editControl.IsReadOnly = true;
            Assert.False(tool.CanDeleteSelection());
            // While the editor is read-only the delete returns false and both components stay.
            Assert.False(tool.DeleteSelection());
            Assert.Equal(2, root.Components.Count());

            editControl.IsReadOnly = false;
            Assert.True(tool.DeleteSelection());
            Assert.Empty(root.Components);
            // The deleted items are also taken out of the selection.
            Assert.Empty(tool.SelectedItems);
            Assert.Equal(undoCount + 1, file.TransactionManager.UndoList.Count);
            // One undo brings both elements back in their order.
            Assert.True(file.TransactionManager.Undo());
            Assert.Equal(new Element[] { a, b }, root.Components);
        }
    }
}
