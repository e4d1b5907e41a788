using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the selection hooks the menu editor's view models of part 318 override; the selection tool calls them
    // as it selects and deselects a view model (SelectionToolViewModel.SelectItem, DeselectItem).
    public partial class ElementViewModel
    {
        private bool? _visible;

        /// <summary>Gets whether the element is shown: a view element that is visible (part 318's LabelViewModel and
        /// ClusterViewModel read it), unless a view model set its own showing; setting it shows or collapses the view (341's
        /// system document view models follow their content's visibility so).</summary>
        public bool Visible
        {
            get
            {
                return _visible ?? (Element as IViewElement)?.Visible ?? false;
            }

            set
            {
                _visible = value;
                var view = View;
                if (!view.IsEmpty)
                {
                    view.Visibility = value ? PlatformVisibility.Visible : PlatformVisibility.Collapsed;
                }
                NotifyPropertyChanged(nameof(Visible));
            }
        }

        /// <summary>Gets whether the view model is in its designer's selection (341's card view models read it).</summary>
        public bool IsSelected => EditControl?.SelectionTool?.IsItemSelected(this) == true;

        /// <summary>Called when the selection tool selects the view model; by default it takes the selection.</summary>
        /// <param name="mode">How it is selected.</param>
        /// <param name="source">The visual pressed, or the null visual.</param>
        /// <param name="elementSelection">The selection it joins, or null.</param>
        /// <param name="position">Where the press was, or null.</param>
        /// <returns>Whether the view model is selected.</returns>
        public virtual bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            return true;
        }

        /// <summary>Called when the selection tool deselects the view model; nothing by default.</summary>
        /// <param name="wasHardSelected">Whether it was selected (not only shown as interacted with).</param>
        /// <param name="deselectSoftSelectionOnly">Whether only its soft selection goes.</param>
        public virtual void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
        }
    }
}
