namespace NationalInstruments.Restricted.Controls
{
    internal sealed partial class ChromiumFxInteropBitmapRenderHandler
    {
        /// <summary>
        /// Unmaps and closes the shared memory behind a render state's bitmap, so it can be made again at a new size
        /// or let go.
        /// </summary>
        private static void CleanupSharedMemory(InteropBitmapRenderState renderState)
        {
            if (renderState == null)
            {
                return;
            }
            if (renderState.BackBufferHandle != System.IntPtr.Zero)
            {
                NativeMethods.UnmapViewOfFile(renderState.BackBufferHandle);
                renderState.BackBufferHandle = System.IntPtr.Zero;
            }
            if (renderState.FileMappingHandle != System.IntPtr.Zero)
            {
                NativeMethods.CloseHandle(renderState.FileMappingHandle);
                renderState.FileMappingHandle = System.IntPtr.Zero;
            }
            renderState.Bitmap = null;
        }
    }
}
