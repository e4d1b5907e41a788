using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The base of the view models of model elements: it holds the model, and is told of the property changes of the
    /// objects it listens to weakly (<see cref="PropertyChangedEventManager"/>) through <see cref="HandlePropertyChanged"/>.
    /// </summary>
    public partial class ElementViewModel : IElementViewModel, ISelectableItem, IWeakEventListener, IModelObserver
    {
        /// <summary>Initializes a new instance of the <see cref="ElementViewModel"/> class without a model; the model is
        /// given later through <see cref="AddElement"/>.</summary>
        public ElementViewModel()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ElementViewModel"/> class for a model.</summary>
        public ElementViewModel(Element model)
        {
            AddElement(model);
        }

        /// <summary>Initializes a new instance of the <see cref="ElementViewModel"/> class for a group of models (259's and
        /// 390's distribution view models): a view model of this designer shows one element (<see cref="IsMultiViewModel"/>
        /// is false), the group's first; an empty group gives a view model of no element.</summary>
        public ElementViewModel(System.Collections.Generic.IEnumerable<Element> models)
            : this(System.Linq.Enumerable.FirstOrDefault(models ?? System.Linq.Enumerable.Empty<Element>()))
        {
        }

        /// <summary>Gets the model.</summary>
        public object Model { get; protected set; }

        /// <inheritdoc />
        public Element Element
        {
            get { return Model as Element; }
            protected set { Model = value; }
        }

        private PlatformVisual _view;

        /// <inheritdoc />
        public event EventHandler<ViewChangedArgs> ViewChanged;

        /// <inheritdoc />
        public virtual PlatformVisual View
        {
            get
            {
                return _view;
            }

            set
            {
                if (_view != value)
                {
                    var oldView = _view;
                    _view = value;
                    OnViewChanged(new ViewChangedArgs(this, oldView, value));
                }
            }
        }

        /// <inheritdoc />
        public virtual bool Moveable => false;

        /// <summary>Gets whether the element can be moved into another container: one that can't be moved can't.</summary>
        public virtual bool Reparentable => Moveable;

        /// <inheritdoc />
        public virtual bool CanCopy => Element != null;

        /// <inheritdoc />
        public virtual bool ShowStandardSelectionAdorner => true;

        /// <inheritdoc />
        public virtual PlatformVisual GetSelectionVisual() => PlatformVisual.NullVisual;

        /// <summary>Gets whether a press on a visual of the item selects it: by default, any press does, unless the item
        /// was made unselectable (<see cref="SetSelectable"/>).</summary>
        /// <param name="source">The visual pressed.</param>
        /// <returns>Whether the item is selected by it.</returns>
        public virtual bool IsSelectable(PlatformVisual source) => _selectable;

        private bool _selectable = true;

        /// <summary>Sets whether a press on the item selects it (a tab page's inner canvas, a button's image are parts of
        /// their control and are not selected on their own).</summary>
        /// <param name="selectable">Whether the item can be selected.</param>
        public void SetSelectable(bool selectable)
        {
            _selectable = selectable;
        }

        /// <summary>
        /// Selects the selection again when it holds this view model or one of its parents, so that the selection
        /// takes the view models and visuals they have now (a child view model created after its parent was selected).
        /// </summary>
        public void Reselect()
        {
            var tool = SelectionToolViewModel.GetSelectionTool(View.AsFrameworkElement);
            for (var parent = ParentViewModel; tool == null && parent != null; parent = (parent as ElementViewModel)?.ParentViewModel)
            {
                tool = SelectionToolViewModel.GetSelectionTool(parent);
            }
            var selected = false;
            for (IViewModel item = this; tool != null && item != null && !selected; item = (item as ElementViewModel)?.ParentViewModel)
            {
                selected = tool.IsItemSelected(item);
            }
            if (selected)
            {
                var selection = tool.SelectedItems.ToList();
                tool.DeselectAll();
                tool.AddToSelection(selection);
            }
        }

        private IViewModel _parentViewModel;

        /// <inheritdoc />
        public IViewModel ParentViewModel
        {
            get => _parentViewModel;
            set
            {
                if (_parentViewModel != value)
                {
                    _parentViewModel = value;
                    OnParentViewModelChanged();
                }
            }
        }

        /// <summary>Called after the parent view model has changed; nothing by default.</summary>
        protected virtual void OnParentViewModelChanged()
        {
        }

        /// <summary>Gets this view model and its parent view models, nearest first.</summary>
        /// <returns>The view models.</returns>
        public System.Collections.Generic.IEnumerable<IViewModel> GetSelfAndAncestors()
        {
            for (IViewModel current = this; current != null; current = current.ParentViewModel)
            {
                yield return current;
            }
        }

        /// <summary>Gets the transaction manager of the model.</summary>
        public ITransactionManager TransactionManager => Element?.TransactionManager;

        /// <summary>Gets the notification manager of the element's model (to observe the element and others in it), or
        /// null outside a model.</summary>
        public IModelNotificationManager NotificationManager => Element?.GetModelNotificationManager();

        /// <summary>Gets the composition host of the model.</summary>
        public ICompositionHost Host => Element?.Host;

        private DesignerEditControlViewModel _editControl;

        /// <summary>Gets the designer that shows the view model: the one that made it, else the nearest of its parent
        /// view models that is a designer; null when none.</summary>
        public DesignerEditControlViewModel EditControl
        {
            get
            {
                for (IViewModel current = this; _editControl == null && current != null; current = current.ParentViewModel)
                {
                    if (current is DesignerEditControlViewModel designer)
                    {
                        return designer;
                    }
                    if (current != this && current is ElementViewModel parent && parent._editControl != null)
                    {
                        return parent._editControl;
                    }
                }
                return _editControl;
            }
            set { _editControl = value; }
        }

        /// <summary>
        /// Queries the services of the view model: the view model itself where it implements <typeparamref name="T"/>,
        /// else the service set on it (<see cref="SetService{T}"/>), else those of its element.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var self = this as T;
            return self != null ? new QueryResult<T>(self) : _services.OfType<T>().FirstOrDefault() is T service ? new QueryResult<T>(service) : Element?.QueryService<T>() ?? new QueryResult<T>(System.Linq.Enumerable.Empty<object>());
        }

        private readonly System.Collections.Generic.List<Element> _trackedElements = new System.Collections.Generic.List<Element>();

        /// <summary>Gives the view model an element: the first becomes its model; a later one (a view model that also
        /// tracks a related element, e.g. a parameter's diagram terminal) is observed beside it and listed in
        /// <see cref="Elements"/>, the model staying the first.</summary>
        protected virtual void AddElement(Element model)
        {
            if (Model == null)
            {
                Model = model;
            }
            else if (model != null && model != Model && !_trackedElements.Contains(model))
            {
                _trackedElements.Add(model);
                model.AddObserver(this);
            }
        }

        /// <summary>Called when the view model gets another visual; raises <see cref="ViewChanged"/>.</summary>
        protected virtual void OnViewChanged(ViewChangedArgs args)
        {
            ViewChanged?.Invoke(this, args);
        }

        /// <summary>Called when a property of an object the view model listens to (through the weak event managers)
        /// changes.</summary>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <summary>Gets the editing context of the view model's command content (the commands of selections of one
        /// context are shown together): its type's name by default.</summary>
        public virtual string EditingContext => GetType().FullName;

        /// <summary>Makes the context help services of the view model; none by default.</summary>
        public virtual void CreateContextHelpServices()
        {
        }

        /// <summary>Gets the full help id of a view model's element, made of its XML name (as the element's context help
        /// gives it); null without an element.</summary>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The help id.</returns>
        public static string CreateFullHelpIdForElement(IElementViewModel viewModel)
        {
            var name = viewModel?.Element?.XmlElementName;
            return name == null ? null : ContextualHelp.HelpCommonHelpers.CreateFullHelpId(name.NamespaceName, name.LocalName);
        }

        /// <summary>Called when a property of an observed element changed; nothing by default.</summary>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
        }

        /// <summary>Called when a component was added to an observed element; nothing by default.</summary>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>Called when a component was removed from an observed element; nothing by default.</summary>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>Called when an observed element left its model; by default the view model stops observing it.</summary>
        /// <returns>Whether it goes on observing the element.</returns>
        public virtual bool ModelDetached(Element modelElement)
        {
            return false;
        }

        /// <summary>Receives the events the view model listens to weakly: by default the property changes it handles in
        /// <see cref="HandlePropertyChanged"/>.</summary>
        /// <param name="managerType">The event manager's type.</param>
        /// <param name="sender">The source.</param>
        /// <param name="e">The event's data.</param>
        /// <returns>Whether the event was handled.</returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            var args = e as PropertyChangedEventArgs;
            if (managerType == typeof(PropertyChangedEventManager) && args != null)
            {
                HandlePropertyChanged(sender, args);
                return true;
            }
            return false;
        }
    }
}
