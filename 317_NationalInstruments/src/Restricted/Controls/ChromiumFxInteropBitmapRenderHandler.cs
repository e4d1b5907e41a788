/*
 * Renders Chromium's off-screen paint output into WPF InteropBitmap images backed by Windows
 * shared memory sections. For each paint element type, a render state holds a paging-file-backed
 * file mapping, a mapped view used as the back buffer, and an InteropBitmap over the same section.
 * Writing into the view therefore changes the pixels WPF shows once the bitmap is invalidated.
 * Paint events copy Chromium's buffer into that view on the dispatcher and invalidate the dirty
 * rectangles, the view-region popup gets pixels copied straight into its own view, and Cleanup
 * releases every section before the base class cleans up.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Chromium;
using Chromium.Event;

namespace NationalInstruments.Restricted.Controls
{
    internal sealed partial class ChromiumFxInteropBitmapRenderHandler : ChromiumFxRenderHandler
    {
        #region Static members

        // (IntPtr)(-1) == default constructor == INVALID_HANDLE_VALUE
        static readonly IntPtr _invalidHandleValue = new IntPtr(-1);

        const uint PageReadWrite = 0x04;    // from winnt.h
        const uint FileMapAllAccess = 983071;   // from winbase.h

        #endregion

        /// <summary>
        /// The factory passed to the base creates the InteropBitmapRenderState objects that the
        /// methods below cast back when painting.
        /// </summary>
        internal ChromiumFxInteropBitmapRenderHandler(
            ChromiumFxWebBrowser browser, ChromiumFxClient client) :
                base(browser, () => new InteropBitmapRenderState())
        {
        }

        protected override void HandleOnPaint(object sender, CfxOnPaintEventArgs e)
        {
            // Zero-sized paints are ignored, as are paints that arrive after the control is gone.
            if (Browser == null || Browser.IsDisposed || e.Width == 0 || e.Height == 0)
            {
                return;
            }
            
            // The bitmap work runs through the base class helper DispatcherInvoke, so the
            // InteropBitmap is created and invalidated on the dispatcher.
            DispatcherInvoke(new Action(() =>
            {
                CfxPaintElementType paintElements = e.Type;

                // Each paint element type has its own render state, so the main view and the popup
                // keep separate sections and bitmaps.
                var renderState = (InteropBitmapRenderState)RenderState[paintElements];

                // Runs through the base class, which can call InitializeBitmap below to build the
                // section and bitmap for this width and height.
                InitializeBitmapAndImageIfNeeded(renderState, e.Width, e.Height);
                
                // The whole frame, SourceBufferSize bytes, is copied into the mapped view; only
                // the dirty rectangles are then invalidated, so WPF re-reads just those regions of
                // the section.
                NativeMethods.CopyMemory(renderState.BackBufferHandle, e.Buffer, (uint)renderState.SourceBufferSize);

                foreach (CfxRect r in e.DirtyRects)
                {
                    Int32Rect windowsRect = new Int32Rect(r.X, r.Y, r.Width, r.Height);

                    renderState.Bitmap.Invalidate(windowsRect);
                }
                // After the main view has new pixels, the popup image may need refreshing from it
                // through CopyPixelsToViewRegionPopupImage.
                RenderViewRegionPopupIfNeeded();

                ActiveUpdateVisualOperation?.OnPaintComplete(paintElements);
            }));
        }

        protected override void CopyPixelsToViewRegionPopupImage(BitmapRenderState source, Int32Rect rect)
        {
            InteropBitmap sourceBitmap = ((InteropBitmapRenderState)source).Bitmap;

            var dest = (InteropBitmapRenderState)ViewRegionPopupRenderState;

            // Pixels are written straight into the popup's mapped view, with its buffer size and
            // stride bounding the copy.
            sourceBitmap.CopyPixels(rect, dest.BackBufferHandle, (int)dest.SourceBufferSize, dest.Stride);
            // Invalidate here, passing in no parameters, invalidates the entire bitmap.
            dest.Bitmap.Invalidate();
        }

        protected override void InitializeBitmap(BitmapRenderState renderState, int width, int height)
        {
            InteropBitmapRenderState interopRenderState = (InteropBitmapRenderState)renderState;

            // Any section from an earlier size is released first, so a resize does not keep the
            // old mapping and view alive.
            CleanupSharedMemory(interopRenderState);

            // INVALID_HANDLE_VALUE asks Windows for a section backed by the paging file rather
            // than a disk file; the size goes in the low 32 bits with 0 in the high half, so it
            // must fit in a uint. If creating or mapping fails, the method returns without
            // creating a bitmap.
            interopRenderState.FileMappingHandle = NativeMethods.CreateFileMapping(_invalidHandleValue, IntPtr.Zero,
                PageReadWrite, 0, (uint)interopRenderState.SourceBufferSize, null);
            if (interopRenderState.FileMappingHandle == IntPtr.Zero)
            {
                return;
            }

            interopRenderState.BackBufferHandle = NativeMethods.MapViewOfFile(interopRenderState.FileMappingHandle,
                FileMapAllAccess, // dwDesiredAccess
                0,  // dwFileOffsetHigh - not used with INVALID_HANDLE_VALUE
                0,  // dwFileOffsetLow - not used with INVALID_HANDLE_VALUE
                (uint)interopRenderState.SourceBufferSize);
            if (interopRenderState.BackBufferHandle == IntPtr.Zero)
            {
                return;
            }

            // The bitmap reads from the same section as BackBufferHandle, at offset 0, so later
            // writes through the view appear once Invalidate is called.
            interopRenderState.Bitmap = (InteropBitmap)Imaging.CreateBitmapSourceFromMemorySection(interopRenderState.FileMappingHandle,
                                                                                                   width, height,
                                                                                                   PixelFormat,
                                                                                                   interopRenderState.Stride,
                                                                                                   0);
        }

        #region Cleanup

        public override void Cleanup()
        {
            // Releases the section of every paint element state and of the popup before the base
            // cleanup runs.
            RenderState.SafeForEach(info => CleanupSharedMemory((InteropBitmapRenderState)info.Value));
            CleanupSharedMemory((InteropBitmapRenderState)ViewRegionPopupRenderState);

            base.Cleanup();
        }        

        /// <summary>
        /// "Forward declarations" to the OS methods used to create and map memory sections.
        /// </summary>
        /// <remarks>
        /// See documentation for CreateFileMapping (http://msdn.microsoft.com/en-us/library/aa366537.aspx),
        /// MapViewOfFile (http://msdn.microsoft.com/en-us/library/aa366761.aspx),
        /// UnmapViewOfFile (http://msdn.microsoft.com/en-us/library/aa366882.aspx), and
        /// CloseHandle (http://msdn.microsoft.com/en-us/library/ms724211.aspx) for more details
        /// </remarks>
        private static class NativeMethods
        {
            [DllImport("kernel32.dll", BestFitMapping = false, CharSet = CharSet.Auto, SetLastError = true)]
            public static extern IntPtr CreateFileMapping(IntPtr hFile,
                IntPtr lpFileMappingAttributes, uint flProtect, uint dwMaximumSizeHigh,
                uint dwMaximumSizeLow, [MarshalAs(UnmanagedType.LPStr)] string lpName);

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject,
                uint dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow,
                uint dwNumberOfBytesToMap);
           
            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool UnmapViewOfFile(IntPtr hMap);

            [DllImport("kernel32.dll", SetLastError = true)]
            public static extern bool CloseHandle(IntPtr hHandle);
            
            /// <summary>
            /// The kernel32 export is named RtlMoveMemory; CopyMemory is the name used in this
            /// class.
            /// </summary>
            [DllImport("kernel32.dll", EntryPoint = "RtlMoveMemory")]
            public static extern void CopyMemory(IntPtr dest, IntPtr source, uint count);
        }

        private sealed class InteropBitmapRenderState : BitmapRenderState
        {
            public InteropBitmap Bitmap { get; set; }

            public IntPtr FileMappingHandle { get; set; }

            public IntPtr BackBufferHandle { get; set; }

            /// <summary>
            /// Exposes the InteropBitmap to the base class as its BitmapSource.
            /// </summary>
            public override BitmapSource BitmapSource
            {
                get
                {
                    return Bitmap;
                }
            }
        }

        #endregion
    }

}
