using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Xml;
using System.Printing;
using System.Reflection;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Value-type wrapper over a WPF ImageSource. A null image is valid and reports a width and
    /// height of 0.
    /// </summary>
    public struct PlatformImage
    {
        /// <summary>
        /// The cast picks the ImageSource constructor, since a bare null would be ambiguous with
        /// the Stream overload.
        /// </summary>
        public static readonly PlatformImage NullImage = new PlatformImage((System.Windows.Media.ImageSource)null);
        private static bool _appliedBitmapGCFix;
		private System.Windows.Media.ImageSource _image;

        /// <summary>
        /// Gets the scale of the provided image with respect to the scaling used for Windows.
        /// </summary>
        /// <param name="image">A framework <see cref="ImageSource"/> for which to obtain the scale factor.</param>
        /// <returns>The ratio of the image's actual pixel dimensions to its output device-independent dimensions.</returns>
        public static float GetImageScale(ImageSource image)
        {
            // Always returns 1, whatever image is passed in.
            return 1.0f;
        }

		/// <summary>
		/// Constructs a PlatformImage from a WPF framework ImageSource.
		/// </summary>
        /// <param name="image"> The WPF ImageSource to construct the PlatformImage from. </param>
        public PlatformImage(System.Windows.Media.ImageSource image)
        {
            _image = image;
        }

		/// <summary>
		/// Constructs a PlatformImage from a stream.
		/// </summary>
		/// <param name="stream">The stream containing a valid image</param>
		public PlatformImage(Stream stream)
        {
			//This image must be frozen so it can be shared with other Threads.
            var bitmapImage = new BitmapImage();
            // StreamSource and CacheOption must be set between BeginInit and EndInit, or the
            // BitmapImage throws.
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = stream;
            bitmapImage.CacheOption = BitmapCacheOption.OnLoad; //Causes actual stream read to happen in BeginInit/EndInit calls on UI thread.
            bitmapImage.EndInit();
            // Freezing requires the load to be complete, which OnLoad guarantees, and lets other
            // threads use the image.
            bitmapImage.Freeze();

            _image = bitmapImage;
        }

		/// <summary>
		/// Get the actual framework image
		/// </summary>
		public System.Windows.Media.ImageSource Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        /// <summary>
        /// The size of the image in device independent pixels
        /// </summary>
        public SMSize Size
        {
            get { return new SMSize(this.Width, this.Height); }
        }

        /// <summary>
        /// The width of the image in device independent pixels
        /// </summary>
        public float Width
        {
            // Width and Height come from the ImageSource, in device independent units, narrowed
            // from double to float.
            get { return Image != null ? (float) Image.Width : 0; }
        }

        /// <summary>
        /// The height of the image in device independent pixels
        /// </summary>
        public float Height
        {
            get { return Image != null ? (float) Image.Height : 0; }
        }

        /// <summary>
        /// Writes the image as base64 PNG text inside a CDATA section and returns true, or writes
        /// nothing and returns false for other ImageSource kinds, including a null image.
        /// </summary>
        public bool WriteToXml(XmlWriter writer)
        {
            // These are the only two kinds WriteToString can encode; anything else would throw
            // there.
            if (_image is BitmapSource || _image is DrawingImage)
            {
                writer.WriteCData(WriteToString());
                return true;
            }

            return false;
        }

        /// <summary>
        /// Encodes the image as PNG, then as base64 text. Throws NotSupportedException unless the
        /// image is a BitmapSource or DrawingImage.
        /// </summary>
        public string WriteToString()
        {
            var bitmap = _image as BitmapSource;
            if (bitmap == null)
            {
                if (_image is DrawingImage)
                {
                    //render the DrawingImage resource to a BitmapImage and save that to the file.
                    var drawingVisual = new DrawingVisual();
                    // The DrawingContext must be closed, by leaving the using block, before the
                    // visual's content can be rendered.
                    using (var drawingContext = drawingVisual.RenderOpen())
                    {
                        drawingContext.DrawDrawing(((DrawingImage) _image).Drawing);
                    }
                    // Truncates the size to whole pixels at 96 DPI, so one device independent unit
                    // maps to one pixel; for example, a 10.7 by 5.2 drawing renders at 10 by 5,
                    // and a size below 1 gives zero pixels.
                    var renderBitmap = new RenderTargetBitmap((int) _image.Width, (int) _image.Height, 96, 96, PixelFormats.Pbgra32);
                    renderBitmap.Render(drawingVisual);
                    bitmap = renderBitmap;
                }
            }

            if (bitmap != null)
            {
                using (var imgStream = new MemoryStream())
                {
                    var bitmapEncoder = new PngBitmapEncoder() {Frames = {BitmapFrame.Create(bitmap)}};
                    bitmapEncoder.Save(imgStream);

                    // ToArray copies all written bytes regardless of the stream's current
                    // position.
                    return Convert.ToBase64String(imgStream.ToArray());
                }
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The reverse of WriteToString. Malformed base64 or image data, for exceptions the helper
        /// agrees to catch, yields NullImage instead of throwing.
        /// </summary>
        public static PlatformImage CreateFromXml(string value)
        {
            try
            {
                using (var imgStream = new MemoryStream(Convert.FromBase64String(value)))
                {
					var bitmapImage = new BitmapImage();
					bitmapImage.BeginInit();
					bitmapImage.StreamSource = imgStream;
					// OnLoad reads the whole stream during EndInit, so the image stays usable
					// after the using block disposes the stream.
					bitmapImage.CacheOption = BitmapCacheOption.OnLoad; //Causes actual stream read to happen in BeginInit/EndInit calls on UI thread.
					bitmapImage.EndInit();

					// Unlike the Stream constructor, this image is not frozen.
					return new PlatformImage(bitmapImage);
                }
            }
            catch (Exception e)
            when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
            }

            return PlatformImage.NullImage;
        }

        public static PlatformImage CreateFromVisual(PlatformVisual visual)
        {
            if (visual.AsFrameworkElement != null)
            {
                // Only visuals that expose a FrameworkElement can be rendered; any other visual
                // yields NullImage.
                var bitmapRender = BitmapRender.CreateBitmapRenderFromElement(visual.AsFrameworkElement);

                return new PlatformImage(bitmapRender.Bitmap);
            }

            return PlatformImage.NullImage;
        }

        public static PlatformImage CreateFromDrawing(Drawing drawing)
        {
			//This image must be frozen so it can be shared with other Threads.
            if (drawing == null)
            {
                return NullImage;
            }

            // Freezing makes the DrawingImage read-only and usable from other threads.
            var drawingImage = new DrawingImage(drawing);
            drawingImage.Freeze();
            // Converted to PlatformImage by the implicit operator from ImageSource.
            return drawingImage;
        }

		/// <summary>
		/// Determines a hashcode for the PlatformImage instance.
		/// </summary>
		/// <returns>The hashcode.</returns>
		public override int GetHashCode()
        {
            // An empty image falls back to the struct's default hash.
            return _image != null ? _image.GetHashCode() : base.GetHashCode();
        }

		/// <summary>
		/// Determines if another PlatformImage is equal to the provided PlatformImage.
		/// </summary>
		/// <param name="obj">The object to compare against.</param>
		/// <returns>true if the PlatformImage instances wrap the same ImageSource instance; otherwise false</returns>
		public override bool Equals(Object obj)
        {
            Nullable<PlatformImage> This = obj as Nullable<PlatformImage>;
            if (This != null)
            {
                // Wrappers are equal only when they hold the same ImageSource reference, or both
                // hold null.
                return _image == This.Value._image;
            }

            // A non-wrapper object, such as a raw ImageSource, is compared against the wrapped
            // image.
            return _image != null ? _image.Equals(obj) : base.Equals(obj);
        }

		/// <summary>
		/// Returns if two PlatformImage objects are equal.
		/// </summary>
		/// <param name="lhs"> First PlatformImage to be compared </param>
		/// <param name="rhs"> Second PlatformImage to be compared </param>
		/// <returns>Boolean representing if the two PlatformImage objects are equal</returns>
		public static bool operator ==(PlatformImage lhs, PlatformImage rhs)
        {
            return lhs.Image == rhs.Image;
        }

		/// <summary>
		/// Returns if two PlatformImage objects are different.
		/// </summary>
		/// <param name="lhs"> First PlatformImage to be compared </param>
		/// <param name="rhs"> Second PlatformImage to be compared </param>
		/// <returns>Boolean representing if the two PlatformImage objects are different</returns>
		public static bool operator !=(PlatformImage lhs, PlatformImage rhs)
        {
            return lhs.Image != rhs.Image;
        }

		/// <summary>
		/// Implicit cast from PlatformImage to ImageSource.
		/// </summary>
		/// <param name="image"> Instance of PlatformImage </param>
		/// <returns>ImageSource platform specific type.</returns>
        public static implicit operator System.Windows.Media.ImageSource(PlatformImage image)
        {
            return image._image;
        }

        /// <summary>
        /// Implicit cast from ImageSource to PlatformImage
        /// </summary>
        /// <param name="image"> ImageSource specifier </param>
        /// <returns> A new PlatformImage </returns>
        public static implicit operator PlatformImage(ImageSource image)
        {
            return new PlatformImage(image);
        }

		/// <summary>
		/// Runs its body once per process, guarded by the flag. The flag is set before the work, so
		/// a failure is not retried.
		/// </summary>
		public static void PlatformInit()
		{
			if (_appliedBitmapGCFix)
			{
				return;
			}
			_appliedBitmapGCFix = true;
			try
			{
				// Looks up a non-public WPF type by reflection; if the type or field is missing,
				// nothing changes.
				var memoryPressureType = typeof(BitmapImage).Assembly.GetType("MS.Internal.MemoryPressure");
				if (memoryPressureType != null)
				{
					var _totalMemory = memoryPressureType.GetField("_totalMemory",
						BindingFlags.Static | BindingFlags.NonPublic);
					if (_totalMemory != null)
					{
						// Halving long.MinValue keeps the value far below zero, while leaving room
						// below it so that subtracting a large amount cannot overflow.
						_totalMemory.SetValue(null, long.MinValue/2);
					}
				}
			}
			catch (Exception e)
				when (ExceptionHelper.ShouldExceptionBeCaught(e))
			{ }
		}
    }
}
