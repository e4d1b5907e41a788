using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the selection of single view models (a tree's rows rather than a surface's visuals), which the menu
    // editor of part 318 selects through, and the hooks its selection tool overrides.
    public partial class SelectionToolViewModel
    {
        /// <summary>Selects a view model: with <paramref name="deselectOthers"/> it becomes the selection alone; a
        /// hard selection goes through <see cref="HardSelectItem"/>. The view models are told (Select, Deselect).</summary>
        /// <param name="item">The view model.</param>
        /// <param name="deselectOthers">Whether the other selected view models leave the selection.</param>
        /// <param name="mode">How it is selected.</param>
        public void SelectItem(IViewModel item, bool deselectOthers, DesignerSelectionMode mode)
        {
            if (item == null)
            {
                return;
            }
            if (deselectOthers)
            {
                foreach (var other in _selectedItems.Where(selected => selected != item).ToList())
                {
                    DeselectItem(other);
                }
            }
            if (mode.IsHardSelect && item is IElementViewModel elementViewModel)
            {
                HardSelectItem(elementViewModel, HardSelectionOptions.None);
            }
            else if (!_selectedItems.Contains(item))
            {
                _selectedItems.Add(item);
                (item as ElementViewModel)?.Select(mode, default(PlatformVisual), new ElementSelection(SelectedElements), default(UIPosition));
                UpdateSelectionAdorner();
            }
        }

        /// <summary>Adds a view model to the selection as selected (not only interacted with) and tells it.</summary>
        /// <param name="selectableItem">The view model.</param>
        /// <param name="options">How it is selected.</param>
        /// <returns>Whether it is selected.</returns>
        protected virtual bool HardSelectItem(IElementViewModel selectableItem, HardSelectionOptions options)
        {
            if (selectableItem == null)
            {
                return false;
            }
            if (!_selectedItems.Contains(selectableItem))
            {
                _selectedItems.Add(selectableItem);
            }
            (selectableItem as ElementViewModel)?.Select(DesignerSelectionMode.HardSelect, default(PlatformVisual), new ElementSelection(SelectedElements), default(UIPosition));
            UpdateSelectionAdorner();
            return true;
        }

        /// <summary>Selects a view model hard: alone, or added to the selection.</summary>
        /// <param name="item">The view model.</param>
        /// <param name="addToMultiSelection">Whether the other selected view models stay selected.</param>
        public void SelectItem(IViewModel item, bool addToMultiSelection)
        {
            SelectItem(item, !addToMultiSelection, DesignerSelectionMode.HardSelect);
        }

        /// <summary>Selects the view model of an element hard (its designer's, made if need be; a view model that forwards its
        /// selection gives its target): alone, or added to the selection. Nothing when the element has none.</summary>
        /// <param name="element">The element.</param>
        /// <param name="addToMultiSelection">Whether the other selected view models stay selected.</param>
        public void SelectItem(Element element, bool addToMultiSelection)
        {
            var viewModel = element == null ? null : Designer?.FindOrCreateViewModelForModel(null, element);
            viewModel = (viewModel as IForwardSelection)?.SelectionTargetViewModel ?? viewModel;
            if (viewModel != null)
            {
                SelectItem(viewModel, addToMultiSelection);
            }
        }

        /// <summary>Makes the view models of elements the selection (elements without one in the designer are skipped).</summary>
        /// <param name="elements">The elements.</param>
        public void SelectItems(IEnumerable<Element> elements)
        {
            var viewModels = (elements ?? Enumerable.Empty<Element>())
                .Select(element => Designer?.FindOrCreateViewModelForModel(null, element))
                .Where(viewModel => viewModel != null)
                .ToList();
            DeselectAll();
            AddToSelection(viewModels);
        }

        /// <summary>Adds a view model to the selection when it is not selected (hard or soft), else takes it out; a hard toggle
        /// always leaves it selected.</summary>
        /// <param name="item">The view model.</param>
        /// <param name="hard">Whether the selection is hard (and never taken out).</param>
        public void ToggleSelection(IViewModel item, bool hard)
        {
            if (item != null && _selectedItems.Contains(item) && !hard)
            {
                DeselectItem(item);
            }
            else
            {
                SelectItem(item, false, hard ? DesignerSelectionMode.HardSelect : DesignerSelectionMode.SoftSelect);
            }
        }

        /// <summary>Takes a view model out of the selection and tells it.</summary>
        /// <param name="item">The view model.</param>
        public void DeselectItem(IViewModel item)
        {
            if (item != null && _selectedItems.Remove(item))
            {
                (item as ElementViewModel)?.Deselect(true, false);
                UpdateSelectionAdorner();
            }
        }

        /// <summary>Hides the tool's adorners (the selection outlines and the movement handle), for a designer that shows
        /// its selection otherwise.</summary>
        public void HideAllAdorners()
        {
            var selectionAdorner = SelectionAdorner;
            if (selectionAdorner != null)
            {
                selectionAdorner.Visibility = Visibility.Collapsed;
            }
            if (!View.IsEmpty)
            {
                MovementAdorner.Visibility = Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// How <see cref="SelectionToolViewModel"/> hard selects a view model.
    /// </summary>
    [System.Flags]
    public enum HardSelectionOptions
    {
        /// <summary>The view model is selected as it is.</summary>
        None = 0,
    }
}
