using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (no part holds it): the base the panel parts' view models of non-visual UI components derive from.
    // Its view (an axis, a plot, a renderer, grid lines, a column) is no visual of its own: it is created by CreateView
    // and handed to the owning control's view model (AddComponent), or bound to a view the owning control's view made
    // (RebindView, 362's graphs); the model's properties are then applied to it (SetProperty), as VisualViewModel does
    // for a visual's view.

    /// <summary>
    /// The view model of a <see cref="UIComponentModel"/>: a part of a panel control that is not placed on its own (a
    /// plot, a scale, a column); the control's view shows it.
    /// </summary>
    public class NonVisualUIViewModel : ElementViewModel, IUIViewModel
    {
        private ViewEntry _entry;

        /// <inheritdoc />
        public event System.EventHandler<UIViewModelSelectEventArgs> Selected;

        /// <inheritdoc />
        public event System.EventHandler<UIViewModelDeselectEventArgs> Deselected;

        /// <summary>Raised once the view was put into its parent's view: never, the element has no view.</summary>
        public event System.EventHandler AddedToVisualTree
        {
            add { }
            remove { }
        }

        /// <summary>Takes the selection and tells its followers.</summary>
        /// <inheritdoc />
        public override bool Select(DesignerSelectionMode mode, Core.PlatformVisual source, SourceModel.ElementSelection elementSelection, Core.UIPosition position)
        {
            var selected = base.Select(mode, source, elementSelection, position);
            if (selected)
            {
                Selected?.Invoke(this, new UIViewModelSelectEventArgs(mode, source, elementSelection, position));
            }
            return selected;
        }

        /// <summary>Leaves the selection and tells its followers.</summary>
        /// <inheritdoc />
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
            Deselected?.Invoke(this, new UIViewModelDeselectEventArgs(wasHardSelected, deselectSoftSelectionOnly));
        }

        /// <summary>Initializes a new instance of the <see cref="NonVisualUIViewModel"/> class.</summary>
        /// <param name="model">The component shown.</param>
        public NonVisualUIViewModel(Element model)
            : base(model)
        {
            model?.AddObserver(this);
        }

        /// <summary>Gets the component's model (a UI model), as <see cref="VisualViewModel.Model"/> gives a visual's.</summary>
        public new UIModel Model => Element as UIModel;

        /// <summary>Gets the component's view (the object CreateView made or RebindView bound), or null.</summary>
        public object ProxiedElement { get; private set; }

        /// <summary>Gets or sets the entry of the view (whether the owner's view manages it).</summary>
        public ViewEntry Entry
        {
            get { return _entry ?? (_entry = new ViewEntry(false)); }
            set { _entry = value; }
        }

        /// <summary>Gets the skin types of the view: none by default.</summary>
        public virtual IEnumerable<System.Type> SkinTypes => Enumerable.Empty<System.Type>();

        /// <summary>Gets whether the model's properties are being applied to a new view.</summary>
        protected bool IsInitializingProxiedObject { get; private set; }

        /// <summary>Creates the component's view; none by default.</summary>
        /// <returns>The view, or null.</returns>
        public virtual object CreateView()
        {
            return null;
        }

        /// <summary>Creates the view if there is none yet and applies the model's properties to it.</summary>
        public void EnsureViewCreated()
        {
            if (ProxiedElement == null)
            {
                RebindView(CreateView());
            }
        }

        /// <summary>
        /// Binds the view model to a view (one the owner's view made, or a new one) and applies the model's properties to
        /// it.
        /// </summary>
        /// <param name="view">The view.</param>
        public void RebindView(object view)
        {
            ProxiedElement = view;
            if (view == null)
            {
                return;
            }
            var entry = Entry;
            entry.BindToView(view, view);
            InitializeProxiedObject(Element);
        }

        /// <summary>Called as the component's view is put into its owner's view; nothing by default (the owner adds the
        /// view: 219's HTML graphs add their components' elements to the editor's page themselves).</summary>
        protected virtual void OnAddedToVisualTree()
        {
        }

        /// <summary>Called when an interactive operation of the given kind starts on this view model; nothing by default.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public virtual void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
        }

        /// <summary>Called when an interactive operation of the given kind ends on this view model; nothing by default.</summary>
        /// <param name="kind">The kind of the operation.</param>
        public virtual void EndInteractiveOperation(InteractiveOperationKind kind)
        {
        }

        /// <summary>
        /// Applies every property of a model to the view (362's color scale pushes its changed markers so, outside a
        /// transaction); nothing when the model is no UI model.
        /// </summary>
        /// <param name="model">The model whose properties the view takes.</param>
        public void InitializeProxiedObject(Element model)
        {
            var uiModel = model as UIModel;
            if (uiModel == null)
            {
                return;
            }
            IsInitializingProxiedObject = true;
            try
            {
                foreach (var property in uiModel.AllPropertyExpressions.ToList())
                {
                    SetProperty(property.Key, uiModel.ImmediateValueOrDefault<object>(property.Key));
                }
            }
            finally
            {
                IsInitializingProxiedObject = false;
            }
        }

        /// <summary>
        /// Announces that the view of the model leaves its owner's view (362's graph tells so of a plot it removed): the
        /// designer's selection lets go of the view model, unless the view is taken out only to be put back
        /// (<paramref name="forReuse"/>, the older generation's re-add). This designer removes at once, so
        /// <paramref name="force"/> changes nothing.
        /// </summary>
        /// <param name="force">Whether the removal happens even while a drag is under way.</param>
        /// <param name="forReuse">Whether the view is put back.</param>
        protected void NotifyModelVisualRemoving(bool force, bool forReuse)
        {
            if (!forReuse)
            {
                EditControl?.SelectionTool?.DeselectItem(this);
            }
        }

        /// <summary>Sets a property of the view when there is one.</summary>
        /// <param name="identifier">The property.</param>
        /// <param name="value">The value.</param>
        public void UpdateViewProperty(PropertySymbol identifier, object value)
        {
            if (ProxiedElement != null)
            {
                SetProperty(identifier, value);
            }
        }

        /// <summary>Sets up a view that was just created (a derived view model hooks its events).</summary>
        /// <param name="view">The view.</param>
        protected virtual void InitializeView(object view)
        {
        }

        /// <summary>Applies a model property to the view; nothing by default.</summary>
        /// <param name="identifier">The property.</param>
        /// <param name="value">The value.</param>
        protected virtual void SetProperty(PropertySymbol identifier, object value)
        {
        }

        /// <summary>Binds the views of the component's own components (a plot's renderers) to their view models.</summary>
        public virtual void BindChildViewsToViewModels()
        {
        }

        /// <summary>Takes the view of a component of this component (a plot's renderer).</summary>
        /// <param name="componentViewModel">The component's view model.</param>
        public virtual void AddComponent(IUIViewModel componentViewModel)
        {
        }

        /// <summary>Lets go of the view of a component of this component.</summary>
        /// <param name="componentViewModel">The component's view model.</param>
        public virtual void RemoveComponent(IUIViewModel componentViewModel)
        {
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            var model = Element as UIModel;
            if (modelElement != Element || propertyName == null || model == null)
            {
                return;
            }
            var symbol = model.GetDefinedSymbolsForType(model.GetType()).FirstOrDefault(s => s.Name == propertyName);
            if (symbol != null)
            {
                UpdateViewProperty(symbol, model.ImmediateValueOrDefault<object>(symbol));
            }
        }

        /// <inheritdoc />
        public override void Removed()
        {
            base.Removed();
            Element?.RemoveObserver(this);
        }
    }
}
