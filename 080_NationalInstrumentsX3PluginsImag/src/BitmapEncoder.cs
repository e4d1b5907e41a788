using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    /// <summary>
    /// Encodes a WriteableBitmap as an uncompressed 24-bit BMP: a 14-byte file header, a 40-byte
    /// info header, then pixel rows stored bottom-up.
    /// </summary>
    public class BitmapEncoder
    {
        private WriteableBitmap bmp;
        private int[] pixels;

        public BitmapEncoder(FrameworkElement element)
        {
            // The size is truncated from ActualWidth and ActualHeight, so the element must already
            // be laid out or the bitmap is empty.
            var rendered = new RenderTargetBitmap((int)element.ActualWidth, (int)element.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            rendered.Render(element);
            bmp = new WriteableBitmap(rendered);
        }
        
        public BitmapEncoder(BitmapSource bitmap)
        {
            bmp = new WriteableBitmap(bitmap);
        }
        public BitmapEncoder(WriteableBitmap bitmap)
        {
            bmp = bitmap;
        }

        /// <summary>
        /// Example: a 10x2 image has rows of 30 bytes plus 2 padding bytes, so 64 data bytes and a
        /// 118-byte file.
        /// </summary>
        public byte[] GetBitmapData()
        {
            List<byte> headerData = new List<byte>();

            // write image data to byte array
            List<byte> imageData = new List<byte>();
            // Pixel data is built first because bfSize and biSizeImage both depend on its length,
            // padding included.
            WriteRowsToBytes(imageData);

            int imageSizeInBytes = imageData.Count;
            int bitmapHeaderSize = 54;

            // ** BITMAP FILE HEADER (14 bytes) **
            // The first two bytes of the BMP file format are the characters 'B' and 'M' 
            // in ASCII. This can be used in many circumstances to determine if the file 
            // is a BMP file.

            // bfType = "BM"
            headerData.Add((byte)'B');
            headerData.Add((byte)'M');
            // bfSize = in bytes 
            headerData.AddRange(GenerateLittleEndianNumberOfLength(bitmapHeaderSize + imageSizeInBytes, 4));
            // bfReserved1 and bfReserved2, must be 0
            headerData.AddRange(GenerateLittleEndianNumberOfLength(0, 4));
            // bfOffset = 54; initial offset of the bmp image data.
            headerData.AddRange(GenerateLittleEndianNumberOfLength(54, 4)); // 14 for bmp header + 40 for DIB header

            // ** BITMAP INFO HEADER **
            // Below is the BITMAPINFOHEADER                                     [Offset, size]
            // biSize = 40                                                       [14, 4]
            headerData.AddRange(GenerateLittleEndianNumberOfLength(40, 4));
            // biWidth                                                           [18, 4]
            headerData.AddRange(GenerateLittleEndianNumberOfLength(bmp.PixelWidth, 4));
            // biHeight                                                          [22, 4]
            headerData.AddRange(GenerateLittleEndianNumberOfLength(bmp.PixelHeight, 4));
            // biPlanes = 1                                                      [26, 2]
            headerData.AddRange(GenerateLittleEndianNumberOfLength(1, 2));
            // biBitCount = 24                                                   [28, 2]
            headerData.AddRange(GenerateLittleEndianNumberOfLength(24, 2));
            // biCompression = 0                                                 [30, 4] 0 is no compression
            headerData.AddRange(GenerateLittleEndianNumberOfLength(0, 4));
            // biSizeImage                                                       [34, 4] image size in bytes
            headerData.AddRange(GenerateLittleEndianNumberOfLength(imageSizeInBytes, 4));
            // biXPelsPerMeter = 2835                                            [38, 4] (72 dpi)
            headerData.AddRange(GenerateLittleEndianNumberOfLength(2835, 4));
            // biYPelsPerMeter = 2835                                            [42, 4] (72 dpi)
            headerData.AddRange(GenerateLittleEndianNumberOfLength(2835, 4));
            // biClrUsed = 0                                                     [46, 4] The number of color indicies in the color table. 0 = maximum allowed.
            // biClrImportant = 0                                                [50, 4] 0 is all.
            headerData.AddRange(GenerateLittleEndianNumberOfLength(0, 8));

            headerData.AddRange(imageData);

            return headerData.ToArray();
        }

        private void WriteRowsToBytes(List<byte> bytes)
        {        
            pixels = bmp.GetPixels();
            // rows are read upside-down in the bmp.
            for (int y = bmp.PixelHeight - 1; y >= 0; y--)
            {                
                WriteRowToBytes(y, bytes);
            }
        }

        /// <summary>
        /// Each pixel is read as an 0xAARRGGBB int and written as B, G, R; alpha is dropped.
        /// </summary>
        private void WriteRowToBytes(int y, List<byte> bytes)
        {
            // write the row
            int width = bmp.PixelWidth;
            for (int x = 0; x < width; x++)
            {
                int color = pixels[width * y + x];
                byte R = (byte)((color >> 16) & 0xff);
                byte G = (byte)((color >> 8) & 0xff);
                byte B = (byte)((color) & 0xff);

                bytes.Add(B);
                bytes.Add(G);
                bytes.Add(R);
            }

            // add padding 
            int paddingSizeInInts = (4 - ((width * 3) % 4)) % 4;
            bytes.AddRange(GenerateBlankBytes(paddingSizeInInts));
        }

        private IList<byte> GenerateBlankBytes(int length)
        {
            var generatedBytes = new List<byte>();
            for (int i = 0; i < length; i++)
            {
                generatedBytes.Add(0);
            }
            return generatedBytes;
        }

        /// <summary>
        /// Writes value as exactly length bytes, least significant first, zero-filled; bytes above
        /// length are dropped. Example: 2835 with length 4 gives 13 0B 00 00.
        /// </summary>
        private IList<byte> GenerateLittleEndianNumberOfLength(int value, int length)
        {
            IList<byte> generatedPieces = new List<byte>();

            int bytesWritten = 0; //to track bytes written so far

            // Stops as soon as the remaining value is zero; the loop below pads the rest.
            while (bytesWritten < length && value != 0)
            {
                byte valueToAdd = (byte)(value & 0xff);
                value = value >> 8;
                generatedPieces.Add(valueToAdd);
                bytesWritten++;
            }

            while (generatedPieces.Count < length)
            {
                generatedPieces.Add(0);
            }

            return generatedPieces;
        }
    }
}
