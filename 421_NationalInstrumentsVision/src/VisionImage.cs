// Written for the build: the image that every vision operation takes, which no part declares. Its pixels live in
// the native image library (the image is a handle to them); the members are the ones the callers use.
using System;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision
{
    /// <summary>An image held by the native image library.</summary>
    public class VisionImage : IDisposable
    {
        internal IntPtr _image;
        private bool _disposed;

        /// <summary>Creates an 8-bit image.</summary>
        public VisionImage()
            : this(ImageType.U8)
        {
        }

        /// <summary>Creates an image of the given type, with the default border of 3 pixels.</summary>
        public VisionImage(ImageType type)
            : this(type, 3)
        {
        }

        /// <summary>Creates an image of the given type and border size.</summary>
        public VisionImage(ImageType type, int borderSize)
        {
            _image = VisionDllCommon.imaqCreateImage(type, borderSize);
            Utilities.ThrowError(_image);
        }

        /// <summary>Gets the type of the pixels.</summary>
        public ImageType Type
        {
            get
            {
                ThrowIfDisposed();
                ImageType type;
                Utilities.ThrowError(VisionDllCommon.imaqGetImageType(_image, out type));
                return type;
            }
        }

        /// <summary>Gets the width in pixels.</summary>
        public int Width
        {
            get
            {
                int width, height;
                GetSize(out width, out height);
                return width;
            }
        }

        /// <summary>Gets the height in pixels.</summary>
        public int Height
        {
            get
            {
                int width, height;
                GetSize(out width, out height);
                return height;
            }
        }

        private void GetSize(out int width, out int height)
        {
            ThrowIfDisposed();
            Utilities.ThrowError(VisionDllCommon.imaqGetImageSize(_image, out width, out height));
        }

        /// <summary>The native handle of an image, or a null pointer for no image.</summary>
        internal static IntPtr GetIntPtr(VisionImage image)
        {
            if (image == null)
            {
                return IntPtr.Zero;
            }
            image.ThrowIfDisposed();
            return image._image;
        }

        internal void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
        }

        internal static void ThrowIfNonNullAndDisposed(VisionImage image)
        {
            if (image != null)
            {
                image.ThrowIfDisposed();
            }
        }

        /// <summary>Rejects a value that does not fit the type of the pixels of this image.</summary>
        internal void ThrowIfWrongType(PixelValue value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            ImageType type = Type;
            bool fits = PixelValue.IsGrayscaleType(type) ? value.IsGrayscale : value.Type == type;
            if (!fits)
            {
                throw new VisionException(ErrorCode.ImageTypeMismatch);
            }
        }

        /// <summary>Called after a native call replaced the contents of the image (from a file or the clipboard).
        /// The image keeps nothing of its native data (type and size are read from the library each time), so
        /// there is nothing to refresh.</summary>
        internal void OnReadFile()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (_image != IntPtr.Zero)
                {
                    VisionDllCommon.imaqDispose(_image);
                    _image = IntPtr.Zero;
                }
            }
        }

        ~VisionImage()
        {
            Dispose(false);
        }
    }
}
