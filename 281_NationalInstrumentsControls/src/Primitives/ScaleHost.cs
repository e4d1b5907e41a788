using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Hosts a <see cref="UIElement"/> that renders using a scale. This control is linked to an owner <see
    /// cref="Control"/> which relays attached properties pertaining to the scale.
    /// </summary>
    /// <seealso cref="ScaleProperties"/>
    public class ScaleHost : Decorator, IDrawable, IGradualRender
    {
        /// <summary>Identifies the <see cref="ScaleHost.Owner"/> dependency property.</summary>
        public static readonly DependencyProperty OwnerProperty = DependencyProperty.Register(
            "Owner",
            typeof(Control),
            typeof(ScaleHost),
            new PropertyMetadata(null, OwnerChangedShim));

        /// <summary>Identifies the <see cref="ScaleHost.Scale"/> dependency property.</summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register(
            "Scale",
            typeof(IScale),
            typeof(ScaleHost),
            new PropertyMetadata(null, ScaleChangedShim));

        /// <summary>Identifies the <see cref="ScaleHost.Presenter"/> dependency property.</summary>
        public static readonly DependencyProperty PresenterProperty = DependencyProperty.Register(
            "Presenter",
            typeof(IScalePresenter),
            typeof(ScaleHost),
            new PropertyMetadata(null, PresenterChangedShim));

        private const string LogCategory = "Scale Host";

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ScaleHost()
        {
            // ScaleHost is excluded from tab navigation by default, so keyboard focus moves past
            // it.
            KeyboardNavigation.IsTabStopProperty.OverrideMetadata(
                typeof(ScaleHost),
                new FrameworkPropertyMetadata(false));
        }

        /// <summary>Initializes a new instance of the <see cref="ScaleHost"/> class.</summary>
        public ScaleHost()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ScaleHost"/> class.</summary>
        /// <param name="owner">The control whose attached <see cref="Scale"/> will be rendered.</param>
        public ScaleHost(Control owner)
        {
            // This raises OwnerChangedShim with a null old owner, which initializes a presenter
            // for the current Scale. If Scale is still null, nothing happens until Scale is
            // assigned; OnScaleChanged then initializes because Owner is non-null.
            Owner = owner;
        }

        /// <inheritdoc />
        protected override Geometry GetLayoutClip(Size layoutSlotSize)
        {
            // The clip rectangle is the full RenderSize at the origin. Returning null means no
            // layout clip, so the child may draw outside its slot.
            return ClipToBounds ? new RectangleGeometry(new Rect(RenderSize)) : null;
        }

        /// <inheritdoc />
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            // This keeps the Invalidated subscription in step with the current child, so only the
            // child now hosted forwards its invalidations.
            OnDrawableChildChanged(visualRemoved as IDrawable, visualAdded as IDrawable);
        }
        
        /// <summary>Occurs when this instance is invalidated.</summary>
        public event EventHandler Invalidated;

        /// <summary>Invalidates this instance.</summary>
        internal void InvalidateScale()
        {
            // ignore invalidations received while arranging or initializing scale
            if (_arranging.IsSet || _initializingScale.IsSet)
            {
                // Invalidations raised while the child arranges or while a presenter is
                // (re)initialized are dropped, so Invalidated does not fire in the middle of those
                // steps. OnScaleChanged raises a single Invalidated after initialization has
                // finished.
                return;
            }

            OnInvalidated(EventArgs.Empty);
        }

        /// <summary>Raises the <see cref="Invalidated"/> event.</summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnInvalidated(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            Invalidated?.Invoke(this, e);
        }

        /// <summary>Gets or sets the control whose attached <see cref="Scale"/> will be rendered.</summary>
        /// <returns>The <see cref="Control"/> instance whose attached <see cref="Scale"/> will be rendered.</returns>
        public Control Owner
        {
            get { return (Control)GetValue(OwnerProperty); }
            set { SetValue(OwnerProperty, value); }
        }

        /// <summary>Gets or sets the scale that provides the transformations drawn onto <see cref="PresentationSource"/>.</summary>
        /// <returns>The <see cref="IScale"/> instance that describes visual feature transformations.</returns>
        public IScale Scale
        {
            get { return (IScale)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        /// <summary>Gets or sets the presenter used to render <see cref="Scale"/>.</summary>
        /// <returns>The <see cref="IScalePresenter"/> instance used to render features of the <see cref="Scale"/>.</returns>
        public IScalePresenter Presenter
        {
            get { return (IScalePresenter)GetValue(PresenterProperty); }
            set { SetValue(PresenterProperty, value); }
        }

        /// <summary>Arranges the visual element for rendering.</summary>
        /// <param name="finalSize">The <see cref="Size"/> assigned from the layout system.</param>
        void IDrawable.ArrangeForRender(Size finalSize)
        {
            if (Child is IDrawable d)
            {
                // The using block clears the flag even if the child's arrange throws, so later
                // invalidations are not silently ignored.
                using (_arranging.SetFlag())
                {
                    d.ArrangeForRender(finalSize);
                }
            }
        }

        /// <summary>Renders the visual element the specified drawing context.</summary>
        /// <param name="drawingContext">The drawing context in which to draw.</param>
        void IDrawable.Render(DrawingContext drawingContext)
        {
            UIElement child = Child;
            IDrawable d = child as IDrawable;
            
            if (d != null)
            {
                Log.Verbose(LogCategory, "Rendering {0} Child '{1}' to drawing context.", typeof(IDrawable), Log.Format(child));
                // Only an IDrawable child draws here; the other two branches just log and draw
                // nothing.
                d.Render(drawingContext);
            }
            else if (child is null)
            {
                Log.Verbose(LogCategory, "Ignoring Render: Child is null.");
            }
            else
            {
                Log.Verbose(LogCategory, "Ignoring Render: Child '{0}' does not implement {1}.", Log.Format(child), typeof(IDrawable));
            }
        }

        /// <summary>Called when the visual child of this element changes.</summary>
        /// <param name="oldChild">The old child.</param>
        /// <param name="newChild">The new child.</param>
        private void OnDrawableChildChanged(IDrawable oldChild, IDrawable newChild)
        {
            // The handler comes off the old child before going onto the new one. Without that, a
            // removed child would keep raising this host's Invalidated.
            if (oldChild != null)
            {
                oldChild.Invalidated -= OnDrawableChildInvalidated;
            }

            if (newChild != null)
            {
                newChild.Invalidated += OnDrawableChildInvalidated;
            }
        }

        /// <summary>Called when the child is invalidated.</summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnDrawableChildInvalidated(object sender, EventArgs e)
        {
            // Child invalidations go straight to OnInvalidated, so the _arranging and
            // _initializingScale flags checked in InvalidateScale do not suppress them.
            OnInvalidated(e);
        }

        /// <inheritdoc />
        bool IGradualRender.DoRenderWork()
        {
            IGradualRender r = Child as IGradualRender;
            // This returns false when there is no child or the child does not implement
            // IGradualRender.
            return r != null && r.DoRenderWork();
        }

        /// <summary>Handles a change to the <see cref="Owner"/> property.</summary>
        /// <param name="oldOwner">The old owner.</param>
        /// <param name="newOwner">The new owner.</param>
        private void OnOwnerChanged(object oldOwner, object newOwner)
        {
            // Only changes to or from null act here. Moving from one non-null owner to another
            // leaves the presenter and scale as they are.
            if (oldOwner is null)
            {
                // added to owner, so initialize
                UpdatePresenter(null, Scale);
            }
            else if (newOwner is null)
            {
                // removed from owner, so uninitialize
                UpdatePresenter(Scale, null);
            }
        }

        /// <summary>Handles a change to the Scale property.</summary>
        /// <param name="oldScale">The old scale.</param>
        /// <param name="newScale">The new scale.</param>
        private void OnScaleChanged(IScale oldScale, IScale newScale)
        {
            // if scale changes for same owner, re-initialize
            if (Owner != null && oldScale != newScale)
            {
                // When Owner is null this step is skipped; initialization is deferred until an
                // owner is set. The comparison is by reference.
                UpdatePresenter(oldScale, newScale);
                // This runs after UpdatePresenter's flag scope has ended, so the invalidation is
                // raised rather than ignored.
                OnInvalidated(EventArgs.Empty);
            }
        }

        /// <summary>Updates the presenter based on the new scale.</summary>
        /// <param name="oldScale">The old scale.</param>
        /// <param name="newScale">The new scale.</param>
        private void UpdatePresenter(IScale oldScale, IScale newScale)
        {
            // While this flag is set, assigning Presenter below makes OnPresenterChanged return
            // early, so the new presenter is initialized only once, at the end of this block.
            using (_initializingScale.SetFlag())
            {
                IScalePresenter p = Presenter;

                // The current presenter is released from the old scale before it is reused or
                // replaced.
                if (p != null && oldScale != null)
                {
                    Log.Info(LogCategory, "Uninitializing presenter '{0}' for old scale '{1}'.", p, oldScale);
                    UninitializePresenter(p, oldScale);
                }

                if (newScale != null)
                {
                    // A compatible presenter is reused and re-initialized. Otherwise the scale
                    // supplies a new one, which replaces the presenter that was just
                    // uninitialized.
                    if (p is null || !p.IsCompatible(this, newScale))
                    {
                        // create a new presenter if there isn't one or it isn't compatible with the new scale
                        Log.Info(LogCategory, "Creating presenter for new scale: {0}", newScale);
                        Presenter = p = newScale.CreateDefaultPresenter(this);
                    }
                    else
                    {
                        Log.Info(LogCategory, "Initializing presenter '{0}' for new scale '{1}'.", p, newScale);
                    }

                    p.Initialize(this, newScale);
                }
            }
        }

        /// <summary>Handles a change to the Presenter property.</summary>
        /// <param name="oldPresenter">The old presenter.</param>
        /// <param name="newPresenter">The new presenter.</param>
        private void OnPresenterChanged(IScalePresenter oldPresenter, IScalePresenter newPresenter)
        {
            IScale scale = Scale;

            // if scale has not changed since the presenter was changed, re-initialize with scale
            if (scale is null || _initializingScale.IsSet || ReferenceEquals(oldPresenter, newPresenter))
            {
                return;
            }

            // For an external presenter swap, the old presenter detaches from the scale before the
            // new one attaches, so both are never attached at once.
            if (oldPresenter != null)
            {
                Log.Info(LogCategory, "Uninitializing old presenter '{0}' with scale '{1}'.", oldPresenter, scale);
                UninitializePresenter(oldPresenter, scale);
            }

            if (newPresenter != null)
            {
                Log.Info(LogCategory, "Initializing new presenter '{0}' with scale '{1}'.", newPresenter, scale);
                newPresenter.Initialize(this, scale);
            }
        }

        /// <summary>Uninitializes the presenter.</summary>
        /// <param name="presenter">The presenter to uninitialize.</param>
        /// <param name="scale">The target scale.</param>
        private void UninitializePresenter(IScalePresenter presenter, IScale scale)
        {
            presenter.Uninitialize(this, scale);
        }

        /// <summary>Handles a change to the Owner property.</summary>
        /// <remarks>This method is invoked by a <see cref="PropertyChangedCallback"/>.</remarks>
        /// <param name="d">The instance of the object whose property has changed.</param>
        /// <param name="e">
        /// A <see cref="DependencyPropertyChangedEventArgs"/> to flow additional information about the update.
        /// </param>
        private static void OwnerChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ScaleHost)d).OnOwnerChanged((Control)e.OldValue, (Control)e.NewValue);
        }

        /// <summary>Handles a change to the Scale property.</summary>
        /// <remarks>This method is invoked by a <see cref="PropertyChangedCallback"/>.</remarks>
        /// <param name="d">The instance of the object whose property has changed.</param>
        /// <param name="e">
        /// A <see cref="DependencyPropertyChangedEventArgs"/> to flow additional information about the update.
        /// </param>
        private static void ScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ScaleHost)d).OnScaleChanged((IScale)e.OldValue, (IScale)e.NewValue);
        }

        /// <summary>Handles a change to the Presenter property.</summary>
        /// <remarks>This method is invoked by a <see cref="PropertyChangedCallback"/>.</remarks>
        /// <param name="d">The instance of the object whose property has changed.</param>
        /// <param name="e">
        /// A <see cref="DependencyPropertyChangedEventArgs"/> to flow additional information about the update.
        /// </param>
        private static void PresenterChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ScaleHost)d).OnPresenterChanged((IScalePresenter)e.OldValue, (IScalePresenter)e.NewValue);
        }

        /// <summary>
        /// Both flags start false. IsSet is true only inside a SetFlag using block; nested blocks
        /// share one flag, so the inner dispose already clears it.
        /// </summary>
        private readonly ScopedFlag _arranging = new ScopedFlag("ScaleHost in GetDesiredRenderSize");
        private readonly ScopedFlag _initializingScale = new ScopedFlag("ScaleHost Initializing Scale");
    }
}
