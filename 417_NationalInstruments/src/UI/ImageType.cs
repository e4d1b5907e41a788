using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.ComponentModel;

using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	#region ImageType
	/// <summary>
	/// Describes the different image types for a graphics control.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ImageTypeConverter))]
	public abstract class ImageType : EnumObject
	{
		#region Data Members
		private static readonly byte[] EmptyByteArray = new byte[0];
		private static readonly ImageType BmpType = new BmpImageType();
		private static readonly ImageType GifType = new GifImageType();
		private static readonly ImageType JpegType = new JpegImageType();
		private static readonly ImageType PngType = new PngImageType();

		private string _contentType;
		private string _extension;
		private string _formatName;
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets the image format.
		/// </summary>
		public abstract ImageFormat ImageFormat
		{
			get;
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		protected ImageType()
		{
			_contentType = null;
			_extension = null;
			_formatName = null;
		}
		#endregion

		#region Public Interface
		/// <summary>
		/// Returns the System.Type that can be used for comparison of equality.
		/// </summary>
		public sealed override Type UnderlyingType
		{
			// This is sealed so that all four formats count as one type for equality, and a
			// subclass cannot split them apart.
			get
			{
				return typeof(ImageType);
			}
		}

		/// <summary>
		/// Gets the file name extension.
		/// </summary>
		public virtual string Extension
		{
			get
			{
				// The value is computed lazily and cached. Two threads racing here both compute
				// the same string, so the result stays the same.
				if (_extension == null)
				{
					if (_formatName == null)
					{
						_formatName = GetFormatName();
					}

					// The format name is lowered with the invariant culture so the extension does
					// not change with the server locale. For example, "Png" becomes "png".
					_extension = _formatName.ToLower((CultureInfo.InvariantCulture));
				}

				return _extension;
			}
		}

		/// <summary>
		/// Gets the image MIME type.
		/// </summary>
		public virtual string ContentType
		{
			get
			{
				if (_contentType == null)
				{
					// The MIME type is built from the extension. For example, "jpeg" gives
					// "image/jpeg" and "png" gives "image/png".
					_contentType = "image/" + Extension.ToLower(CultureInfo.InvariantCulture);
				}
				return _contentType;
			}
		}

		/// <summary>
		/// Saves an image to the specified stream using the type of this image type.
		/// </summary>
		/// <param name="image">The image to save.</param>
		/// <param name="stream">The stream to save the image to.</param>
		public virtual void Save(Image image, Stream stream)
		{
			if (image == null)
				throw ExceptionBuilderBase.ArgumentNull("image");

			if (stream == null)
				throw ExceptionBuilderBase.ArgumentNull("stream");

			// Some image encoders seek while writing. A stream that cannot seek gets a seekable
			// MemoryStream first, and the finished bytes are then copied into it.
			if (stream.CanSeek)
			{
				image.Save(stream, ImageFormat);
			}
			else
			{
				using (MemoryStream mems = new MemoryStream())
				{
					image.Save(mems, ImageFormat);
					// WriteTo copies the whole buffer no matter where the position is, so no
					// rewind is needed.
					mems.WriteTo(stream);
					mems.Close();
				}
			}
		}

		/// <summary>
		/// Returns an array of bytes representing the image in this type.
		/// </summary>
		/// <param name="image">The image to convert to the returned byte array.</param>
		/// <returns>A byte array containing the representation of the image specified</returns>
		public byte[] ToBytes(Image image)
		{
			if (image == null)
				throw ExceptionBuilderBase.ArgumentNull("image");

			// This starting value is always replaced by ToArray; it is never returned on its own.
			byte[] rb = EmptyByteArray;

			using (MemoryStream s = new MemoryStream())
			{
				// The call goes through the virtual Save, so a subclass that overrides how it
				// encodes also changes the bytes returned here.
				Save(image, s);
				rb = s.ToArray();
				s.Close();
			}

			return rb;
		}
		#endregion

		private string GetFormatName()
		{
			ImageFormatConverter converter = new ImageFormatConverter();
			// The name comes from ImageFormatConverter, and the extension and MIME type are
			// derived from it.
			return converter.ConvertToString(ImageFormat);
		}

		#region Static Class Members
		/// <summary>
		/// Gets an image type that is in the BMP format.
		/// </summary>
		public static ImageType Bmp
		{
			get
			{
				return BmpType;
			}
		}

		/// <summary>
		/// Gets an image type that is in the GIF format.
		/// </summary>
		public static ImageType Gif
		{
			get
			{
				return GifType;
			}
		}

		/// <summary>
		/// Gets an image type that is in the JPEG format.
		/// </summary>
		public static ImageType Jpeg
		{
			get
			{
				return JpegType;
			}
		}

		/// <summary>
		/// Gets an image type that is in the PNG format.
		/// </summary>
		public static ImageType Png
		{
			get
			{
				return PngType;
			}
		}
		#endregion

		#region Subclasses
		/// <summary>
		/// Each subclass supplies only its GDI+ format and its Name. The extension and content type
		/// come from the base class.
		/// </summary>
		private class BmpImageType : ImageType
		{
			public override ImageFormat ImageFormat
			{
				get { return System.Drawing.Imaging.ImageFormat.Bmp; }
			}

			public override string Name
			{
				get { return "Bmp"; }
			}
		}

		private class GifImageType : ImageType
		{
			public override ImageFormat ImageFormat
			{
				get { return System.Drawing.Imaging.ImageFormat.Gif; }
			}

			public override string Name
			{
				get { return "Gif"; }
			}
		}

		private class JpegImageType : ImageType
		{
			public override ImageFormat ImageFormat
			{
				get { return System.Drawing.Imaging.ImageFormat.Jpeg; }
			}

			public override string Name
			{
				get { return "Jpeg"; }
			}
		}

		private class PngImageType : ImageType
		{
			public override ImageFormat ImageFormat
			{
				get { return System.Drawing.Imaging.ImageFormat.Png; }
			}

			public override string Name
			{
				get { return "Png"; }
			}
		}
		#endregion
	}
	#endregion
}
