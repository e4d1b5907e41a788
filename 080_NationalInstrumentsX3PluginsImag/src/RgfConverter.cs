using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public class RgfConverter
    {
        /// <summary>
        /// Reads pixels as three bytes each, with BMP rows padded to four bytes. Output is a width
        /// byte, a height byte, then one bit per pixel with each row padded to a whole byte. Width
        /// and height get one byte each, so they must stay below 256.
        /// </summary>
        public static byte[] ToRgf(byte[] data)
        {
            try
            {
                //Respresent the bmp width, height and start position in the file as concrete numbers
                int width = data[21] << 24 | data[20] << 16 | data[19] << 8 | data[18];
                // Header fields are little-endian 32-bit values: width at byte 18, height at 22,
                // and the pixel data offset at 10.
                int height = data[25] << 24 | data[24] << 16 | data[23] << 8 | data[22];
                int startpos = data[13] << 24 | data[12] << 16 | data[11] << 8 | data[10];

                //The row length is 1 bit per value
                int nbytes = (int)height * (width / 8 + (((width % 8) == 0) ? 0 : 1));

                //the + 2 is because the first two bytes are width and height of the image followed by the actual data.
                byte[] draftData = new byte[nbytes + 2];

                draftData[0] = (byte)width;
                draftData[1] = (byte)height;

                // nbytes rounds each row up to whole bytes, so width 10 takes 2 bytes per row.
                BitArray bits = new BitArray(nbytes * 8);
                // Width 10 means 30 pixel bytes per row plus 2 filler bytes.
                int filler = (4 - (width * 3) % 4) % 4;

                int pos = 0;
                int bitpos = 0;
                // BMP stores the bottom row first, so rows are read from last to first to write
                // the output top-down.
                for (int r = height - 1; r >= 0; r--)
                {
                    pos = startpos + r * (width * 3 + filler); //Get to the right height in the bitmap
                    for (int p = 0; p < width; p++) //Understand each pixel as 3 bytes
                    {
                        // Only pure black (0,0,0) sets a bit, and any other colour clears it.
                        if (data[pos] == 0 && data[pos + 1] == 0 && data[pos + 2] == 0) //BMP's are inverted black/white relative to RGF
                        {
                            bits[bitpos] = true;
                        }
                        else //white
                        {
                            bits[bitpos] = false;
                        }
                        pos += 3;
                        bitpos += 1;
                    }
                    if (bitpos % 8 != 0) bitpos += 8 - bitpos % 8; //Move on to the next set of 8 bits
                }
                // BitArray packs bit 0 into the lowest bit of each byte, and ToBitmap reads it
                // back the same way.
                bits.CopyTo(draftData, 2);
                return draftData;
            }
            catch
            {
                //In case the user upload an invalid file, just pass back the file in the hopes that it's already in RGF format.
                return data;
            }
        }

        /// <summary>
        /// Reverses ToRgf. A set bit becomes black and a clear one white, and each row starts on a
        /// byte boundary.
        /// </summary>
        public static WriteableBitmap ToBitmap(Byte[] rgfData)
        {
            int width = rgfData[0];
            int height = rgfData[1];

            BitArray bits = new BitArray(rgfData.Skip(2).ToArray());

            var image = WriteableBitmapPixels.Create(width, height);
            var pixels = new int[width * height];
            int bitPos = 0;
            for (int row = 0; row < height; row++)
            {
                for (int column = 0; column < width; column++)
                {
                    Color color = bits[bitPos] ? Colors.Black : Colors.White;

                    // Pixels are stored premultiplied.
                    pixels[(int)(column + row * width)] = PixelGridBase<PixelState>.ArgbToPArgbInt32(color);

                    bitPos++;
                }
                if (bitPos % 8 != 0)
                {
                    bitPos += 8 - bitPos % 8;
                }
            }
            image.SetPixels(pixels);
            return image;
        }
    }
}
