using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Direct3D;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;
using PixelFormats = System.Windows.Media.PixelFormats;
using PixelFormat = System.Windows.Media.PixelFormat;
using NationalInstruments.Controls.Direct3D.Internal;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Renders content to an image which is stretched over the owner's bounds.
    /// </summary>
    internal abstract class ImageRenderTargetBase : DependencyObject, IDeferredRenderTarget, IImageRenderTarget
    {
        /// <summary>
        /// After a data draw the timer waits at least this long before starting its own redraw, so
        /// the timer does not compete with incoming data.
        /// </summary>
        private static readonly TimeSpan _delayForUpdatingTimedPhosphorAfterDataUpdate = TimeSpan.FromMilliseconds(100);
        /// <summary>
        /// Despite its name this is the minimum interval between timer agings, a limit of at most
        /// 40 updates per second.
        /// </summary>
        private static readonly TimeSpan _maximumTimedPhosphorUpdatesPerSecond = TimeSpan.FromMilliseconds(25);
        /// <summary>
        /// Timed aging keeps running this long past the phosphor's age duration before it stops, so
        /// the last fade steps still get drawn.
        /// </summary>
        private static readonly TimeSpan _timedPhosphorGracePeriod = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Contains the return values for <see cref="OnSizeUpdated"/>.
        /// </summary>
        internal enum UpdateSizeOutcome
        {
            /// <summary>
            /// Indicates the target needs to be re-drawn since the state was updated.
            /// </summary>
            RedrawNeeded,

            /// <summary>
            /// Indicates that no re-draw is needed because no state was updated.
            /// </summary>
            NoRedrawNeeded,

            /// <summary>
            /// Indicates that this size update cannot be done now, but should be
            /// attempted later.
            /// </summary>
            Deferred,
        }

        private IDisposable _renderingWeakEventListener;
        private DateTime _lastPhosphorAging;
        private DateTime _timePhosphorStart;
        private PhosphorRenderState _phosphorRenderState;

        private LayeredGraph _graphOwner;
        private bool _drawingStarted;

        private SizeChangedEventArgs _ownerSizeChangedArgs;

        private DrawValueVirtualizer _virtualizer;
        private IWeakEventListener<FrameworkElement> _ownerSizeChangedListener;

        /// <summary>
        /// Constructs an instance of <see cref="ImageRenderTargetBase"/>.
        /// </summary>
        /// <param name="targetOwner">The owner of this <see cref="ImageRenderTargetBase"/>.</param>
        /// <param name="virtualizerPanel">The <see cref="Panel"/> for the virtualizer.</param>
        /// <param name="phosphorEffect">The phosphor effect to use.</param>
        /// <param name="configuration">The Direct3D configuration.</param>
        protected ImageRenderTargetBase(
            IRenderTargetOwner targetOwner,
            Panel virtualizerPanel,
            PhosphorEffect phosphorEffect,
            RenderTargetConfiguration configuration)
            : this(
            targetOwner,
            virtualizerPanel,
            phosphorEffect,
            CreateImage())
        {
            // The virtualizer panel comes before the image in this list.
            RenderedContent.Collection = new UIElement[]
            {
                VirtualizerPanel,
                WrapImage(configuration.IsPolar),
            };
        }

        /// <summary>
        /// Gets the owner of this <see cref="ImageRenderTargetBase"/>.
        /// </summary>
        public Control Owner => TargetOwner.Owner;

        /// <inheritdoc/>
        Visibility IImageRenderTarget.ImageVisibility
        {
            get => Image.Visibility;
            set
            {
                if (Image != null && Image.Visibility != value)
                {
                    Log.Verbose(LogCategory, "Setting Image.Visibility to {0}", value);
                    Image.Visibility = value;
                    OnImageVisibilityChanged(value);
                    // A size change that was deferred while the image was hidden is applied once
                    // the visibility changes.
                    ProcessDeferredOwnerSizeChanged();
                }
            }
        }

        /// <summary>
        /// This is an override point for the derived class to perform logic when the visibility
        /// of <see cref="Image"/> is changed.
        /// </summary>
        /// <param name="newVisibility">The new visibility.</param>
        protected virtual void OnImageVisibilityChanged(Visibility newVisibility)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this
        /// <see cref="ImageRenderTargetBase"/> is drawing use its <see cref="BeginDraw"/>
        /// and <see cref="EndDraw"/> methods.
        /// </summary>
        public bool InDrawCycle { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ImageRenderTargetBase"/> was cleared.
        /// </summary>
        public bool HasCleared { get; private set; }

        void IDeferredRenderTarget.BeginDraw(PhosphorEffect phosphorEffect)
        {
            Log.Verbose(LogCategory, "Draw cycle starting");

            if (InDrawCycle)
            {
                throw ExceptionBuilderBase.InvalidOperation("BeginDraw called when already in draw cycle.");
            }

            InDrawCycle = true;
            // A draw the timer asked for is marked OnTimer; any other draw counts as a data
            // update.
            _phosphorRenderState = _phosphorRenderState == PhosphorRenderState.TimerRedrawStarted
                ? PhosphorRenderState.OnTimer
                : PhosphorRenderState.WithData;

            if (_graphOwner != null)
            {
                var cacheSize = GraphConfiguration.GetDrawVisualCacheSize(_graphOwner);
                Virtualizer.UpdateCacheSize(cacheSize);
            }

            // The visual cache size is updated before the derived class begins drawing.
            BeginDrawCore();

            Log.Verbose(LogCategory, "Draw cycle started");
        }

        void IDeferredRenderTarget.EndDraw()
        {
            Log.Verbose(LogCategory, "Draw cycle ending");
            if (!InDrawCycle)
            {
                throw ExceptionBuilderBase.InvalidOperation(
                    "EndDraw called when image render target is not in a draw cycle.");
            }

            InDrawCycle = false;
            HasCleared = false;
            _drawingStarted = false;

            // The phosphor ages after the drawing flags are reset and before EndDrawCore, so the
            // derived class gets this cycle's update.
            var wasTimerRedraw = _phosphorRenderState == PhosphorRenderState.OnTimer;
            var phosphorUpdate = AgePhosphor();
            EndDrawCore(phosphorUpdate);

            if (PhosphorEffect.Kind == DurationKind.Time && !wasTimerRedraw)
            {
                StartTimeBasedPhosphor();
            }

            Log.Verbose(LogCategory, "Draw cycle ended");
            
            // Deferred size changes run only after InDrawCycle is false, because
            // OnOwnerSizeChanged defers again while a draw cycle is running.
            ProcessDeferredOwnerSizeChanged();
            ProcessDeferredChildEvents();
        }

        /// <summary>
        /// Override this method to react to the end of a draw cycle on <see cref="Owner"/>'s child elements.
        /// </summary>
        protected virtual void ProcessDeferredChildEvents()
        {
        }

        /// <summary>
        /// This method is called when the target owner's size is updated.
        /// </summary>
        /// <param name="newSize">The new size of the target owner.</param>
        /// <returns>
        /// Whether the target was actually redrawn. If
        /// <see cref="UpdateSizeOutcome.Deferred"/> is returned, the request was
        /// not fully processed, and this method should be called again at a later
        /// time. If <see cref="UpdateSizeOutcome.NoRedrawNeeded"/> is returned, this
        /// method does not need to be called again.
        /// </returns>
        protected abstract UpdateSizeOutcome OnSizeUpdated(Size newSize);

        /// <summary>
        /// Override this method to handle the <see cref="BeginDraw"/> operation.
        /// </summary>
        protected abstract void BeginDrawCore();

        /// <summary>
        /// Override this method to handle the <see cref="EndDraw"/> operation.
        /// </summary>
        /// <param name="phosphorUpdate">The details of how much the phosphor was aged.</param>
        protected abstract void EndDrawCore(PhosphorUpdate phosphorUpdate);

        /// <summary>
        /// Clears the target; not allowed after drawing has started in the current draw cycle.
        /// </summary>
        public void Clear()
        {
            // A clear is only allowed before the derived class calls DrawingStarted in the current
            // cycle.
            DalneLix.IsEqualTo(DalneLix.GuardValue(_drawingStarted, "drawingStarted"), false, "Cannot clear after starting to draw");
            ClearCore();
            HasCleared = true;
        }

        /// <summary>
        /// Override this method to handle the <see cref="Clear"/> operation.
        /// </summary>
        protected abstract void ClearCore();

        private void OnPhosphorKindChanged()
        {
            if (PhosphorEffect.Kind == DurationKind.Time)
            {
                StartTimeBasedPhosphor();
            }
            else
            {
                StopTimeBasedPhosphor();
            }
        }

        private void StartTimeBasedPhosphor()
        {
            // Each call moves the start time forward, and the stop check in AgePhosphor is
            // measured from it, so new data keeps timed aging alive.
            _timePhosphorStart = DateTime.UtcNow;
            if (_renderingWeakEventListener == null)
            {
                Log.Verbose(LogCategory, "Starting time-based phosphor aging");
                // The listener is created only once and fires on every WPF composition frame until
                // it is disposed.
                _renderingWeakEventListener = WeakEvent.CreateCompositionTargetRenderingListener(
                    (o, e) => UpdateTimeBasedPhosphor());
            }
        }

        private void StopTimeBasedPhosphor()
        {
            _timePhosphorStart = default;
            // The state is reset so that a later start does not stay in a timer state.
            _phosphorRenderState = PhosphorRenderState.WithData;
            if (_renderingWeakEventListener != null)
            {
                Log.Verbose(LogCategory, "Stopping time-based phosphor aging; PhosphorRenderState={0}", _phosphorRenderState);
                FrameworkExtensions.SafeDispose(ref _renderingWeakEventListener);
            }
        }

        private void UpdateTimeBasedPhosphor()
        {
            // The timer never ages during a draw cycle; EndDraw ages the phosphor itself.
            if (InDrawCycle)
            {
                Log.Warning(
                    LogCategory,
                    "Time-based phosphor cannot update in a draw cycle; PhosphorRenderState={0}",
                    _phosphorRenderState);
                return;
            }

            if (!CanAgePhosphor)
            {
                Log.Warning(
                    LogCategory,
                    "Time-based phosphor cannot update due to D3D initialization; PhosphorRenderState={0}",
                    _phosphorRenderState);
                return;
            }

            var timeSinceLastUpdate = DateTime.UtcNow - _lastPhosphorAging;
            Log.Verbose(
                LogCategory,
                "Time-based phosphor: timeSinceLastUpdate={0}; PhosphorRenderState={1}",
                timeSinceLastUpdate,
                _phosphorRenderState);
            // In the WithData state the timer asks the owner for a redraw, and the next BeginDraw
            // turns TimerRedrawStarted into OnTimer.
            if (_phosphorRenderState == PhosphorRenderState.WithData)
            {
                if (timeSinceLastUpdate < _delayForUpdatingTimedPhosphorAfterDataUpdate)
                {
                    Log.Verbose(
                        LogCategory,
                        "Time-based phosphor update ignored after {0}; PhosphorRenderState={1}",
                        timeSinceLastUpdate,
                        _phosphorRenderState);
                    return;
                }

                _phosphorRenderState = PhosphorRenderState.TimerRedrawStarted;
                Log.Verbose(
                    LogCategory,
                    "Time-based phosphor redraw started; PhosphorRenderState={0}",
                    _phosphorRenderState);
                TargetOwner.RedrawTarget((IRenderTarget)this, PhosphorEffect.RedrawEventArgs);
            }
            else if (_phosphorRenderState == PhosphorRenderState.OnTimer
                     && timeSinceLastUpdate >= _maximumTimedPhosphorUpdatesPerSecond)
            {
                Log.Verbose(
                    LogCategory,
                    "Time-based phosphor aging; PhosphorRenderState={0}",
                    _phosphorRenderState);
                var phosphorUpdate = AgePhosphor();
                RenderTimeBasedPhosphor(phosphorUpdate);
            }
        }

        private PhosphorUpdate AgePhosphor()
        {
            if (PhosphorEffect.Kind == null || !CanAgePhosphor)
            {
                // With no phosphor kind, or when aging is not possible, the default update is
                // returned and no times change.
                return default;
            }

            _lastPhosphorAging = DateTime.UtcNow;
            var phosphorUpdate = PhosphorEffect.AgePhosphor(
                _phosphorRenderState,
                out var ageDuration);
            // Timed aging stops once start plus age duration plus grace period lies in the past;
            // for example, with a 2 s duration, 3 s after the start.
            if (_phosphorRenderState == PhosphorRenderState.OnTimer
                && (_timePhosphorStart + ageDuration + _timedPhosphorGracePeriod) < _lastPhosphorAging)
            {
                StopTimeBasedPhosphor();
            }
            else
            {
                if (_phosphorRenderState == PhosphorRenderState.WithData
                    && PhosphorEffect.Kind == DurationKind.Time)
                {
                    StartTimeBasedPhosphor();
                }
            }

            return phosphorUpdate;
        }

        /// <summary>
        /// Clears the phosphor and then renders it.
        /// </summary>
        public void ClearPhosphor()
        {
            if (PhosphorEffect.Kind != null)
            {
                Log.Info(LogCategory, "Clearing phosphor.");
                RenderTimeBasedPhosphor(PhosphorEffect.ClearPhosphor);
            }
        }

        /// <summary>
        /// Override this method to define how the phosphor is rendered.
        /// </summary>
        /// <param name="phosphorUpdate">The details of how much the phosphor was aged in the render.</param>
        protected abstract void RenderTimeBasedPhosphor(PhosphorUpdate phosphorUpdate);

        /// <summary>
        /// Gets a flag indicating whether or not the phosphor can be aged.
        /// </summary>
        protected abstract bool CanAgePhosphor { get; }

        private void ProcessDeferredOwnerSizeChanged()
        {
            if (_ownerSizeChangedArgs != null)
            {
                Log.Verbose(LogCategory, "Processing deferred owner size change");
                OnOwnerSizeChanged(TargetOwner, _ownerSizeChangedArgs);
            }
        }

        private void OnOwnerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The request is stored and retried later; only the latest args are kept.
            if (InDrawCycle || Image == null || !Image.IsVisible)
            {
                _ownerSizeChangedArgs = e;
                return;
            }

            var outcome = OnSizeUpdated(OwnerSizeWithoutBorder);
            switch (outcome)
            {
                case UpdateSizeOutcome.RedrawNeeded:
                    _ownerSizeChangedArgs = null;
                    // The stored request is cleared before the redraw so that EndDraw does not
                    // process it a second time.
                    TargetOwner.RedrawTarget((IRenderTarget)this, e);
                    break;
                case UpdateSizeOutcome.Deferred:
                    // Deferred keeps the args, so the next EndDraw or visibility change tries
                    // again.
                    _ownerSizeChangedArgs = e;
                    break;
                case UpdateSizeOutcome.NoRedrawNeeded:
                    _ownerSizeChangedArgs = null;
                    break;
            }
        }

        /// <summary>
        /// Gets the log category for this <see cref="ImageRenderTargetBase"/>.
        /// </summary>
        protected string LogCategory { get; private set; }

        /// <summary>
        /// Gets the <see cref="Owner"/>'s size without its border.
        /// </summary>
        protected Size OwnerSizeWithoutBorder => TargetOwner.RenderTargetSize;

        /// <summary>
        /// Call this method from derived classes when drawing has started for this draw cycle.
        /// </summary>
        protected void DrawingStarted()
        {
            _drawingStarted = true;
        }

        /// <summary>
        /// Gets the wrapper that has <see cref="Image"/> applied to it.  For testing purposes
        /// only.
        /// </summary>
        internal UIElement ImageWrapperForTesting => Image.Parent as UIElement;

        /// <summary>
        /// Creates the image that content is rendered to.
        /// </summary>
        /// <returns>The new image.</returns>
        protected static Image CreateImage()
        {
            return new Image
            {
                UseLayoutRounding = true,
                SnapsToDevicePixels = true,
                Stretch = Stretch.None,
                IsHitTestVisible = false,
            };
        }

        private Decorator WrapImage(bool isPolar)
        {
            var wrapper = new Decorator { Child = Image };
            // The wrapper is placed by its bottom edge at the bottom of the relative panel.
            RelativePanel.SetRelativeVerticalAlignment(wrapper, RelativeAlignment.Far);
            RelativePanel.SetRelativeVerticalPosition(wrapper, 1.0);
            if (isPolar)
            {
                RelativePanel.SetRelativeHorizontalAlignment(wrapper, RelativeAlignment.Center);
                // For polar graphs the wrapper is centred horizontally.
                RelativePanel.SetRelativeHorizontalPosition(wrapper, 0.5);
            }

            return wrapper;
        }

        /// <summary>
        /// Gets a collection of renderables which should accompany the plottable.
        /// </summary>
        public CollectionContainer RenderedContent { get; } = new CollectionContainer();

        /// <summary>
        /// Constructs an instance of <see cref="ImageRenderTargetBase"/>.
        /// </summary>
        /// <param name="targetOwner">The owner of this <see cref="ImageRenderTargetBase"/>.</param>
        /// <param name="virtualizerPanel">The <see cref="Panel"/> for the virtualizer.</param>
        /// <param name="phosphorEffect">The phosphor effect to use.</param>
        /// <param name="image">The image to use.</param>
        protected ImageRenderTargetBase(
            IRenderTargetOwner targetOwner,
            Panel virtualizerPanel,
            PhosphorEffect phosphorEffect,
            Image image)
        {
            DalneLix.NotNull(targetOwner, nameof(targetOwner));
            DalneLix.NotNull(virtualizerPanel, nameof(virtualizerPanel));
            DalneLix.NotNull(phosphorEffect, nameof(phosphorEffect));

            TargetOwner = targetOwner;
            VirtualizerPanel = virtualizerPanel;
            PhosphorEffect = phosphorEffect;
            Image = image;
            InitializeInstance();
        }

        private void InitializeInstance()
        {
            LogCategory = Log.GetInstanceLogCategory(this, "IRasterRenderTarget");
            // These handlers are never removed, so they live as long as the phosphor effect and
            // the owner do.
            PhosphorEffect.KindChanged += (sender, args) => OnPhosphorKindChanged();

            Owner.Loaded += (sender, args) =>
            {
                _graphOwner = Owner.GetAncestorInclusive<LayeredGraph>();
                // The phosphor mode is checked again on load, because an unload stops timed aging.
                OnPhosphorKindChanged();
            };
            Owner.Unloaded += (sender, args) =>
            {
                StopTimeBasedPhosphor();
                _graphOwner = null;
            };

            // Reading the property creates the weak size-changed listener on first use.
            OwnerSizeChangedListener.Add(Owner);
        }

        /// <summary>
        /// Gets the owner of this <see cref="ImageRenderTargetBase"/>.
        /// </summary>
        protected IRenderTargetOwner TargetOwner { get; }

        /// <summary>
        /// Gets the <see cref="Panel"/> for the virtualizer.
        /// </summary>
        protected Panel VirtualizerPanel { get; }

        /// <summary>
        /// Gets the phosphor effect to use.
        /// </summary>
        protected PhosphorEffect PhosphorEffect { get; }

        /// <summary>
        /// Gets the image to use.
        /// </summary>
        protected Image Image { get; }

        /// <summary>
        /// Gets the virtualizer.
        /// </summary>
        protected DrawValueVirtualizer Virtualizer
        {
            // The virtualizer is created on first use from VirtualizerPanel.
            get => _virtualizer ?? (Virtualizer = new DrawValueVirtualizer(VirtualizerPanel));
            private set
            {
                if (!EqualityComparer<DrawValueVirtualizer>.Default.Equals(_virtualizer, value))
                {
                    _virtualizer = value;
                }
            }
        }

        private IWeakEventListener<FrameworkElement> OwnerSizeChangedListener
        {
            get => _ownerSizeChangedListener ?? (OwnerSizeChangedListener = WeakEvent.CreateFrameworkElementSizeChangedListener(OnOwnerSizeChanged));
            set
            {
                if (!EqualityComparer<IWeakEventListener<FrameworkElement>>.Default.Equals(_ownerSizeChangedListener, value))
                {
                    _ownerSizeChangedListener = value;
                }
            }
        }
    }
}
