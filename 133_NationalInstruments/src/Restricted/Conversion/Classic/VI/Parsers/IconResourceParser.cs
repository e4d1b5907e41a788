using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
   /// <summary>
   /// Provides functionality to parse icon resources.
   /// </summary>
   public static class IconResourceParser
   {
      /// <summary>
      /// Parses the pixel representation of an Icon.
      /// </summary>
      /// <param name="reader">Reader to read from.</param>
      /// <returns>32-bit x 32-bit icon.</returns>
      public static System.Drawing.Color[,] Parse(EndianBinaryReader reader)
      {
         // Reads 1024 bytes, one palette index per pixel, row by row; the array is indexed [x, y],
         // so the first byte lands at [0, 0] and the 33rd at [0, 1].
         var returnValue = new System.Drawing.Color[32, 32];
         for (int y = 0; y < 32; y++)
         {
            for (int x = 0; x < 32; x++)
            {
               returnValue[x, y] = _colorMap[reader.ReadByte()];
            }
         }
         return returnValue;
      }

      /// <summary>
      /// Parses the one bit representation of an Icon.
      /// </summary>
      /// <param name="reader">Reader to read from.</param>
      /// <returns>32-bit x 32-bit icon.</returns>
      public static System.Drawing.Color[,] ParseOneBitIcon(EndianBinaryReader reader)
      {
         // 32 rows of 32 pixels at one bit each gives 4 bytes per row, 128 bytes in all.
         var data = reader.ReadBytes(4 * 32);
         for (int y = 0; y < 128; y++)
         {
            // BitArray takes the lowest bit of each byte first, so each byte is reversed to make
            // the high-order bit the leftmost pixel; 0x80 becomes 0x01 and maps to x = 0.
            data[y] = ReverseBits(data[y]);
         }
         var bitArray = new System.Collections.BitArray(data);
         int index = 0;

         var white = System.Drawing.Color.FromArgb(255, 255, 255, 255);
         var black = System.Drawing.Color.FromArgb(255, 0, 0, 0);
         var returnValue = new System.Drawing.Color[32, 32];
         for (int outer = 0; outer < 32; ++outer) // y
         {
            for (int inner = 0; inner < 32; ++inner) // x
            {
               // Use the high order bit first.
               var valueIsSet = bitArray[index++];

               // A set bit is black and a clear bit is white, so an all-zero buffer yields a blank
               // white icon.
               returnValue[inner, outer] = valueIsSet ? black : white;
            }
         }

         return returnValue;
      }

      /// <summary>
      /// Reverses the order of the bits in the byte.
      /// </summary>
      /// <param name="b">Byte to reverse.</param>
      /// <returns>Byte with the order of the bits reversed.</returns>
      private static byte ReverseBits(byte b)
      {
         byte returnValue = 0;
         for (int i = 0; i < 8; i++)
         {
            // After the eighth bit is taken the loop returns before shifting, so the original bit
            // 0 ends up in bit 7.
            returnValue |= (byte)(b & 0x1);

            // shifting right then left would lead to an error and shifting right when done would truncate at 7 bits
            if (i == 7)
            {
               return returnValue;
            }
            returnValue <<= 1;
            b >>= 1;
         }

         return returnValue;
      }

      /// <summary>
      /// Builds a color map to map image pixel data into.
      /// </summary>
      /// <returns>The color map.</returns>
      private static System.Drawing.Color[] BuildColorMap()
      {
         int index = 0;
         System.Drawing.Color[] returnValue = new System.Drawing.Color[256];
         // Builds a 6×6×6 cube in steps of 51 from 255 down to 0, skipping pure black, so it
         // yields 215 entries starting with white at index 0.
         for (int red = 5; red >= 0; red--)
         {
            for (int green = 5; green >= 0; green--)
            {
               for (int blue = 5; blue >= 0; blue--)
               {
                  if (red != 0 || green != 0 || blue != 0)
                     returnValue[index++] = System.Drawing.Color.FromArgb(255, red * 51, green * 51, blue * 51);
               }
            }
         }

         // Adds the ten multiples of 17 that are not multiples of 51 for red, then green, then
         // blue alone, giving 30 more entries; 238 is kept and 204 is skipped.
         for (int outerIndex = 0; outerIndex < 3; ++outerIndex)
         {
            for (int full = 255; full >= 0; full -= 17)
            {
               if (full % 51 != 0)
                  returnValue[index++] = System.Drawing.Color.FromArgb(255,
                  outerIndex == 0 ? full : 0,
                  outerIndex == 1 ? full : 0,
                  outerIndex == 2 ? full : 0);
            }
         }

         // Adds the same ten intermediate levels as grays, bringing the count to 255.
         for (int gray = 255; gray >= 0; gray -= 17)
         {
            if (gray % 51 != 0)
            {
               returnValue[index++] = System.Drawing.Color.FromArgb(255, gray, gray, gray);
            }
         }

         // Black is placed last, at index 255, which is why the cube loop leaves it out.
         returnValue[index++] = System.Drawing.Color.FromArgb(255, 0, 0, 0);

         // 215 + 30 + 10 + 1 must equal 256 so every possible byte from the reader has a color.
         if (index != returnValue.Length)
         {
            throw new InvalidStateException("Added too few or too many colors");
         }
         return returnValue;
      }

      /// <summary>
      /// Built once when the type is initialized; an exception from the count check would surface
      /// as a type initializer failure.
      /// </summary>
      private static System.Drawing.Color[] _colorMap = BuildColorMap();
   }
}
