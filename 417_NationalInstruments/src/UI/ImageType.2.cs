using System;
using System.Drawing.Imaging;
using System.ComponentModel;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Describes the image format used for images exported from a UI control.
	/// </summary>
	[TypeConverter(typeof(Converters.ImageTypeConverter))]
	[Serializable]
	public abstract partial class ImageType : EnumObject
	{
        /// <summary>
		/// Describes the BMP image format.
		/// </summary>
		private class BmpImageType : ImageType
        {
        	
            /// <summary>
            /// Provides the .NET ImageFormat that corresponds to the specific image type.
            /// </summary>
            public override ImageFormat Format
            {
                // Format maps each type onto the GDI+ ImageFormat used when saving the exported
                // image.
                get {return ImageFormat.Bmp;}
            }

            /// <summary>
            /// Provides a string representation of this object.
            /// </summary>
            public override string Name
            {
                // Name is the text identifying this type, so it must stay unique among the image
                // types.
                get {return "Bmp";}
            }
        }
        
    	/// <summary>
		/// Describes the GIF image format.
		/// </summary>
		private class GifImageType : ImageType
        {
        	/// <summary>
            /// Provides the .NET ImageFormat that corresponds to the specific image  type.
            /// </summary>
            public override ImageFormat Format
            {
                get {return ImageFormat.Gif;}
            }

            /// <summary>
            /// Provides a string representation of this object.
            /// </summary>
            public override string Name
            {
                // Names are kept capitalized like the ImageFormat members, for example Gif for
                // ImageFormat.Gif.
                get {return "Gif";}
            }
        }

    	/// <summary>
		/// Describes the Jpeg image format.
		/// </summary>
		private class JpegImageType : ImageType
        {
        	/// <summary>
            /// Provides the .NET ImageFormat image that corresponds to the specific image type.
            /// </summary>
            public override ImageFormat Format
            {
                get {return ImageFormat.Jpeg;}
            }

            /// <summary>
            /// Provides a string representation of this object.
            /// </summary>
            public override string Name
            {
                // Jpeg, not Jpg, matching ImageFormat.Jpeg.
                get {return "Jpeg";}
            }
        }

    	/// <summary>
		/// Describes the Png image format.
		/// </summary>
		private class PngImageType : ImageType
        {
        	/// <summary>
            /// Provides the .NET ImageFormat that corresponds to the specific image type.
            /// </summary>
            public override ImageFormat Format
            {
                get {return ImageFormat.Png;}
            }

            /// <summary>
            /// Provides a string representation of this object.
            /// </summary>
            public override string Name
            {
                get {return "Png";}
            }
        }
    }
}
