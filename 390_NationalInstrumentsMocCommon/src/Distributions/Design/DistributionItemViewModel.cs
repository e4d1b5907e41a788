using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Base class for items in a distribution.
    /// </summary>
    public abstract class DistributionItemViewModel : DistributionElementViewModel, IExtendSelectionSupport
    {
        /// <summary>
        /// Gets the item's display name that will be rendered in the UI.
        /// </summary>
        public abstract string DisplayName { get; }

        /// <summary>
        /// Gets the icon for the item.
        /// </summary>
        public abstract ImageSource Icon { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected DistributionItemViewModel(Element element) 
            : base(element)
        {
        }

        /// <summary>
        /// Gets the <see cref="Element"/> associated with this <see cref="DistributionItemViewModel"/>.
        /// </summary>
        public Element AssociatedItem => (Element)Model;
        
        /// <summary>
        /// Gets the <see cref="DistributionDefinition"/> associated with this <see cref="DistributionItemViewModel"/>.
        /// </summary>
        public DistributionDefinition DistributionDefinition => AssociatedItem?.Owner as DistributionDefinition;

        /// <summary>
        /// Gets the <see cref="DistributionViewModel"/> associated with this <see cref="DistributionItemViewModel"/>.
        /// </summary>
        public DistributionViewModel DistributionViewModel
            => EditControl.FindOrCreateViewModelForModel<DistributionViewModel>(null, DistributionDefinition);

        /// <summary>
        /// Gets an object representing a tooltip for this view model.
        /// </summary>
        public virtual object ToolTip => null;

        /// <summary>
        /// If the package has an error.
        /// </summary>
        public virtual bool HasError => false;

        /// <summary>
        /// If the package has a warning.
        /// </summary>
        public virtual bool HasWarning => false;

        /// <inheritdoc />
        public override bool ShowStandardSelectionAdorner => false;

        /// <summary>
        /// Gets whether the item is in its selection tool's selection (an item with no selection tool is not).
        /// </summary>
        public bool IsSelected => SelectionToolViewModel.GetSelectionTool(this)?.IsItemSelected(this) ?? false;

        /// <inheritdoc />
        public bool ControlKeyExtendsSelection
        {
            // Ctrl+click adds the item to the selection instead of replacing it.
            get { return true; }
        }

        /// <inheritdoc />
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);

            // A missing selection tool counts as not selected.
            bool isSelected = SelectionToolViewModel.GetSelectionTool(this)?.IsItemSelected(this) ?? false;
            // Only list view item visuals get their selection state synced; other visual types are
            // left unchanged.
            var listViewItem = view.AsType<System.Windows.Controls.ListViewItem>();
            if (listViewItem != null)
            {
                // The list view's selection is pushed from the selection tool when the view binds,
                // so a recycled container does not keep a stale highlight.
                listViewItem.IsSelected = isSelected;
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement,
            string propertyName,
            TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Model change notifications named HasError or HasWarning are re-raised on this view
            // model so that bindings refresh the overridable flags.
            if (propertyName == nameof(HasError))
            {
                NotifyPropertyChanged(nameof(HasError));
            }
            if (propertyName == nameof(HasWarning))
            {
                NotifyPropertyChanged(nameof(HasWarning));
            }
        }
    }
}
