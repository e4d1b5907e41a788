using NationalInstruments.Core;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Media;
using System.Reflection;
using NationalInstruments.SourceModel.Modeling;
using MediaAnimation = System.Windows.Media.Animation;
using NationalInstruments.SourceModel.Shell;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Provides a base class for binding standard Silverlight elements to an element map. For best results, new implementations
    /// should strive to be as UI agnostic as possible. Particularly in the case of UserControls derived implementations,
    /// strive to reuse as many bindings as possible.
    /// 
    /// This class is primarily useful for implementing IElementWrappers because the specific position methods implement
    /// all the functionality necessary for moving the view element's position about a designer.
    /// </summary>
    public class ElementViewModel : INotifyPropertyChanged, IElementViewModel, IWeakEventListener
    {
        /// <summary>
        /// Defines the view model attach property.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.RegisterAttached("ViewModel", typeof(IElementViewModel), typeof(ElementViewModel), new PropertyMetadata(null));

        /// <summary>
        /// Constructs an ElementViewModel over a single view element.
        /// </summary>
        /// <param name="element"> The view element to bind to. </param>
        public ElementViewModel(Element element)
        {
            // AddElement rejects null and takes the transaction manager from the element, so a
            // view model built here always holds exactly one element.
            AddElement(element);
        }

        /// <summary>
        /// Constructs an ElementWrapper over many view elements.
        /// </summary>
        /// <param name="elements"> The view elements to bind to. </param>
        public ElementViewModel(IEnumerable<Element> elements)
        {
            // At least one element is required. Element, GetProperty and the derived Left, Top,
            // Width and Height all read the first element, so an empty set is rejected up front.
            if (!elements.Any())
            {
                throw new ArgumentException("Must have > 0 elements for ElementBindingHelper.", "elements");
            }

            // Each element is checked for null and must share one transaction manager. An element
            // with a different manager throws part-way, after the earlier elements were already
            // added. Duplicates are kept, so the same element passed twice counts as a multi view
            // model.
            elements.ForEach(element => AddElement(element));
        }

        /// <summary>
        /// Notifies when the children collection of any elements changes
        /// </summary>
        [SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event NotifyCollectionChangedEventHandler ChildrenCollectionChanged;

        /// <summary>
        /// Gets the elements represented by this view model.
        /// </summary>
        public IEnumerable<Element> Elements
        {
            get
            {
                return _elements;
            }
        }

        /// <summary>
        /// Is the element View model representing multiple elements
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "MultiView",
            Justification = "TODO")]
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi",
            Justification = "TODO")]
        public bool IsMultiViewModel
        {
            get
            {
                // Counts list entries, so a duplicated element also makes this true.
                return _elements.Count > 1;
            }
        }

        /// <summary>
        /// Is the elementViewModel representing a single element.
        /// </summary>
        public bool IsSingleViewModel
        {
            get
            {
                return _elements.Count == 1;
            }
        }

        /// <summary>
        /// Gets or sets the transaction manager this view model belongs to.
        /// TransactionManager can only be set once, and it when set will attach
        /// to manager events.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ElementViewModel",
            Justification = "TODO")]
        public ITransactionManager TransactionManager
        {
            get
            {
                return _transactionManager;
            }

            private set
            {
                // Assigning the same manager again does nothing, which is how every element after
                // the first passes through. Any change away from a non-null manager throws,
                // including a change to null, so all elements of one view model share one manager.
                if (_transactionManager != value)
                {
                    if (_transactionManager != null)
                    {
                        throw new InvalidOperationException(
                            "ElementViewModel can only watch element's inside a single transaction manager.");
                    }

                    _transactionManager = value;

                    // With a null manager nothing is subscribed, and a later element may still
                    // supply the manager.
                    if (_transactionManager != null)
                    {
                        // Both events come back through ReceiveWeakEvent.
                        AtomicActionCompleteEventManager.AddListener(TransactionManager, this);
                        TransactionStateChangedEventManager.AddListener(TransactionManager, this);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a TransformGroup that is used for performing the visual transform of the view
        /// for this.BindingSourceModel.
        /// </summary>
        public TransformGroup VisualTransforms
        {
            get
            {
                // Created lazily, and BindToView reuses the same instance, so transforms added
                // before a view is bound still reach it.
                if (_visualTransforms == null)
                {
                    _visualTransforms = new TransformGroup();
                }

                return _visualTransforms;
            }
        }

        /// <summary>
        /// Gets the IViewElement if the current model is a single element ElementViewModel
        /// and the element is an IViewElement. Will return null otherwise.
        /// </summary>
        public IViewElement ViewElement
        {
            get
            {
                return Element as IViewElement;
            }
        }

        /// <summary>
        /// Gets the visual this view model binds to.
        /// </summary>
        public FrameworkElement Visual
        {
            get
            {
                return _view;
            }
        }

        /// <summary>
        /// Gets the DesignerEditControl for the view and view bound to this element view model.
        /// </summary>
        public DesignerEditControl EditControl
        {
            get
            {
                // Looked up from the view once and then cached. It stays null until a view is
                // bound.
                if (_editControl == null && _view != null)
                {
                    _editControl = DesignerEditControl.GetDesigner(_view);
                }

                return _editControl;
            }
        }

        /// <summary>
        /// Gets the document editor the model is associated with.
        /// </summary>
        public DocumentEditControl DocumentEditor
        {
            get
            {
                if (EditControl != null)
                {
                    return EditControl.DocumentEditor;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the Style of this view.
        /// </summary>
        public Style Style
        {
            get
            {
                // Returns null when no view is bound or when Element is not an IViewElement.
                if (ViewElement != null && _view != null)
                {
                    // Get the template and facade and see if there's an applicable view-in-xaml resource
                    // for it
                    string template = ViewElement.Template;

                    // A null or empty template falls back to the key prefix "default".
                    if (string.IsNullOrEmpty(template))
                    {
                        template = "default";
                    }

                    Style resolvedStyle = null;

                    // A facade-specific style takes precedence over any type-based one. For
                    // template "default" and facade "F" the key is "default;F".
                    if (!string.IsNullOrEmpty(Element.Facade))
                    {
                        resolvedStyle = _view.TryFindResource(template + ";" + Element.Facade) as Style;
                    }

                    if (resolvedStyle == null)
                    {
                        Type currentType = Element.GetType();
                        // Walks from the element's own type up to System.Object and stops at the
                        // first match. A style keyed on a base type therefore applies to every
                        // derived type that lacks its own. For template "default" and a type A.B
                        // deriving directly from Element, the keys tried are "default;A.B", then
                        // "default;" plus Element's full name, and finally
                        // "default;System.Object".
                        while (resolvedStyle == null && currentType != null)
                        {
                            // Try to find a style associated with this element's type and template.  If we don't find one,
                            // keep walking down base types until we find one, or hit the base type object, at which point
                            // we haven't found a style at all.
                            resolvedStyle = _view.TryFindResource(template + ";" + currentType.FullName) as Style;
                            currentType = currentType.BaseType;
                        }
                    }

                    return resolvedStyle;
                }

                return null;
            }
        }

        /// <summary>
        /// Checks if all the models associated with this ElementViewModel are in a valid state.
        /// Usually this means attached to Owner Hierarchy.  
        /// </summary>
        public bool ModelsAreValid()
        {
            // Elements that are not Content are ignored, so a view model with no Content elements
            // counts as valid.
            return Elements.OfType<Content>().All(
                model => model.State == ContentState.Attached);
        }

        /// <summary>
        /// Adds command bindings to the input element for this |ElementViewModel|.
        /// </summary>
        /// <param name="element"> element to add command bindings to. </param>
        public virtual void AddCommandBindings(UIElement element)
        {
        }

        /// <summary>
        /// Binds this ElementViewModel to the specified visual.
        /// </summary>
        /// <param name="view"> The visual to bind. </param>
        public virtual void BindToView(FrameworkElement view)
        {
            // The group must exist even if VisualTransforms was never read, because it is assigned
            // to the view below.
            if (_visualTransforms == null)
            {
                _visualTransforms = new TransformGroup();
            }

            if (view != _view)
            {
                // Only clears the old view's RenderTransform if it still holds this group. If
                // something else replaced it, the old view keeps that transform.
                if (_view != null && _view.RenderTransform == _visualTransforms)
                {
                    // we check for visual in case the visual is already
                    // associated with a different template
                    _view.RenderTransform = null;
                }

                _view = view;
                // The same TransformGroup moves from view to view, so transforms added by derived
                // classes follow a rebinding. Binding the same view again changes nothing.
                _view.RenderTransform = _visualTransforms;
            }

        }

        /// <summary>
        /// The view has been initialized with Initialize view
        /// </summary>
        /// <param name="view"> view that was initialized.</param>
        public virtual void InitializeView(FrameworkElement view)
        {
            // Raised so bindings re-read Style now that a view exists. Style is null until a view
            // is bound.
            NotifyPropertyChanged("Style");
        }

        /// <summary>
        /// Gets the attached property for decorator
        /// </summary>
        /// <param name="d"> Element to get the ViewModel </param>
        /// <returns> Returns Element's ViewModel </returns>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d",
            Justification = "TODO")]
        public static IElementViewModel GetViewModel(DependencyObject d)
        {
            return d.GetValue(ViewModelProperty) as IElementViewModel;
        }

        /// <summary>
        /// Sets the attached property for decorator
        /// </summary>
        /// <param name="d"> element to set the view model</param>
        /// <param name="viewModel"> the view model</param>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "d",
            Justification = "TODO")]
        public static void SetViewModel(DependencyObject d, IElementViewModel viewModel)
        {
            d.SetValue(ViewModelProperty, viewModel);
        }

        /// <summary>
        /// Gets the view element that this model represents. Will throw if this is a multimodel.
        /// </summary>
        public Element Element
        {
            // Returns the first element in the list, also for a multi view model.
            get { return _elements.First(); }
        }

        /// <summary>
        /// Gets whether the represented view element can be copied.
        /// </summary>
        public virtual bool CanCopy
        {
            get
            {
                return ViewElement != null && ViewElement.Reparentable;
            }
        }

        /// <summary>
        /// Updates the View Element that the current viewmodel is representing
        /// </summary>
        /// <param name="modelElement">The new view element</param>
        /// <remarks>Will Fail for a MultiViewElement</remarks>
        [SuppressMessageAttribute("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly",
            MessageId = "ElementViewModel", Justification = "TODO")]
        [SuppressMessageAttribute("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "multi",
            Justification = "TODO")]
        public void Rebind(Element modelElement)
        {
            // Rebinding to the current element does nothing and raises no change.
            if (modelElement == Element)
            {
                return;
            }

            // This runs after the equality test, so passing the first element of a multi view
            // model returns quietly.
            if (IsMultiViewModel)
            {
                throw new InvalidOperationException(
                    "ElementViewModel being used as both a single and multi element view model. This is not supported.");
            }

            Element oldElement = Element;
            // Removing before adding keeps the count at one, so Element returns the new element
            // afterwards. The new element must share the transaction manager, or AddElement throws
            // with the old element already removed.
            RemoveElement(oldElement);
            AddElement(modelElement);

            // The derived hook runs once the list holds the new element, so overrides read the new
            // element's values.
            Rebind(oldElement, modelElement);
            NotifyPropertyChanged("Element");
        }

        /// <summary>
        /// Called when an Element Type is Animating the Delete Operation.
        /// </summary>
        /// <returns>Returns true when the view has Animated. </returns>
        public virtual bool AnimateDelete(bool multiDelete)
        {
            // The default ignores multiDelete and always reports that it animated.
            AnimateDeleteWithFade();
            return true;
        }

        /// <summary>
        /// Animates a delete to fade out the visual
        /// </summary>
        protected void AnimateDeleteWithFade()
        {
            // Needs DocumentEditor and EditControl, so the view must already be bound inside a
            // designer. Opacity goes from 1 to 0 as part of the editor's atomic animation.
            Timeline animation = DocumentEditor.CreateDoubleAnimation(this, Visual, "Opacity", 1.0, 0.0);
            AddToAtomicAnimation(animation);
        }

        /// <summary>
        /// Returns True when the transaction manager has an AtomicAction wrapped around it
        /// </summary>
        protected bool InUserModification
        {
            get { return TransactionManager.InAtomicAction; }
        }

        /// <summary>
        /// Tells this view model that eventually it will get a user modification complete event, and direction
        /// forwards that to the UserModificationComplete method.
        /// </summary>
        protected void NeedUserModificationComplete()
        {
            // The first flag is cleared by whichever of the atomic-action or transaction-state
            // events comes first, so UserModificationComplete runs once per request. The second
            // flag is cleared only by a transaction state change.
            this._needUserModificationComplete = true;
            this._notifyTransactionComplete = true;
        }

        /// <summary>
        /// Determines if the DocumentEditor associated is going to animate the current change or not. If the change
        /// should not be animated, you should apply the value directly from BindingSource.GetProperty().
        /// </summary>
        protected virtual bool AnimatePropertyChanges
        {
            get
            {
                // Without a document editor, changes are never animated.
                return DocumentEditor != null && DocumentEditor.ShouldAnimatePropertyChange(this, string.Empty);
            }
        }

        /// <summary>
        /// Gets if this ElementBindingHelper is currently animating value changes or not.
        /// </summary>
        protected bool IsAnimatingPropertyChanges
        {
            get
            {
                return _isAnimatingPropertyChanges;
            }
        }

        /// <summary>
        /// Adds a particular animation to an Atomic Animation for the currently selected DocumentEditor.
        /// </summary>
        /// <param name="animation"> The animation to add. </param>
        protected virtual void AddToAtomicAnimation(Timeline animation)
        {
            EditControl.AddToAtomicAnimation(animation);

            // Subscribes only once per animation run, even when several animations are added. The
            // handler removes itself and clears the flag, so the next run subscribes again.
            if (!_isAnimatingPropertyChanges)
            {
                _isAnimatingPropertyChanges = true;
                EditControl.AtomicAnimationComplete += AtomicAnimationComplete;
            }
        }

        /// <summary>
        /// Method to call when an atomic animation completes.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The event args. </param>
        protected virtual void AtomicAnimationComplete(object sender, EventArgs e)
        {
            // The flag is cleared before derived overrides continue, so they see
            // IsAnimatingPropertyChanges as false.
            _isAnimatingPropertyChanges = false;
            EditControl.AtomicAnimationComplete -= AtomicAnimationComplete;
        }

        /// <summary>
        /// Rebind is called when the element being represented by this view model changes.
        /// This method allows any derived implementations to perform / update bindings as
        /// necessary.
        /// </summary>
        /// <param name="oldElement">The old element being used in the current model</param>
        /// <param name="newElement">The new element that the current model should use</param>
        protected virtual void Rebind(Element oldElement, Element newElement)
        {
        }

        /// <summary>
        /// When the underlying view element collection changes, this method is called.
        /// </summary>
        /// <param name="sender"> The collection that changed. </param>
        /// <param name="e"> The argument for the collection changed event. </param>
        protected virtual void ViewElementCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender passed on is the changed Children collection, not this view model.
            if (ChildrenCollectionChanged != null)
            {
                ChildrenCollectionChanged.Invoke(sender, e);
            }
        }

        /// <summary>
        /// This routine is invoked when any property is changed on the underlying
        /// view element.
        /// </summary>
        /// <param name="sender"> The element. </param>
        /// <param name="propertyName"> The property name that changed. </param>
        protected virtual void ViewElementPropertyChanged(object sender, string propertyName)
        {
            // The style key depends on the template, so a template change can select a different
            // style.
            if (propertyName == "Template")
            {
                NotifyPropertyChanged("Style");
            }
        }

        /// <summary>
        /// Called when a user modification has completed on the TransactionManager that we have registered
        /// with.
        /// </summary>
        protected virtual void UserModificationComplete()
        {
        }

        /// <summary>
        /// Called when the transaction is complete, but only every NeedUserModificationComplete has been called
        /// first.
        /// </summary>
        protected virtual void OutermostTransactionComplete()
        {
        }

        /// <summary>
        /// Converts a nullable bool into a default value.
        /// </summary>
        /// <param name="val"> The nullable value. </param>
        /// <returns> The default value of the bool. </returns>
        [SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "val",
            Justification = "TODO")]
        public bool ConvertToDefault(bool? val)
        {
            // Null yields false.
            return val.HasValue && val.Value;
        }

        /// <summary>
        /// Converts a nullable double into a default value.
        /// </summary>
        /// <param name="val"> The nullable value. </param>
        /// <returns> The default value of the double. </returns>
        [SuppressMessageAttribute("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "val",
            Justification = "TODO")]
        public double ConvertToDefault(double? val)
        {
            // Null yields 0. The multi-element getters rely on this, so disagreeing values show as
            // 0.
            if (!val.HasValue)
            {
                return 0.0;
            }

            return val.Value;
        }

        /// <summary>
        /// Gets a property value shared by all the view elements, or null if
        /// the elements disagree.
        /// </summary>
        /// <typeparam name="T"> Element Type </typeparam>
        /// <param name="f"> view element lambda</param>
        /// <returns> Object's value </returns>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "f",
            Justification = "TODO")]
        protected object GetProperty<T>(Func<T, object> f)
        {
            // Elements that are not T are skipped. At least one element must be a T, or First
            // throws InvalidOperationException. Values are compared with Equals on the boxed
            // results, and once the result is null it stays null. For Left values 10, 10 and 20
            // the running result is 10, 10, then null. A null first value also yields null.
            IEnumerable<T> elements = _elements.OfType<T>();
            return
                elements.Skip(1).Aggregate(
                    f(elements.First()),
                    (r, item) => (r == null || !r.Equals(f(item)) ? null : r));
        }

        /// <summary>
        /// Executes a lambda over all the view elements
        /// </summary>
        /// <typeparam name="T">The element type T.</typeparam>
        /// <param name="f">Lambda Function</param>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "f",
            Justification = "TODO")]
        protected void Execute<T>(Action<T> f)
        {
            IEnumerable<T> elements = _elements.OfType<T>();
            // Elements that are not T are skipped.
            elements.ForEach(val => f(val));
        }

        [SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies Property Changed.
        /// </summary>
        /// <param name="name">Name of the property.</param>
        protected virtual void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Catches weak events set from the model and the collection of elements
        /// </summary>
        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The property and collection arguments are cast directly, so any other argument type
            // throws InvalidCastException.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                HandleViewModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
            }
            else if (managerType == typeof(CollectionChangedEventManager))
            {
                HandleViewModelCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
            }
            else if (managerType == typeof(AtomicActionCompleteEventManager))
            {
                AtomicActionCompleteEventArgs atomicActionCompleteEventArgs = e as AtomicActionCompleteEventArgs;
                // Only pass 0 is handled. Other passes and other argument types are ignored.
                if (atomicActionCompleteEventArgs != null && atomicActionCompleteEventArgs.Pass == 0)
                {
                    HandleUserModificationComplete(sender, atomicActionCompleteEventArgs);
                }
            }
            else if (managerType == typeof(TransactionStateChangedEventManager))
            {
                HandleStateChanged(sender, (TransactionEventArgs)e);
            }

            // Returns true for every manager type, including ones not matched above.
            return true;
        }

        /// <summary>
        /// Adds a view element to the underlying list of elements.
        /// </summary>
        /// <param name="element">The element begin added</param>
        private void AddElement(Element element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Set before subscribing and adding, so an element with a different transaction
            // manager is rejected before any listener is attached for it.
            TransactionManager = element.TransactionManager;

            // string.Empty subscribes to every property name. The element must implement
            // INotifyPropertyChanged, or the cast throws InvalidCastException.
            PropertyChangedEventManager.AddListener((INotifyPropertyChanged)element, this, string.Empty);
            CollectionChangedEventManager.AddListener(element.Children, this);

            _elements.Add(element);
        }

        /// <summary>
        /// Removes a view element to the underlying list of elements.
        /// </summary>
        /// <param name="element">The element begin removed</param>
        private void RemoveElement(Element element)
        {
            // Mirrors the subscriptions made in AddElement. The transaction manager subscriptions
            // stay in place.
            PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)element, this, string.Empty);
            CollectionChangedEventManager.RemoveListener(element.Children, this);

            // List.Remove removes only the first occurrence of a duplicated element.
            _elements.Remove(element);
        }

        private void HandleViewModelCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ViewElementCollectionChanged(sender, e);
        }

        private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ViewElementPropertyChanged(sender, e.PropertyName);
        }

        private void HandleUserModificationComplete(object sender, AtomicActionCompleteEventArgs e)
        {
            // Once the flag is cleared here, the transaction-state handler skips the call.
            if (_needUserModificationComplete)
            {
                _needUserModificationComplete = false;
                UserModificationComplete();
            }
        }

        private void HandleStateChanged(object sender, TransactionEventArgs e)
        {
            // Any transaction state change also delivers a pending UserModificationComplete. It
            // runs before OutermostTransactionComplete, so values are refreshed before derived
            // classes finalize.
            if (_needUserModificationComplete)
            {
                _needUserModificationComplete = false;
                UserModificationComplete();
            }

            // Fires on the first state change after NeedUserModificationComplete, whatever that
            // state is.
            if (_notifyTransactionComplete)
            {
                _notifyTransactionComplete = false;
                OutermostTransactionComplete();
            }
        }

        private List<Element> _elements = new List<Element>();
        private ITransactionManager _transactionManager;
        private bool _needUserModificationComplete;
        private bool _notifyTransactionComplete;

        private FrameworkElement _view;
        private DesignerEditControl _editControl;
        private TransformGroup _visualTransforms;
        private bool _isAnimatingPropertyChanges;
    }
}
