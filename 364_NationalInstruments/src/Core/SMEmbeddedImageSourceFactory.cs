using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Xml;
using NationalInstruments.Core.IO;
using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides support for creating SMEmbeddedImageSources from PNGs, JPEGs, and outside vector art.
    /// </summary>
    public static class SMEmbeddedImageSourceFactory
    {
        /// <summary>
        /// Start and application markers of a JPEG header, read as little-endian values.
        /// </summary>
        private const ushort ImageMaker = 0xD8FF;
        /// <summary>
        /// Files are sniffed by their first bytes rather than by extension, so a renamed file is
        /// still routed to the right decoder.
        /// </summary>
        private const ushort AppMaker = 0xE0FF;

        /// <summary>
        /// Create an SMEmbeddedImageSource from the file located at filePath.
        /// </summary>
        /// <param name="filePath">The file (JPEG, PNG or svg receiveed from an outside source) to read and create an SMEmbeddedImageSource.</param>
        /// <returns>A new instance of an SMEmbeddedImageSource</returns>
        public static SMEmbeddedImageSource CreateFromFilePath(string filePath)
        {
            try
            {
                SMEmbeddedImageSource imageSource;
                // JPEG is tested first; a file that matches neither JPEG nor BMP/PNG is then read
                // as text and must look like XML or SVG.
                if (IsJPEGHeader(filePath))
                {
                    // The raw JPEG bytes are kept as base64 rather than re-encoded, so the stored
                    // image is the file's own data.
                    var fileXml = Convert.ToBase64String(LongPathFile.ReadAllBytes(filePath));

                    //Check that the file is valid.
                    var platformImage = PlatformImage.CreateFromXml(fileXml);
                    // Decoding once here rejects a file whose header looks like JPEG but whose
                    // body cannot be turned into an image.
                    if (platformImage == PlatformImage.NullImage) 
                    {
                        throw (new NotSupportedException()); //Type doesn't matter since we never were able to process it.
                    }
                    imageSource = new SMEmbeddedImageSource(fileXml);
                }
                else if (IsBmpOrPngHeader(filePath))
                {
                    var image = new BitmapImage(); 

                    // Create BitmapImage and pass it along:
                    using (var imageStream = LongPathFile.OpenRead(filePath))
                    {
                        image.BeginInit();
                        // OnLoad decodes the whole image before the stream is disposed at the end
                        // of the using block; without it the bitmap would read from a closed
                        // stream.
                        image.CacheOption = BitmapCacheOption.OnLoad;
                        // Ignoring the embedded colour profile avoids decode failures on files
                        // with profiles the imaging stack rejects.
                        image.CreateOptions = BitmapCreateOptions.IgnoreColorProfile;
                        image.StreamSource = imageStream;
                        image.EndInit();
                    }
                    var platformImage = new PlatformImage(image);

                    imageSource = new SMEmbeddedImageSource(platformImage.WriteToString());
                }
                else
                {
                    // This reads with the default encoding and the plain file API, not the
                    // long-path helper used by the two header checks.
                    using (var fileStream = new StreamReader(filePath))
                    {
                        var fileContents = fileStream.ReadToEnd();
                        // The check is ordinal and case-sensitive, and a leading byte-order mark
                        // or whitespace makes it fail, reporting the file as unsupported.
                        var foundImageType = fileContents.StartsWith("<?xml", StringComparison.Ordinal) ||
                                             fileContents.StartsWith("<svg", StringComparison.Ordinal);
                        if (!foundImageType)
                            throw new FileFormatException();
                        imageSource = new EmbeddedDrawingImage(fileContents);
                    }
                }
                return imageSource;
            }
            catch (ArgumentException e) //SharpVector throws if the input is not a valid SVG file
            {
                // Every failure is mapped to a UserVisibleException with a localized message,
                // keeping the original exception as the inner one.
                throw new UserVisibleException(LocalizedStrings.SMEmbeddedImageSourceFactory_CreateFromFilePath_CorruptFileErrorMessage, e);
            }
            catch (IOException e)
            {
                throw new UserVisibleException(LocalizedStrings.SMEmbeddedImageSourceFactory_CreateFromFilePath_CorruptFileErrorMessage, e);
            }
            catch (FileFormatException e) //Item isn't of a supported type
            {
                throw new UserVisibleException(LocalizedStrings.SMEmbeddedImageSourceFactory_CreateFromFilePath_NotSupportedErrorMessage, e);
            }
            catch (NotSupportedException e)
            {
                throw new UserVisibleException(LocalizedStrings.SMEmbeddedImageSourceFactory_CreateFromFilePath_NotSupportedErrorMessage, e);
            }
            catch (OutOfMemoryException e) //Image is too big to process.
            {
                // A very large image can exhaust memory while decoding; that case gets its own
                // "too large" message.
                throw new UserVisibleException(LocalizedStrings.SMEmbeddedImageSourceFactory_CreateFromFilePath_ImageTooLargeErrorMessage, e);
            }
            catch (XmlException e)
            {
                throw new UserVisibleException(LocalizedStrings.SMEmbeddedImageSourceFactory_CreateFromFilePath_NotSupportedErrorMessage, e);
            }
        }

        private static readonly byte[] _bmpHeader = Encoding.ASCII.GetBytes("BM");
        private static readonly byte[] _pngHeader = new byte[]{137, 80, 78, 71};

        /// <summary>
        /// Reads at most four bytes; a file shorter than the signature yields fewer bytes and
        /// therefore no match, not an exception.
        /// </summary>
        private static bool IsBmpOrPngHeader(string file)
        {
            FileStream fs = null;

            try
            {
                fs = LongPathFile.OpenRead(file);
                using (var r = new BinaryReader(fs))
                {
                    // The reader now owns the stream, so the local is cleared to stop the finally
                    // block disposing it a second time.
                    fs = null;
                    var bytes = r.ReadBytes(_pngHeader.Length);
                    // "BM" needs only the first two bytes, so a BMP still matches even though four
                    // bytes were read.
                    return _bmpHeader.SequenceEqual(bytes.Take(_bmpHeader.Length)) ||
                           _pngHeader.SequenceEqual(bytes.Take(_pngHeader.Length));
                }
            }
            catch (IOException) // Exception for JPG is ArgumentException but it says Removable media is read only if file is empty
            {
                return false;
            } 
            finally
            {
                if (fs != null) 
                {
                    fs.Dispose();
                }
            }
        }

        /// <summary>
        /// Check if a file is a JPEG by reading the header
        /// </summary>
        /// <param name="file">The file to check</param>
        /// <returns>True if a JPEG, false otherwise</returns>
        private static bool IsJPEGHeader(string file)
        {
            // A file shorter than four bytes makes ReadUInt16 throw EndOfStreamException, an
            // IOException, so it is reported as "not JPEG".
            FileStream fs = null;
            BinaryReader r = null;

            try
            {
                fs = LongPathFile.OpenRead(file);
                r = new BinaryReader(fs);
                // The reader takes ownership of the stream; after this line only the reader is
                // disposed in finally.
                fs = null;

                var marker = r.ReadUInt16();
                var maker = r.ReadUInt16();

                // The masked test accepts any APPn marker whose bits include those of the one
                // above, not just that exact value.
                return marker == ImageMaker && (maker & AppMaker) == AppMaker;
            }
            catch (IOException) // Exception for JPG is ArgumentException but it says Removable media is read only if file is empty
            {
                return false;
            }
            finally
            {
                r?.Dispose();
                fs?.Dispose();
            }
        }
    }
}
