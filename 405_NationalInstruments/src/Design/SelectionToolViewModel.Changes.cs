using System;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the selection members 351's subVI creation calls on the selection tool: a
    // batch of selection changes, selecting and deselecting by model element, and the selection written as copy text.
    public partial class SelectionToolViewModel
    {
        private int _selectionChangesDepth;

        /// <summary>
        /// Begins a batch of selection changes: the selection's outlines and its announcement to the edit control are
        /// brought up to date once, when the last batch begun ends.
        /// </summary>
        /// <returns>The batch; disposing it ends it.</returns>
        public IDisposable BeginSelectionChanges()
        {
            ++_selectionChangesDepth;
            return new SelectionChanges(this);
        }

        /// <summary>Selects the view model of an element (its designer's, made if need be); nothing when it has none.</summary>
        /// <param name="element">The element.</param>
        /// <param name="deselectOthers">Whether the other selected view models are deselected.</param>
        /// <param name="mode">How the element is selected.</param>
        public void SelectItem(Element element, bool deselectOthers, DesignerSelectionMode mode)
        {
            var viewModel = element == null ? null : Designer?.FindOrCreateViewModelForModel(null, element);
            if (viewModel != null)
            {
                SelectItem(viewModel, deselectOthers, mode);
            }
        }

        /// <summary>Takes the view model of an element out of the selection.</summary>
        /// <param name="element">The element.</param>
        public void DeselectItem(Element element)
        {
            DeselectItem(element == null ? null : Designer?.TryGetViewModelForModel(element));
        }

        /// <summary>
        /// Writes the selected elements as a merge script (the text a copy puts on the clipboard) that records the reason
        /// (<see cref="TryGetSerializationReason"/>); empty when nothing is selected.
        /// </summary>
        /// <param name="reason">Why the selection is written.</param>
        /// <returns>The merge script's text.</returns>
        public Task<string> SerializeSelectedItemsAsync(SerializationReason reason)
        {
            if (!CanCopy())
            {
                return Task.FromResult(string.Empty);
            }
            var builder = new MergeScriptBuilder(Designer.EditControl?.Host ?? Designer.Definition?.Host, MergeScriptType.CopyPaste);
            builder.AddElements(SelectedElements);
            builder.AddData(SerializationReasonMergeDataKey, reason.ToString());
            if (Designer.Definition != null)
            {
                builder.AddData(SourceModelDefinitionTypeTag, Designer.Definition.ModelDefinitionType.ToString());
            }
            return Task.FromResult(builder.ToString());
        }

        private sealed class SelectionChanges : IDisposable
        {
            private SelectionToolViewModel _owner;

            public SelectionChanges(SelectionToolViewModel owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                if (_owner != null && --_owner._selectionChangesDepth == 0)
                {
                    _owner.UpdateSelectionAdorner();
                }
                _owner = null;
            }
        }
    }
}
