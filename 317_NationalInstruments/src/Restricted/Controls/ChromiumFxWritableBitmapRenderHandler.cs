using Chromium;
using Chromium.Event;
using System;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NationalInstruments.Restricted.Controls
{
    /// <summary>
    /// Renders Chromium paint events into WriteableBitmaps, one per paint element type.
    /// </summary>
    internal sealed class ChromiumFxWritableBitmapRenderHandler : ChromiumFxRenderHandler
    {
        private sealed class WriteableBitmapRenderState : BitmapRenderState
        {
            public override BitmapSource BitmapSource
            {
                get { return Bitmap; }
            }

            public WriteableBitmap Bitmap { get; set; }
        }

        internal ChromiumFxWritableBitmapRenderHandler(ChromiumFxWebBrowser browser, ChromiumFxClient client)
            : base(browser, () => new WriteableBitmapRenderState())
        { }

        /// <summary>
        /// The function used to render a Chromium paint view operation to the <see cref="WriteableBitmap" /> in
        /// <see cref="ChromiumFxRenderHandler.RenderState" />.
        /// </summary>
        protected override void HandleOnPaint(object sender, CfxOnPaintEventArgs e)
        {
            // A zero-sized paint has nothing to write and would make an empty bitmap, so it is
            // dropped before reaching the dispatcher.
            if (Browser == null || Browser.IsDisposed || e.Width == 0 || e.Height == 0)
            {
                return;
            }
            // WriteableBitmap has thread affinity, so all bitmap work runs on the UI dispatcher
            // rather than the Chromium paint thread.
            DispatcherInvoke(() =>
            {
                CfxPaintElementType elementType = e.Type;
                // Views and pop-ups each keep their own render state, selected by the paint
                // element type.
                WriteableBitmapRenderState activeBitmapRenderState =
                    (WriteableBitmapRenderState)RenderState[elementType];

                // We only write the dirty rectangles to the bitmap so that we can limit the number of upcopies
                // that we have to do - since we use WriteableBitmap.WritePixels, the writes do not, in reality,
                // happen until later.
                InitializeBitmapAndImageIfNeeded(activeBitmapRenderState, e.Width, e.Height);
                foreach (CfxRect r in e.DirtyRects)
                {
                    // Each dirty rectangle is written at its own offset in both the source buffer
                    // and the bitmap, so the buffer stride must match the full frame width.
                    Int32Rect rect = new Int32Rect(r.X, r.Y, r.Width, r.Height);
                    activeBitmapRenderState.Bitmap.WritePixels(rect, e.Buffer,
                        activeBitmapRenderState.SourceBufferSize,
                        activeBitmapRenderState.Stride, rect.X, rect.Y);
                }
                // The pop-up copy follows the view writes so that it reads this frame's pixels.
                RenderViewRegionPopupIfNeeded();
                ActiveUpdateVisualOperation?.OnPaintComplete(elementType);
            });
        }

        /// <summary>
        /// The function used to recreate a new <see cref="WriteableBitmap" /> for a render state.
        /// </summary>
        protected override void InitializeBitmap(BitmapRenderState renderState, int width, int height)
        {
            WriteableBitmapRenderState wbState = (WriteableBitmapRenderState)renderState;
            wbState.Bitmap = new WriteableBitmap(width, height, Dpi, Dpi, PixelFormat, null);
        }

        protected override void CopyPixelsToViewRegionPopupImage(BitmapRenderState source, Int32Rect rect)
        {
            WriteableBitmapRenderState writeableSource = (WriteableBitmapRenderState)source;
            WriteableBitmap bitmapSource = writeableSource.Bitmap;
            WriteableBitmap imageDest = ((WriteableBitmapRenderState)ViewRegionPopupRenderState).Bitmap;

            bitmapSource.Lock();
            imageDest.Lock();
            // The source rectangle is read from the source back buffer and written at (0,0) of the
            // pop-up image, so the pop-up bitmap must be at least rect's size; the source stays
            // locked so its back buffer is not swapped during the copy.
            imageDest.WritePixels(rect, bitmapSource.BackBuffer, writeableSource.SourceBufferSize, bitmapSource.BackBufferStride, 0, 0);
            bitmapSource.Unlock();
            imageDest.Unlock();
        }
    }
}
