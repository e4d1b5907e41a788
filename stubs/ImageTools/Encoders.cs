// Stand-in for ImageTools' encoders (not served), written from the X3 test app (134), which registers the PNG and JPEG
// encoders at start and picks the JPEG one by its extension; the encoding is WPF's.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;

namespace ImageTools.IO
{
    public interface IImageEncoder
    {
        bool IsSupportedFileExtension(string extension);

        void Encode(ExtendedImage image, Stream stream);
    }

    public static class Encoders
    {
        private static readonly List<Type> _encoderTypes = new List<Type>();

        public static void AddEncoder<TEncoder>() where TEncoder : IImageEncoder, new()
        {
            lock (_encoderTypes)
            {
                if (!_encoderTypes.Contains(typeof(TEncoder)))
                {
                    _encoderTypes.Add(typeof(TEncoder));
                }
            }
        }

        public static ReadOnlyCollection<IImageEncoder> GetAvailableEncoders()
        {
            lock (_encoderTypes)
            {
                return _encoderTypes.Select(type => (IImageEncoder)Activator.CreateInstance(type)).ToList().AsReadOnly();
            }
        }
    }

    /// <summary>An encoder of the given extensions that hands the image to a WPF encoder.</summary>
    public abstract class BitmapEncoderBase : IImageEncoder
    {
        private readonly string[] _extensions;

        protected BitmapEncoderBase(params string[] extensions)
        {
            _extensions = extensions;
        }

        public bool IsSupportedFileExtension(string extension)
        {
            return _extensions.Contains(extension.TrimStart('.'), StringComparer.OrdinalIgnoreCase);
        }

        public void Encode(ExtendedImage image, Stream stream)
        {
            BitmapEncoder encoder = CreateEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image.ToBitmapSource()));
            encoder.Save(stream);
        }

        protected abstract BitmapEncoder CreateEncoder();
    }
}

namespace ImageTools.IO.Png
{
    public class PngEncoder : BitmapEncoderBase
    {
        public PngEncoder()
            : base("png")
        {
        }

        protected override BitmapEncoder CreateEncoder()
        {
            return new PngBitmapEncoder();
        }
    }
}

namespace ImageTools.IO.Jpeg
{
    public class JpegEncoder : BitmapEncoderBase
    {
        public JpegEncoder()
            : base("jpg", "jpeg")
        {
        }

        protected override BitmapEncoder CreateEncoder()
        {
            return new JpegBitmapEncoder();
        }
    }
}
