using System;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.PanelRuntime
{
    internal static class SaveImageHelper
    {
        /// <summary>
        /// Saves the image from in-memory buffer to disk. The image format will be determined by the file path provide.
        /// Transparency will be preserved for png only.
        /// </summary>
        /// <param name="bitmapSource"> Bitmap source of the image </param>
        /// <param name="filePath"> Path of the saved image. This will also determine the format of the saved image </param>
        public static void SaveImageToDisk(BitmapSource bitmapSource, string filePath)
        {
            // The extension is compared in upper case, so ".png" and ".PNG" choose the same
            // encoder; a path with no extension falls to the error case.
            switch (LongPath.GetExtension(filePath).ToUpperInvariant())
            {
                case ".BMP":
                    WriteImageToDisk(bitmapSource, filePath, new BmpBitmapEncoder());
                    return;
                case ".JPG":
                case ".JPEG":
                    WriteImageToDisk(bitmapSource, filePath, new JpegBitmapEncoder());
                    return;
                case ".PNG":
                    WriteImageToDisk(bitmapSource, filePath, new PngBitmapEncoder());
                    return;
                default:
                    // an error should have been generated in GraphicsRenderService, so won't localize this stateless error        
                    throw new NIErrorException(1765);
            }
        }

        private static void WriteImageToDisk(BitmapSource bitmapSource, string filePath, BitmapEncoder encoder)
        {
            try
            {
                // Directories are created first so that saving to a new folder works; an existing
                // directory is left as it is.
                LongPathDirectory.CreateDirectory(LongPath.GetDirectoryName(filePath));
                using (var fileStream = LongPathFile.Create(filePath))
                {
                    // One frame is added to a fresh encoder per call, since a WPF encoder can be
                    // saved only once.
                    encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                    encoder.Save(fileStream);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // Each file error is mapped to a fixed numeric error code; any other exception
                // type passes through unchanged.
                throw new NIErrorException(8);
            }
            catch (DirectoryNotFoundException)
            {
                // an error should have been generated in GraphicsRenderService, so won't localize this stateless error        
                throw new NIErrorException(7);
            }
            catch (ArgumentException)
            {
                // an error should have been generated in GraphicsRenderService, so won't localize this stateless error        
                throw new NIErrorException(1);
            }
            catch (IOException)
            {
                // an error should have been generated in GraphicsRenderService, so won't localize this stateless error        
                throw new NIErrorException(6);
            }
        }

        /// <summary>
        /// Determines whether the specified image format does not support transparency.
        /// </summary>
        /// <param name="filePath"></param>
        public static bool IsImageFormatOpaque(string filePath) =>
            new[] { ".BMP", ".JPG", ".JPEG" }.Contains(LongPath.GetExtension(filePath).ToUpperInvariant());
    }
}
