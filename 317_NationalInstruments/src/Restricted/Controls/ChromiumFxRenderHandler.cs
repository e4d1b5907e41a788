/*
 * Renders an off-screen Chromium browser into WPF by answering Chromium's screen-info, view-rect,
 * popup, cursor and paint callbacks. It keeps one bitmap render state each for the main view,
 * Chromium's popup widget, and a view-region popup that mirrors a rectangle of the view. Derived
 * classes supply paint handling and bitmap creation, while InitializeBitmapAndImageIfNeeded sizes
 * a state and attaches its bitmap to the WPF Image it targets. UpdateVisualAsync runs at most one
 * UpdateVisualOperation at a time, which pins the view size reported to Chromium until a view
 * paint follows a view-rect query. Callbacks that touch WPF go through the UI dispatcher and are
 * skipped once the browser is gone, and Cleanup detaches everything and cancels a pending update.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using Chromium;
using Chromium.Event;

namespace NationalInstruments.Restricted.Controls
{
    internal abstract class ChromiumFxRenderHandler : CfxRenderHandler
    {
        /// <summary>
        /// Per-surface bitmap data. The derived class owns BitmapSource, and Stride and
        /// SourceBufferSize are derived in InitializeBitmapAndImageIfNeeded. GetImage returns the
        /// WPF Image that shows the bitmap, and OnImageSourceSet, when set, runs after that Image
        /// gets a new source.
        /// </summary>
        protected abstract class BitmapRenderState
        {
            public abstract BitmapSource BitmapSource { get; }
            public int SourceBufferSize { get; set; }
            public int Stride { get; set; }
            public double BitmapWidth { get; set; }
            public double BitmapHeight { get; set; }
            public Func<Image> GetImage { get; set; }
            public Action OnImageSourceSet { get; set; }
        }

        /// <summary>
        /// One resize-and-repaint round trip. Start records the size and asks Chromium to re-query
        /// the view rect and repaint. OnGetViewRect moves to AfterGetViewRect and keeps returning
        /// the recorded size. OnPaintComplete completes only on a View paint after that step, so a
        /// View paint arriving before any view-rect query does not finish the operation.
        /// </summary>
        protected class UpdateVisualOperation
        {
            private enum Progress
            {
                Initial,
                AfterGetViewRect
            }

            private readonly ChromiumFxRenderHandler _owner;
            private readonly TaskCompletionSource<bool> _completionSource;
            private Progress _progress;
            /// <summary>
            /// Set when a view-rect query saw a live control size different from the pinned
            /// RenderSize, meaning the control resized while the operation was pending.
            /// </summary>
            private bool _sizeChangedDuringRender;

            public Size RenderSize { get; private set; }
            public Task<bool> Task => _completionSource.Task;

            public UpdateVisualOperation(ChromiumFxRenderHandler owner)
            {
                _owner = owner;
                _completionSource = new TaskCompletionSource<bool>();
                _progress = Progress.Initial;
            }

            public void Start()
            {
                // Captured once, so every view-rect query in this operation reports this size even
                // if the control keeps resizing.
                RenderSize = _owner.CurrentRenderSize;
                _owner.Browser.BrowserHost.WasResized();
                _owner.Browser.BrowserHost.Invalidate(CfxPaintElementType.View);
            }

            public void Cancel()
            {
                _completionSource.TrySetCanceled();
            }

            public Size OnGetViewRect(Size renderSize)
            {
                if (_progress == Progress.Initial)
                {
                    _progress = Progress.AfterGetViewRect;
                }

                // Example: RenderSize is 800x600 and the control is now 820x600. Chromium still
                // gets 800x600, and the flag causes one more resize once this operation completes.
                if (RenderSize.Width != renderSize.Width || RenderSize.Height != renderSize.Height)
                {
                    _sizeChangedDuringRender = true;
                }

                return RenderSize;
            }

            public void OnPaintComplete(CfxPaintElementType paintType)
            {
                if (paintType == CfxPaintElementType.View && _progress == Progress.AfterGetViewRect)
                {
                    OnComplete();
                }
            }

            private void OnComplete()
            {
                _completionSource.TrySetResult(true);
                // Clearing the owner's reference lets the next UpdateVisualAsync start a fresh
                // operation instead of returning this finished task.
                _owner.ActiveUpdateVisualOperation = null;

                // The follow-up resize runs with no active operation, so HandleGetViewRect then
                // reports the live size, and this operation's task has already completed with
                // true.
                if (_sizeChangedDuringRender)
                {
                    _owner.Browser.BrowserHost.WasResized();
                    _owner.Browser.BrowserHost.Invalidate(CfxPaintElementType.View);
                }
            }
        }

        protected const int DefaultDpi = 96;

        private readonly Dictionary<CfxCursorType, Cursor> _cursorCache = new Dictionary<CfxCursorType, Cursor>();

        protected static readonly PixelFormat PixelFormat = System.Windows.Media.PixelFormats.Pbgra32;
        /// <summary>
        /// Pbgra32 has 32 bits per pixel, so this is 4.
        /// </summary>
        protected static readonly int BytesPerPixel = PixelFormat.BitsPerPixel / 8;

        /// <summary>
        /// True between ShowViewRegionInPopup and HideViewRegionPopup, and it gates
        /// RenderViewRegionPopupIfNeeded.
        /// </summary>
        private bool _isViewRegionPopupActive;

        protected ChromiumFxRenderHandler(ChromiumFxWebBrowser browser, Func<BitmapRenderState> createBitmapRenderState)
        {
            Browser = browser;
            Browser.Cursor = Cursors.Arrow;
            // Dpi holds the scaled value, e.g. a scale factor of 1.5 gives 144.
            // HandleGetScreenInfo and the view-region copy divide it back by 96.
            Dpi = DefaultDpi * Browser.DeviceScaleFactor;

            RenderState = new Dictionary<CfxPaintElementType, BitmapRenderState>();

            // The factory is called three times, so each surface gets its own state. View and
            // Popup are keyed by paint type, while the view-region popup has no Chromium paint
            // type and is held separately.
            var viewRenderState = createBitmapRenderState();
            viewRenderState.GetImage = () => (Image)Browser.Content;
            RenderState[CfxPaintElementType.View] = viewRenderState;

            var popupRenderState = createBitmapRenderState();
            popupRenderState.GetImage = () => Browser.BrowserPopupImage;
            popupRenderState.OnImageSourceSet = () => Browser.UpdateBrowserPopupVisibility();
            RenderState[CfxPaintElementType.Popup] = popupRenderState;

            ViewRegionPopupRenderState = createBitmapRenderState();
            ViewRegionPopupRenderState.GetImage = () => Browser.ViewRegionPopupImage;

            // Handlers are attached only after all render states exist, because the callbacks read
            // them.
            GetScreenInfo += HandleGetScreenInfo;
            GetViewRect += HandleGetViewRect;
            OnPopupShow += HandleOnPopupShow;
            OnPopupSize += HandleOnPopupSize;
            OnCursorChange += HandleOnCursorChange;
            OnPaint += HandleOnPaint;
        }

        protected Dictionary<CfxPaintElementType, BitmapRenderState> RenderState { get; }

        internal Rect ViewRegionPopupBounds { get; private set; }
        protected BitmapRenderState ViewRegionPopupRenderState { get; private set; }

        protected ChromiumFxWebBrowser Browser { get; private set; }
        protected double Dpi { get; private set; }

        protected UpdateVisualOperation ActiveUpdateVisualOperation { get; private set; }
        /// <summary>
        /// Clamped to at least 1 and rounded up, e.g. ActualWidth 0 gives 1 and 99.2 gives 100, so
        /// the integer casts in HandleGetViewRect lose nothing.
        /// </summary>
        private Size CurrentRenderSize => new Size(Math.Ceiling(Math.Max(1, Browser.ActualWidth)), Math.Ceiling(Math.Max(1, Browser.ActualHeight)));

        public virtual void NotifyDpiChanged(double deviceScaleFactor)
        {
            // Only the stored value changes, and it reaches Chromium through HandleGetScreenInfo.
            Dpi = DefaultDpi * deviceScaleFactor;
        }

        public void ShowViewRegionInPopup(Rect popupBounds)
        {
            _isViewRegionPopupActive = true;
            ViewRegionPopupBounds = new Rect(popupBounds.Location, popupBounds.Size);
            // Renders right away when the view bitmap already holds enough pixels, and otherwise
            // the popup stays hidden until a later call succeeds.
            RenderViewRegionPopupIfNeeded();
        }

        public void HideViewRegionPopup()
        {
            _isViewRegionPopupActive = false;
            ViewRegionPopupBounds = Rect.Empty;
        }

        /// <summary>
        /// Callers arriving while an operation is pending share its task, so overlapping requests
        /// do not trigger extra resizes.
        /// </summary>
        public Task UpdateVisualAsync()
        {
            if (ActiveUpdateVisualOperation == null)
            {
                ActiveUpdateVisualOperation = new UpdateVisualOperation(this);
                ActiveUpdateVisualOperation.Start();
            }

            return ActiveUpdateVisualOperation.Task;
        }

        public virtual void Cleanup()
        {
            CallbacksDisabled = true;
            // With Browser null, both dispatcher helpers return without running their actions.
            Browser = null;
            RenderState.Clear();
            ViewRegionPopupRenderState = null;
            // Awaiting callers see a canceled task rather than waiting forever.
            ActiveUpdateVisualOperation?.Cancel();
            ActiveUpdateVisualOperation = null;
        }

        protected void DispatcherBeginInvoke(Action action)
        {
            if (Browser == null || Browser.IsDisposed)
            {
                return;
            }

            try
            {
                // The predicate passed with the action rechecks the browser, while the early
                // return above covers a browser already gone before queueing.
                PlatformDispatcher.UIDispatcher.BeginInvokeIfNecessary(() => Browser != null && !Browser.IsDisposed, action, "DispatcherBeginInvoke");
            }
            catch (OperationCanceledException)
            {
                // ignore exception if Dispatcher was destroyed
            }
        }

        protected void DispatcherInvoke(Action action)
        {
            if (Browser == null || Browser.IsDisposed)
            {
                return;
            }

            try
            {
                // Blocking counterpart of DispatcherBeginInvoke with the same guards.
                PlatformDispatcher.UIDispatcher.InvokeIfNecessary(() => Browser != null && !Browser.IsDisposed, action, "DispatcherInvoke");
            }
            catch (OperationCanceledException)
            {
                // ignore exception if Dispatcher was destroyed
            }
        }

        protected abstract void HandleOnPaint(object sender, CfxOnPaintEventArgs e);
        protected abstract void InitializeBitmap(BitmapRenderState renderState, int width, int height);
        protected abstract void CopyPixelsToViewRegionPopupImage(BitmapRenderState source, Int32Rect rect);

        protected void InitializeBitmapAndImageIfNeeded(BitmapRenderState renderState, int width, int height)
        {
            // Reallocation happens only when there is no bitmap yet or the size changed. For
            // example, 200x100 gives a Stride of 800 and a SourceBufferSize of 80000 bytes.
            if (renderState.BitmapSource == null || renderState.BitmapWidth != width || renderState.BitmapHeight != height)
            {
                renderState.Stride = width * BytesPerPixel;
                renderState.SourceBufferSize = renderState.Stride * height;
                renderState.BitmapWidth = width;
                renderState.BitmapHeight = height;
                InitializeBitmap(renderState, width, height);

                // The Image is re-pointed at the new bitmap. For the Chromium popup state,
                // OnImageSourceSet then refreshes popup visibility.
                var image = renderState.GetImage();
                image.BeginInit();
                image.Source = renderState.BitmapSource;
                image.SnapsToDevicePixels = true;
                image.EndInit();

                DelegateHelpers.InvokeIfNotNull(renderState.OnImageSourceSet);
            }
        }

        internal void RenderViewRegionPopupIfNeeded()
        {
            if (!_isViewRegionPopupActive)
            {
                return;
            }

            var renderedImageIfAvailable = UpdateViewRegionPopupImage();
            // The popup is shown only when a copy actually succeeded.
            Browser.UpdateViewRegionPopupVisibility(renderedImageIfAvailable);
        }

        private bool UpdateViewRegionPopupImage()
        {
            var currentRenderState = RenderState[CfxPaintElementType.View];
            if (currentRenderState.BitmapSource == null)
            {
                return false;
            }

            // The bounds are in device-independent units but the view bitmap is in device pixels.
            // For example, at scale 1.5 the bounds (10,20,100,50) become (15,30,150,75), with
            // fractions truncated.
            var deviceScaleFactor = (float)Dpi / DefaultDpi;
            var scaledRect = new Int32Rect(
                (int)(ViewRegionPopupBounds.X * deviceScaleFactor),
                (int)(ViewRegionPopupBounds.Y * deviceScaleFactor),
                (int)(ViewRegionPopupBounds.Width * deviceScaleFactor),
                (int)(ViewRegionPopupBounds.Height * deviceScaleFactor));

            // Chromium needs to have painted whatever we're copying; otherwise, just bail out
            var canCopy = scaledRect.X >= 0
                          && scaledRect.Y >= 0
                          && scaledRect.X + scaledRect.Width - 1 < currentRenderState.BitmapWidth
                          && scaledRect.Y + scaledRect.Height - 1 < currentRenderState.BitmapHeight
                          && scaledRect.Width > 0
                          && scaledRect.Height > 0;

            // Example: with a view bitmap 800 wide, X 750 and Width 60 put the last column at 809,
            // which is outside the bitmap, so nothing is copied.
            if (!canCopy)
            {
                return false; // don't have an image yet, so we shouldn't show it yet (relevant when scrolling or resizing)
            }

            // The popup bitmap matches the scaled rectangle and is reallocated only when that size
            // changes.
            InitializeBitmapAndImageIfNeeded(ViewRegionPopupRenderState, scaledRect.Width, scaledRect.Height);

            CopyPixelsToViewRegionPopupImage(currentRenderState, scaledRect);

            return true;
        }

        private void HandleOnPopupShow(object sender, CfxOnPopupShowEventArgs e)
        {
            // Values are copied out of the event arguments before queueing, so the queued action
            // does not read them after this handler returns.
            var showPopup = e.Show;
            DispatcherBeginInvoke(() => Browser.OnRenderHandlerBrowserPopupShow(showPopup));
        }

        private void HandleOnPopupSize(object sender, CfxOnPopupSizeEventArgs e)
        {
            var rect = new Rect(e.Rect.X, e.Rect.Y, e.Rect.Width, e.Rect.Height);
            DispatcherBeginInvoke(() => Browser.OnRenderHandlerBrowserPopupSize(rect));
        }

        private void HandleGetScreenInfo(object sender, CfxGetScreenInfoEventArgs e)
        {
            // This is the same ratio used for the view-region copy, so Chromium paints at the
            // device scale that the bitmaps assume.
            e.ScreenInfo.DeviceScaleFactor = (float)Dpi / DefaultDpi;
            e.SetReturnValue(true);
        }

        private void HandleGetViewRect(object sender, CfxGetViewRectEventArgs e)
        {
            var renderSize = CurrentRenderSize;
            // With no active operation, the live size is used unchanged.
            renderSize = ActiveUpdateVisualOperation?.OnGetViewRect(renderSize) ?? renderSize;

            e.Rect.X = 0;
            e.Rect.Y = 0;
            e.Rect.Width = (int)renderSize.Width;
            e.Rect.Height = (int)renderSize.Height;
            e.SetReturnValue(true);
        }

        private void HandleOnCursorChange(object sender, CfxOnCursorChangeEventArgs e)
        {
            DispatcherInvoke(() =>
            {
                Cursor cursor;

                // always generate the cursor for custom ones
                if (e.Type == CfxCursorType.Custom || _cursorCache.TryGetValue(e.Type, out cursor) == false)
                {
                    // Standard cursor types are created once per type and reused from the cache.
                    // The handle is wrapped with ownsHandle false, so disposing the wrapper does
                    // not close Chromium's cursor handle.
                    cursor = CursorInteropHelper.Create(new Microsoft.Win32.SafeHandles.SafeFileHandle(e.Cursor, false));

                    if (e.Type != CfxCursorType.Custom)
                    {
                        _cursorCache[e.Type] = cursor;
                    }
                }

                Browser.Cursor = cursor;

                var callback = Browser.CursorChangeCallback;
                if (callback != null)
                {
                    // The position is taken relative to the browser control and reported together
                    // with the cursor just applied.
                    var position = PlatformMouse.GetPosition(Browser);
                    callback(new CursorChangeEventArgs(cursor, position));
                }
            });
        }
    }
}
