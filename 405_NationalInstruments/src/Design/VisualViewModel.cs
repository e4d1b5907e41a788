using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (PlatformFramework's view model of a panel element, which no part held): the members its derived view
    // models in the panel parts (318, 219, 362, 381) call.

    /// <summary>
    /// The view model of a <see cref="VisualModel"/> in a designer: it observes its model, so its bounds and the other
    /// model properties follow the model, and pushes each changed property to the view it makes
    /// (<see cref="SetProperty"/>).
    /// </summary>
    public partial class VisualViewModel : ViewElementParentViewModel, IUIViewModel, INotifyPropertyChanged
    {
        private static readonly string[] BoundsPropertyNames = { "Left", "Top", VisualModel.WidthPropertyName, VisualModel.HeightPropertyName };

        /// <summary>Initializes a new instance of the <see cref="VisualViewModel"/> class; it observes
        /// <paramref name="model"/> (in its model's notification manager) from now on.</summary>
        /// <param name="model">The model shown.</param>
        public VisualViewModel(Element model)
            : base(model)
        {
            model?.AddObserver(this);
        }

        /// <summary>Gets the visual model shown.</summary>
        public new VisualModel Model => Element as VisualModel;

        /// <summary>Gets or sets the bounds of the element: its model's.</summary>
        public SMRect Bounds { get => Model?.Bounds ?? default(SMRect); set { if (Model != null) Model.Bounds = value; } }

        /// <summary>Gets the control the view model made for its model (<see cref="CreateView"/>), or null before it is made.</summary>
        public object ProxiedElement { get; private set; }

        /// <summary>Gets the smallest size the view can be given: the model's minimum size.</summary>
        public virtual SMSize ViewMinimumSize => Model?.MinimumSize ?? SMSize.Empty;

        /// <inheritdoc />
        public override SMSize MinimumSize => ViewMinimumSize;

        /// <summary>Gets the kind of the context palette opened on the element: an element's.</summary>
        public override ContextPaletteType PaletteType => ContextPaletteType.Element;

        /// <inheritdoc />
        public virtual IEnumerable<System.Type> SkinTypes => Enumerable.Empty<System.Type>();

        /// <summary>Gets whether the configuration pane shows the documentation the user wrote for the element's data
        /// (351's panel selection helper skips an element that answers false); true unless a view model says otherwise.</summary>
        public virtual bool ShowUserCreatedDocumentation => true;

        /// <summary>Makes the control that shows the model; a view model of an element with no control of its own gives
        /// null.</summary>
        /// <returns>The control, or null.</returns>
        public virtual object CreateView()
        {
            return null;
        }

        /// <summary>Makes the view once: the control of <see cref="CreateView"/> in its editing presenter, with the model's
        /// properties set on it.</summary>
        public void EnsureViewCreated()
        {
            if (ProxiedElement == null)
            {
                CreateVisualControl((ParentViewModel as VisualViewModel)?.View ?? PlatformVisual.NullVisual);
            }
        }

        /// <summary>Shows <paramref name="value"/> as the value of <paramref name="identifier"/> in the view.</summary>
        /// <param name="identifier">The model's property.</param>
        /// <param name="value">The value.</param>
        public void UpdateViewProperty(PropertySymbol identifier, object value)
        {
            if (ProxiedElement != null)
            {
                SetProperty(identifier, value);
            }
        }

        /// <summary>
        /// Called when a property of the model changed: the view gets the new value, and the view model tells its own
        /// listeners of the property (and of <see cref="Bounds"/> when a side moved).
        /// </summary>
        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement != Element || propertyName == null)
            {
                return;
            }
            var symbol = Model?.GetDefinedSymbolsForType(Model.GetType()).FirstOrDefault(s => s.Name == propertyName);
            if (symbol != null)
            {
                UpdateViewProperty(symbol, Model.ImmediateValueOrDefault<object>(symbol));
            }
            NotifyPropertyChanged(propertyName);
            if (BoundsPropertyNames.Contains(propertyName))
            {
                NotifyPropertyChanged(nameof(Bounds));
            }
        }

        /// <summary>Adds the view model's header to the configuration pane; nothing by default.</summary>
        /// <param name="context">The pane's content.</param>
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Drops a palette item on the element; by default the element takes none.</summary>
        /// <param name="paletteViewModel">The item dropped.</param>
        /// <param name="position">Where.</param>
        /// <returns>Whether the element took the item.</returns>
        public override Task<bool> DropElementAsync(IPaletteItemViewModel paletteViewModel, UIPosition position)
        {
            return Task.FromResult(false);
        }

        /// <summary>Called after the parent view model has changed: a view model given a parent again (its model came
        /// back, by an undo say) observes its model again.</summary>
        protected override void OnParentViewModelChanged()
        {
            base.OnParentViewModelChanged();
            if (ParentViewModel != null)
            {
                Element?.AddObserver(this);
            }
        }

        /// <summary>Called as the view is put into its parent's view, before <see cref="PostAddedToVisualTree"/>; nothing by
        /// default.</summary>
        protected internal virtual void OnAddedToVisualTree()
        {
        }

        /// <summary>Gets when the element takes the elements dragged over it: a panel element takes none unless it is a
        /// layout control (<see cref="LayoutControlViewModel"/>).</summary>
        public override ReparentingStyle ReparentingStyle => ReparentingStyle.Disabled;

        /// <inheritdoc />
        public event System.EventHandler<UIViewModelSelectEventArgs> Selected;

        /// <inheritdoc />
        public event System.EventHandler<UIViewModelDeselectEventArgs> Deselected;

        /// <inheritdoc />
        public event System.EventHandler AddedToVisualTree;

        /// <summary>Called once the view was put into its parent's view: its followers are told.</summary>
        public override void PostAddedToVisualTree()
        {
            AddedToVisualTree?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>Takes the selection and tells its followers.</summary>
        /// <inheritdoc />
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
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

        /// <summary>Called before the view is taken out of its parent's view; nothing by default.</summary>
        public virtual void PreRemovedFromVisualTree()
        {
        }

        /// <summary>Called when the element left the designer: the view model stops observing its model.</summary>
        public override void Removed()
        {
            Element?.RemoveObserver(this);
            if (_entry?.ProxiedElement != null)
            {
                DoRemoveProxiedObject(_entry);
            }
        }

        /// <summary>Makes the view: the control of <see cref="CreateView"/> in its editing presenter, with every property
        /// the model sets pushed to it.</summary>
        /// <param name="parent">The parent's view.</param>
        /// <returns>The view, or <see cref="PlatformVisual.NullVisual"/> when the model has no control.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            var control = CreateView() as DependencyObject;
            if (control == null)
            {
                return PlatformVisual.NullVisual;
            }
            ProxiedElement = control;
            var view = CreateEditingPresenter(new PlatformVisual(control));
            ShowView(control, view);
            return view;
        }

        // The view becomes the model's: bound to its entry, and given the values the model holds.
        private void ShowView(DependencyObject control, PlatformVisual view)
        {
            View = view;
            Entry.BindToView(control, view.Visual);
            IsInitializingProxiedObject = true;
            foreach (var property in Model.AllPropertyExpressions)
            {
                SetProperty(property.Key, Model.ImmediateValueOrDefault<object>(property.Key));
            }
            SetProperty(VisualModel.LeftSymbol, Model.Left);
            SetProperty(VisualModel.TopSymbol, Model.Top);
            SetProperty(VisualModel.WidthSymbol, Model.Width);
            SetProperty(VisualModel.HeightSymbol, Model.Height);
            IsInitializingProxiedObject = false;
        }

        /// <summary>Wraps the control in the element that the designer places; by default the control itself.</summary>
        /// <param name="proxiedElement">The control.</param>
        /// <returns>The visual placed.</returns>
        protected virtual PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            return proxiedElement;
        }

        /// <summary>
        /// Sets a property of the model on the view: the position on the parent canvas, the size, the visibility and the
        /// font; derived view models set the properties of their control.
        /// </summary>
        /// <param name="identifier">The model's property.</param>
        /// <param name="value">Its value.</param>
        protected virtual void SetProperty(PropertySymbol identifier, object value)
        {
            var view = ProxiedElement as FrameworkElement;
            if (view == null)
            {
                return;
            }
            switch (identifier.Name)
            {
                case "Left":
                    Canvas.SetLeft(View.AsFrameworkElement ?? view, System.Convert.ToDouble(value));
                    break;
                case "Top":
                    Canvas.SetTop(View.AsFrameworkElement ?? view, System.Convert.ToDouble(value));
                    break;
                case VisualModel.WidthPropertyName:
                    view.Width = System.Convert.ToDouble(value);
                    break;
                case VisualModel.HeightPropertyName:
                    view.Height = System.Convert.ToDouble(value);
                    break;
                case "Visible":
                    view.Visibility = value is bool visible && !visible ? Visibility.Collapsed : Visibility.Visible;
                    break;
                case "Enabled":
                    view.IsEnabled = !(value is bool enabled) || enabled;
                    break;
                case "Font":
                    SetViewFontFromModel();
                    break;
            }
        }

        /// <summary>Sets the model's font on the view's control.</summary>
        protected virtual void SetViewFontFromModel()
        {
            var control = ProxiedElement as Control;
            var font = Model?.Font;
            if (control != null && font != null)
            {
                control.FontFamily = font.AsWpfFontFamily;
                control.FontSize = font.AsWpfFontSize;
                control.FontStyle = font.AsWpfFontStyle;
                control.FontWeight = font.AsWpfFontWeight;
            }
        }
    }
}
