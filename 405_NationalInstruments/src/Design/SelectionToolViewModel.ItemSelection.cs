using System;
using System.Runtime.CompilerServices;
using NationalInstruments.Restricted.Design;

namespace NationalInstruments.Design
{
    // Written new: the refresh a view model asks for when it is selected or deselected (VisualViewModel.UpdateSelection),
    // and the outline a view model shows in the selection adorner without being selected (300's hierarchy wires).
    public partial class SelectionToolViewModel
    {
        /// <summary>Gets the brush soft-selected elements are outlined with (362's axes draw their soft selection in it):
        /// the system's inactive selection colour.</summary>
        public static System.Windows.Media.Brush DefaultSoftSelectionBrush => System.Windows.SystemColors.InactiveSelectionHighlightBrush;

        /// <summary>Gets the brush hard-selected elements are outlined with (351's stacked sequence frames fill their resize
        /// thumbs with it): the system's selection colour.</summary>
        public static System.Windows.Media.Brush DefaultSelectionBrush => System.Windows.SystemColors.HighlightBrush;

        /// <summary>Shows the selection again, with the item shown as interacted with or not.</summary>
        /// <param name="item">The view model.</param>
        /// <param name="soft">Whether it is shown as interacted with.</param>
        internal void UpdateItemSelection(IElementViewModel item, bool soft)
        {
            UpdateSelectionAdorner();
            if (_selectionAdorner != null)
            {
                UpdateSoftSelection(item, soft);
            }
        }

        /// <summary>
        /// Outlines a view model in the selection adorner (its selection visual, or the standard rectangles) without adding
        /// it to the selection: 300's hierarchy wires show the path to the selected node so. Disposing the result takes
        /// the outline off again, unless the view model has been selected meanwhile. Nothing is outlined while the tool
        /// has no adorner (no visual).
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <param name="forceEdit">Whether an outline the view model already has is made anew (its selection visual is
        /// asked for again); else it is kept as it is.</param>
        /// <returns>The outline; disposing it takes it off.</returns>
        public IDisposable AddToSelectionAdorner(IElementViewModel viewModel, bool forceEdit)
        {
            if (viewModel != null && viewModel is ISelectableItem && SelectionAdorner != null)
            {
                ChangeOutline(viewModel, true, forceEdit);
            }
            return new SelectionAdornerOutline(this, viewModel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeOutline(IElementViewModel viewModel, bool add, bool forceEdit)
        {
            var adorner = _selectionAdorner as SelectionAdorner;
            if (adorner == null)
            {
                return;
            }
            if (!add || forceEdit)
            {
                adorner.RemoveFromSelection(viewModel);
                _outlinedItems.Remove(viewModel);
            }
            if (add)
            {
                adorner.AddToSelection(viewModel, false);
            }
        }

        private sealed class SelectionAdornerOutline : IDisposable
        {
            private SelectionToolViewModel _owner;
            private readonly IElementViewModel _viewModel;

            public SelectionAdornerOutline(SelectionToolViewModel owner, IElementViewModel viewModel)
            {
                _owner = owner;
                _viewModel = viewModel;
            }

            public void Dispose()
            {
                if (_owner != null && _viewModel != null && !_owner.IsItemSelected(_viewModel) && _owner._selectionAdorner != null)
                {
                    _owner.ChangeOutline(_viewModel, false, false);
                }
                _owner = null;
            }
        }
    }
}
