using System.Windows.Media.Imaging;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// A set of extension methods that wrap common <see cref="WriteableBitmap"/> methods
    /// and return <see cref="BitmapContext"/>s to the caller. This is designed to reduce
    /// code duplication for these traditional locking methods.
    /// </summary>
    internal static class WriteableBitmapContextExtensions
    {
        /// <summary>
        /// Calls WriteableBitmap.Lock and returns a BitmapContext instance that calls Unlock in its Dispose method. This method defaults
        /// to ReadWriteMode.ReadWrite when locking.
        /// </summary>
        /// <param name="bmp">Instance of source <see cref="WriteableBitmap"/>.</param>
        /// <returns><see cref="BitmapContext"/> that will automatically free the lock on disposal.</returns>
        internal static BitmapContext GetBitmapContext(this WriteableBitmap bmp)
        {
            // The returned context holds the bitmap lock until it is disposed, so wrap it in a
            // using block to release the lock even when drawing throws.
            return new BitmapContext(bmp);
        }

        /// <summary>
        /// Calls WriteableBitmap.Lock and returns a BitmapContext instance that calls Unlock in its Dispose method.
        /// </summary>
        /// <param name="bmp">Instance of source <see cref="WriteableBitmap"/>.</param>
        /// <param name="mode">Defines the capabilities when accessing the provided bitmap.</param>
        /// <returns><see cref="BitmapContext"/> that will automatically free the lock on disposal.</returns>
        internal static BitmapContext GetBitmapContext(this WriteableBitmap bmp, ReadWriteMode mode)
        {
            // Same lock and dispose contract as the overload above; the mode only controls which
            // kind of access the context is opened with.
            return new BitmapContext(bmp, mode);
        }
    }
}
