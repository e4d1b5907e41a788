using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// A collection of scale presenters that implement <see cref="IScalePresenter"/>.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "'Composite' implies 'Collection'.")]
    public class CompositeScalePresenter : NotifyingCollection<IScalePresenter>, IScalePresenter, INotifyingScalePresenter
    {
        /// <summary>
        /// Names the registration target in the guard messages raised when a host is already set or
        /// does not match.
        /// </summary>
        private static readonly string _targetName = "Presenter";
        /// <summary>
        /// Created lazily by Empty and frozen at once; shared by every presenter that has no
        /// parent.
        /// </summary>
        private static CompositeScalePresenter _empty;

        // Avoid recursion when updating the desired visibility.
        private readonly ScopedUpdateDesiredVisibility _updateDesiredVisibility;

        private Internal.INotifyingScalePresenter _parent;
        private ScaleHost _host;
        private IScale _scale;
        private IWeakEventListener<IScale> _scaleInvalidatedListener;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositeScalePresenter"/> class.
        /// </summary>
        public CompositeScalePresenter()
        {
            // Created before the CollectionChanging handler is attached, because that handler
            // opens scopes on this variable.
            _updateDesiredVisibility = new ScopedUpdateDesiredVisibility("Updating desired visibility.", this);
            // Handles changes to the member list while initialized: removed members are
            // uninitialized before the change and added members are initialized after it.
            CollectionChanging += OnPresentersCollectionChanging;
        }

        #region IScalePresenter Members

        /// <inheritdoc />
        public ScaleHost Host
        {
            get { return _host; }
        }

        /// <inheritdoc />
        public virtual bool IsCompatible(ScaleHost host, IScale scale)
        {
            // Both arguments are checked here as well as in Initialize, because callers may test
            // compatibility on their own.
            DalneLix.NotNull(DalneLix.GuardParam(host, nameof(host)));
            DalneLix.NotNull(DalneLix.GuardParam(scale, nameof(scale)));
            // An empty composite is compatible with any host and scale, because All returns true
            // for an empty sequence.
            return this.All(p => p.IsCompatible(host, scale));
        }

        /// <inheritdoc />
        public void Initialize(ScaleHost host, IScale scale)
        {
            // Every member must accept the host and scale before any state is changed, so a failed
            // check leaves the composite uninitialized.
            var isInitialized = IsCompatible(host, scale);
            DalneLix.GuardParam(scale, nameof(scale)).Satisfies(isInitialized, "Presenter is not compatible with scale.");
            // A composite can be registered with only one host at a time; a second Initialize
            // without Uninitialize throws.
            DalneLix.GuardValue(_host, nameof(host)).ParentNotRegistered(_targetName);
            // A frozen instance, such as Empty, accepts the call but keeps no host or scale.
            if (!IsFrozen)
            {
                _host = host;
                _scale = scale;
                // Inside an automatic scope, the visibility recalculations that member
                // initialization would trigger are suppressed and run once when the scope is
                // disposed.
                using (_updateDesiredVisibility.BeginAutomaticUpdate())
                {
                    InitializeCore(host, scale);
                }
            }
        }

        /// <inheritdoc />
        public void Uninitialize(ScaleHost host, IScale scale)
        {
            DalneLix.NotNull(DalneLix.GuardParam(host, nameof(host)));
            DalneLix.NotNull(DalneLix.GuardParam(scale, nameof(scale)));
            if (!IsFrozen)
            {
                // The host and scale passed in must be the same ones given to Initialize, so a
                // presenter cannot be detached by a different host.
                DalneLix.GuardValue(_host, nameof(host)).ParentIsRegistered(_targetName).SameParentRegistered(host, _targetName);
                DalneLix.GuardValue(_scale, nameof(scale)).SameParentRegistered(scale, _targetName);
                // Disposing the scope recalculates visibility after _scale is cleared, so the
                // result falls back to Collapsed.
                using (_updateDesiredVisibility.BeginAutomaticUpdate())
                {
                    UninitializeCore(host, scale);
                    // Cleared only after UninitializeCore, because members are uninitialized with
                    // the stored host and scale.
                    _scale = null;
                    _host = null;
                }
            }
        }

        #endregion

        #region Virtual and Imperative Methods

        /// <summary>
        /// Called by <see cref="Initialize(ScaleHost, IScale)"/> to initialize the composite scale presenter.
        /// </summary>
        /// <param name="host">The scale host.</param>
        /// <param name="scale">The registered scale.</param>
        /// <remarks>
        /// The default implementation calls <see cref="Initialize(IEnumerable{IScalePresenter})"/>.
        /// It is only compatible with derived classes that derive from the <see cref="NotifyingCollection{T}"/>
        /// base class.
        /// </remarks>
        protected virtual void InitializeCore(ScaleHost host, IScale scale)
        {
            // The listener is attached before the members are initialized, so an invalidation
            // raised during initialization still updates visibility.
            ScaleInvalidatedListener.Add(scale);
            Initialize(this);
        }

        /// <summary>
        /// Called by <see cref="Uninitialize(ScaleHost, IScale)"/> to uninitialize the composite scale presenter.
        /// </summary>
        /// <param name="host">The scale host.</param>
        /// <param name="scale">The registered scale.</param>
        /// <remarks>
        /// The default implementation calls <see cref="Uninitialize(IEnumerable{IScalePresenter})"/>.
        /// It is only compatible with derived classes that derive from the <see cref="NotifyingCollection{T}"/>
        /// base class.
        /// </remarks>
        protected virtual void UninitializeCore(ScaleHost host, IScale scale)
        {
            // Members are uninitialized before the listener is removed, which reverses the order
            // used in InitializeCore.
            Uninitialize(this);
            ScaleInvalidatedListener.Remove(scale);
        }

        /// <summary>
        /// Updates the desired visibility of this composite presenter.
        /// </summary>
        protected void UpdateDesiredVisibility()
        {
            // Returns when any scope is active, either an update already in progress on this
            // instance or one that will recalculate when it is disposed, which breaks the
            // parent/child recursion.
            if (IsFrozen || _updateDesiredVisibility.IsSet)
            {
                return;
            }
            using (_updateDesiredVisibility.BeginManualUpdate())
            {
                // With no scale the result is Collapsed, so an uninitialized composite never asks
                // to be shown.
                DesiredVisibility = _scale.GetValueOrDefault(CalculateDesiredVisibility, Visibility.Collapsed);
            }
        }

        /// <summary>
        /// Calculates the desired visibility of this composite presenter.
        /// </summary>
        /// <param name="scale">The scale.</param>
        /// <returns>The desired visibility.</returns>
        protected virtual Visibility CalculateDesiredVisibility(IScale scale)
        {
            // The result is the greatest member visibility, capped by the scale's visibility,
            // using the order of the Visibility values (Visible < Hidden < Collapsed). For
            // example, with a Hidden scale and members Visible and Collapsed, the result is
            // Hidden.
            var scaleVisibility = scale.Visibility;
            var returnVisibility = Visibility.Collapsed;

            // The loop stops early once the result equals the scale's visibility, because the cap
            // makes a higher value impossible. With no members, the result stays Collapsed.
            for (int i = 0; returnVisibility != scaleVisibility && i < Count; i++)
            {
                var presenterVisibility = GetPresenterDesiredVisibility(this[i]);
                // 1. If the presenters are all Collapsed but the scale has Visible 
                // then we don't want ticks or scale line, so take the lower of both
                var minForPresenter = MathUtility.Min(presenterVisibility, scaleVisibility);
                // 2. If one of the presenters is hidden (and the others are collapsed) and 
                // the scale is visible, we still need a presenter for the hidden presenter
                returnVisibility = MathUtility.Max(returnVisibility, minForPresenter);
            }
            return returnVisibility;
        }

        /// <summary>
        /// An event handler that is invoked when a scale is invalidated.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains event data.</param>
        protected virtual void OnScaleInvalidated(EventArgs e)
        {
            // Only invalidations that carry EventArgs.Empty trigger a visibility update; any other
            // argument is ignored here.
            if (e == EventArgs.Empty)
            {
                UpdateDesiredVisibility();
            }
        }

        #endregion

        #region NotifyingCollection Overrides

        /// <inheritdoc />
        protected override bool ChangeItemsCore(int index, int removeCount, IScalePresenter[] newItems)
        {
            foreach (var item in newItems)
            {
                // Null items and items already in the collection are rejected, so a presenter is
                // never initialized twice through one composite.
                DalneLix.NotNull(DalneLix.GuardParam(item, "item")).Satisfies(!Contains(item), "Presenter has already been added.");
            }
            return base.ChangeItemsCore(index, removeCount, newItems);
        }

        /// <summary>
        /// Attempts to freeze this instance.
        /// </summary>
        /// <param name="isChecking"><see langword="true"/> if the freeze is being checked; otherwise, <see langword="false"/>.</param>
        /// <returns><see langword="true"/> if this instance can be frozen; otherwise, <see langword="false"/>.</returns>
        /// <remarks>If this method returns <see langword="true"/> when <paramref name="isChecking"/> is <see langword="true"/>,
        /// freeze is guaranteed to succeed.</remarks>
        protected override bool FreezeCore(bool isChecking)
        {
            // An initialized composite holds a host and mutable state, so it cannot be frozen
            // until it is uninitialized.
            return _host == null && base.FreezeCore(isChecking);
        }

        #endregion

        #region Object Overrides

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            return "{0}: Count={1}, DesiredVisibility={2}, Scale={{{3}}}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count, DesiredVisibility, _scale);
        }

        #endregion

        #region Freezable Overrides

        /// <summary>
        /// Makes the instance a clone (deep copy) of the specified object.
        /// </summary>
        /// <param name="sourceFreezable">The object to clone.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="sourceFreezable"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="sourceFreezable"/> is not the same type as this object.
        /// </exception>
        protected override void CloneCore(Freezable sourceFreezable)
        {
            base.CloneCore(sourceFreezable);
            // The clone's DesiredVisibility is recomputed from the copied state; with no scale it
            // becomes Collapsed.
            UpdateDesiredVisibility();
        }

        /// <summary>
        /// Makes the current instance a modifiable clone (deep copy) of the 
        /// specified object using its current values.
        /// </summary>
        /// <param name="sourceFreezable">The object to clone.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="sourceFreezable"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="sourceFreezable"/> is not the same type as this object.
        /// </exception>
        protected override void CloneCurrentValueCore(Freezable sourceFreezable)
        {
            base.CloneCurrentValueCore(sourceFreezable);
            UpdateDesiredVisibility();
        }

        /// <summary>
        /// Makes this instance a frozen clone of the specified <see cref="Freezable"/>.
        /// </summary>
        /// <param name="sourceFreezable">The object to clone.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceFreezable"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">The object's concrete type does not match the type of this instance.</exception>
        protected override void GetAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetAsFrozenCore(sourceFreezable);
            UpdateDesiredVisibility();
        }

        /// <summary>
        /// Makes this instance a frozen clone of the specified <see cref="Freezable"/>. 
        /// Resource references, data bindings, and animations are not copied, but their current values are.
        /// </summary>
        /// <param name="sourceFreezable">The object to clone.</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceFreezable"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentException">The object's concrete type does not match the type of this instance.</exception>
        protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
        {
            base.GetCurrentValueAsFrozenCore(sourceFreezable);
            UpdateDesiredVisibility();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets an empty <see cref="CompositeScalePresenter"/> instance.
        /// </summary>
        /// <value>An empty composite scale presenter.</value>
        internal static Internal.INotifyingScalePresenter Empty
        {
            get
            {
                // This lazy initialization is not synchronized, so it assumes access from a single
                // thread, such as the UI thread.
                if (_empty == null)
                {
                    _empty = new CompositeScalePresenter();
                    _empty.Freeze();
                }
                return _empty;
            }
        }

        #endregion

        #region Other

        /// <summary>Gets the desired visibility for the presenter.</summary>
        /// <param name="presenter">The presenter.</param>
        /// <returns>The desired visibility.</returns>
        private static Visibility GetPresenterDesiredVisibility(IScalePresenter presenter)
        {
            (presenter as CompositeScalePresenter)?.UpdateDesiredVisibility();
            // A nested composite is refreshed first, so its value is current before it is read.
            return presenter.DesiredVisibility;
        }

        private void OnScaleInvalidated(object sender, EventArgs e)
        {
            OnScaleInvalidated(e);
        }

        private void Initialize(IEnumerable<IScalePresenter> presenters)
        {
            foreach (var item in presenters)
            {
                // Each member receives the composite's own host and scale, not the values given to
                // the caller.
                item.Initialize(_host, _scale);
                // Update the parent after initialization to prevent recursion.
                UpdateParent(item, this);
            }
        }

        private void Uninitialize(IEnumerable<IScalePresenter> presenters)
        {
            foreach (var item in presenters)
            {
                // Update the parent before uninitialization to prevent recursion.
                UpdateParent(item, null);
                item.Uninitialize(_host, _scale);
            }
        }

        /// <summary>
        /// Fires before the collection changes; new items are initialized only from the completion
        /// callback, after they have been inserted.
        /// </summary>
        private void OnPresentersCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
        {
            // Removing uninitialized items can be considered an error, but might not be intentional,
            // so do not throw exceptions. Other situations are handled by the collection.
            if (_host == null)
            {
                return;
            }
            // A manual scope suppresses recalculation and does not trigger one on dispose; the
            // automatic scope after the change recalculates once.
            using (_updateDesiredVisibility.BeginManualUpdate())
            {
                Uninitialize(e.OldItems.Cast<IScalePresenter>());
            }
            e.AddChangeCompleteCallback(
                () =>
                {
                    using (_updateDesiredVisibility.BeginAutomaticUpdate())
                    {
                        Initialize(e.NewItems.Cast<IScalePresenter>());
                    }
                });
        }

        private void OnDesiredVisibilityChanged()
        {
            // A change in a member's visibility propagates up to its parent; for a root composite
            // this call goes to Empty.
            _parent?.UpdateDesiredVisibility();
        }

        private sealed class ScopedUpdateDesiredVisibility : ScopedVariable<ScopedUpdateDesiredVisibilityState>
        {
            private readonly INotifyingScalePresenter _presenter;

            public ScopedUpdateDesiredVisibility(string name, INotifyingScalePresenter presenter)
                : base(name, ScopedUpdateDesiredVisibilityState.NotUpdating)
            {
                _presenter = presenter;
            }

            public IDisposable BeginManualUpdate()
            {
                return SetValue(ScopedUpdateDesiredVisibilityState.ManualUpdate);
            }

            public IDisposable BeginAutomaticUpdate()
            {
                return SetValue(ScopedUpdateDesiredVisibilityState.AutomaticUpdate);
            }

            public IDisposable TryBeginAutomaticUpdate()
            {
                return TrySetValue(ScopedUpdateDesiredVisibilityState.AutomaticUpdate);
            }

            /// <summary>
            /// Value is read before base.Reset clears it; only an automatic scope triggers a
            /// recalculation, and it runs after the state is back to NotUpdating, so the update is
            /// not itself suppressed.
            /// </summary>
            protected override void Reset()
            {
                var wasUpdated = Value;
                base.Reset();
                if (wasUpdated == ScopedUpdateDesiredVisibilityState.AutomaticUpdate)
                {
                    _presenter.UpdateDesiredVisibility();
                }
            }
        }

        private enum ScopedUpdateDesiredVisibilityState
        {
            NotUpdating,
            ManualUpdate,
            AutomaticUpdate,
        }

        #endregion

        #region INotifyingScalePresenter Members

        void INotifyingScalePresenter.UpdateDesiredVisibility()
        {
            UpdateDesiredVisibility();
        }

        /// <summary>
        /// Empty is frozen and never recalculates, so it returns no scope; using(null) is valid in
        /// C#.
        /// </summary>
        IDisposable INotifyingScalePresenter.DeferredUpdateDesiredVisibility()
        {
            if (this == _empty)
            {
                return null;
            }
            // TrySetValue is used because a scope may already be open, as when a nested update is
            // deferred.
            return _updateDesiredVisibility.TryBeginAutomaticUpdate();
        }

        INotifyingScalePresenter INotifyingScalePresenter.Parent
        {
            // Never returns null, so callers can invoke the parent without a null check.
            get { return _parent ?? Empty; }
            set
            {
                // The shared Empty keeps no parent, so it cannot hold on to one presenter tree or
                // notify it.
                if (this != _empty)
                {
                    _parent = value;
                }
            }
        }

        private static void UpdateParent(IScalePresenter presenter, INotifyingScalePresenter parent)
        {
            var notifying = presenter as INotifyingScalePresenter;
            if (notifying != null)
            {
                // A null parent is replaced with Empty, which keeps the non-null rule of Parent.
                notifying.Parent = parent ?? Empty;
            }
        }

        #endregion

        #region Presenter Implementations

        /// <summary>
        /// Wraps the divisions presenter held in a scale's dependency property and rebuilds that
        /// presenter whenever the property's reference changes.
        /// </summary>
        private sealed class PropertyListenerPresenter : ScaleComponentPresenter, INotifyingScalePresenter
        {
            private readonly DependencyProperty _property;
            private DependencyPropertyListener _listener;
            private IScalePresenter _presenter;

            public PropertyListenerPresenter(DependencyProperty property)
            {
                _property = property;
                Parent = Empty;
            }

            public INotifyingScalePresenter Parent { get; set; }

            public void UpdateDesiredVisibility()
            {
                Parent.UpdateDesiredVisibility();
            }

            public IDisposable DeferredUpdateDesiredVisibility()
            {
                return Parent.DeferredUpdateDesiredVisibility();
            }

            protected override Visibility CalculateDesiredVisibility(IScale scale)
            {
                if (!EnsurePresenter(Host, scale))
                {
                    return Visibility.Collapsed;
                }
                return GetPresenterDesiredVisibility(_presenter);
            }

            protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
            {
                // Compatibility also requires that the scale is the one the listener watches,
                // because the listener is created only once.
                return EnsurePresenter(host, scale) && scale == _listener.Source && _presenter.IsCompatible(host, scale);
            }

            protected override void InitializeCore(ScaleHost host, IScale scale)
            {
                if (EnsurePresenter(host, scale))
                {
                    _presenter.Initialize(host, scale);
                    Parent.UpdateDesiredVisibility();
                }
            }

            protected override void UninitializeCore(ScaleHost host, IScale scale)
            {
                if (_presenter != null)
                {
                    UpdateParent(_presenter, null);
                    _presenter.Uninitialize(host, scale);
                    Parent.UpdateDesiredVisibility();
                }
            }

            private void OnPropertyChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
            {
                var host = Host;
                if (host == null)
                {
                    UpdateParent(_presenter, null);
                    _presenter = null;
                    Parent.UpdateDesiredVisibility();
                    return;
                }
                var scale = host.Scale;
                // The deferred scope merges the uninitialize and reinitialize steps into a single
                // parent recalculation.
                using (Parent.DeferredUpdateDesiredVisibility())
                {
                    UninitializeCore(host, scale);
                    // Clearing _presenter forces EnsurePresenter to build a new presenter from the
                    // new property value.
                    _presenter = null;
                    InitializeCore(host, scale);
                }
            }

            private bool EnsurePresenter(ScaleHost host, IScale scale)
            {
                var scaleDivisions = ScaleDivisionsPresenter.GetScaleDivisions(scale, _property);
                return EnsurePresenter(host, scale, scaleDivisions);
            }

            private bool EnsurePresenter(ScaleHost host, IScale scale, ScaleDivisions scaleDivisions)
            {
                if (_presenter != null)
                {
                    return true;
                }
                if (host == null)
                {
                    return false;
                }
                if (_listener == null)
                {
                    // The scale must be a DependencyObject for its property to be observed.
                    var source = scale.AssertType<DependencyObject>();
                    _listener = new DependencyPropertyListener(source, _property) { OnlyReferenceChanges = true };
                    _listener.Changed += OnPropertyChanged;
                }

                // When the property holds no divisions, Empty is used, so the result is never null
                // and this method returns true.
                _presenter = scaleDivisions?.CreateDivisionsPresenter(host, scale, _property) ?? Empty;
                UpdateParent(_presenter, this);
                return _presenter != null;
            }
        }

        /// <summary>Gets a value that represents the desired visibility.</summary>
        /// <value>The desired visibility. The default value is <see cref="Visibility.Collapsed"/>.</value>
        public Visibility DesiredVisibility
        {
            get { return (Visibility)GetValue(DesiredVisibilityProperty); }
            private set { SetValue(DesiredVisibilityPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey DesiredVisibilityPropertyKey;

        /// <summary>Identifies the <see cref="DesiredVisibility"/> dependency property.</summary>
        /// <value>The <see cref="DesiredVisibility"/> dependency property's identifier.</value>
        public static readonly DependencyProperty DesiredVisibilityProperty;

        private static void DesiredVisibilityChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var presenter = (CompositeScalePresenter)d;
            presenter.OnDesiredVisibilityChanged();
        }

        private IWeakEventListener<IScale> ScaleInvalidatedListener
        {
            get
            {
                if (_scaleInvalidatedListener == null)
                {
                    _scaleInvalidatedListener = WeakEvent.CreateScaleInvalidatedListener(new EventHandler<EventArgs>(OnScaleInvalidated));
                }
                return _scaleInvalidatedListener;
            }
        }

        #endregion

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static CompositeScalePresenter()
        {
            DesiredVisibilityPropertyKey = DependencyProperty.RegisterReadOnly(
                "DesiredVisibility",
                typeof(Visibility),
                typeof(CompositeScalePresenter),
                new PropertyMetadata(Visibility.Collapsed, DesiredVisibilityChangedShim));
            DesiredVisibilityProperty = DesiredVisibilityPropertyKey.DependencyProperty;
        }

        [SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "Overloaded internal convenience method.")]
        internal void Add(IEnumerable<IScalePresenter> presenters)
        {
            AddRange(presenters);
        }

        [SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "Overloaded internal convenience method.")]
        internal void Add(DependencyProperty property)
        {
            Add(new PropertyListenerPresenter(property));
        }

        /// <summary>
        /// Creates a new instance of the <see cref="CompositeScalePresenter"/> class.
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        protected override Freezable CreateInstanceCore()
        {
            return new CompositeScalePresenter();
        }
    }
}
