using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Base class of view models: reports its property changes, and ties a view model to the visuals that present it
    /// through the attached ViewModel property.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IWeakEventListener, IViewModel
    {
        /// <summary>
        /// The attached property that holds the view model of a visual.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.RegisterAttached("ViewModel", typeof(IViewModel), typeof(ViewModelBase), new PropertyMetadata(null));

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Initializes a new instance of the <see cref="ViewModelBase"/> class.</summary>
        protected ViewModelBase()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ViewModelBase"/> class over the model it presents
        /// (212's compare result view models present their compare results).</summary>
        /// <param name="model">The model.</param>
        protected ViewModelBase(object model)
        {
            Model = model;
        }

        /// <summary>Gets the model the view model presents, or null (a derived view model may set it once it has its model,
        /// as 259's package references view model does).</summary>
        public object Model { get; protected set; }

        /// <summary>
        /// Sets the view model of a visual.
        /// </summary>
        public static void SetViewModel(DependencyObject visual, IViewModel viewModel)
        {
            visual.SetValue(ViewModelProperty, viewModel);
        }

        /// <summary>
        /// Gets the view model set on the visual or, when it has none, on the nearest of its ancestors (visual parent,
        /// owner window, logical parent) that has one; null when none has.
        /// </summary>
        public static IViewModel GetNearestViewModel(PlatformVisual visual)
        {
            return visual.GetPseudoInheritedValue(ViewModelProperty) as IViewModel;
        }

        /// <summary>
        /// Gets or sets the view model that holds this one (its holder sets it; null at the root). View model factories
        /// (the common model's breakpoint condition factory) hand these view models out as <see cref="IViewModel"/>.
        /// </summary>
        public virtual IViewModel ParentViewModel { get; set; }

        /// <summary>
        /// Gets the view this view model is bound to (set by <see cref="BindToView"/>).
        /// </summary>
        public virtual PlatformVisual View
        {
            get
            {
                // A view model that makes its own view (351's event structure configuration dialog's) binds it the first
                // time its view is asked for.
                if (_view.IsEmpty && CreateViewHandler != null)
                {
                    BindToView(CreateViewHandler());
                }
                return _view;
            }
            private set
            {
                _view = value;
            }
        }

        private PlatformVisual _view;

        /// <summary>
        /// Gets or sets the factory of the view model's own view (the dialogs' view models set it), which
        /// <see cref="View"/> calls when no view is bound yet; null for a view model bound to a view made elsewhere.
        /// </summary>
        protected Func<PlatformVisual> CreateViewHandler { get; set; }

        /// <summary>
        /// Binds the view model to a view; overrides register their view-specific handlers after calling this.
        /// </summary>
        public virtual void BindToView(PlatformVisual view)
        {
            View = view;
        }

        /// <summary>
        /// Receives the events of the weak event managers the view model listens to; overrides handle theirs.
        /// </summary>
        /// <returns>Whether the event was handled; the base handles the property changes of
        /// <see cref="PropertyChangedEventManager"/> (through <see cref="HandlePropertyChanged"/>).</returns>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && e is PropertyChangedEventArgs args)
            {
                HandlePropertyChanged(sender, args);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when a property of an object the view model listens to through <see cref="PropertyChangedEventManager"/>
        /// changes; nothing by default.
        /// </summary>
        /// <param name="sender">The object whose property changed.</param>
        /// <param name="args">The change.</param>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
        }

        /// <summary>
        /// Raises PropertyChanged for the named property.
        /// </summary>
        protected virtual void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets a property's field and raises PropertyChanged for it when the value differs (the view models of 313, 338
        /// and 341 set their properties so).
        /// </summary>
        /// <typeparam name="T">The type of the property.</typeparam>
        /// <param name="field">The field of the property.</param>
        /// <param name="value">The new value.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>Whether the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }
    }
}
