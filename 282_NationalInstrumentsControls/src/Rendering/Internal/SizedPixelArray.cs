/*
 * Pairs a buffer of 32-bit pixels with the screen and backing sizes it represents, one element per
 * backing pixel. Update replaces a caller's reference with a new instance whenever the sizes
 * change. When the old buffer's length still fits, Update reuses and clears it, so rendering code
 * can resize without reallocating.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering.Internal
{
   internal sealed class SizedPixelArray
   {
      #region Data Members ////////////////////////////////////////////////////

      public static readonly SizedPixelArray Empty = new SizedPixelArray(ScreenAndBackingSize.Empty, Default<Int32>.EmptyArray);

      #endregion Data Members /////////////////////////////////////////////////

      #region Interface ///////////////////////////////////////////////////////

      public ScreenAndBackingSize Sizes { get; }

      public Int32[] Pixels { get; }

      #region Computed Data

      public Int32 StrideByteCount
      {
         // Each Int32 pixel takes four bytes, so a backing width of 100 gives a stride of 400
         // bytes.
         get { return Sizes.Backing.Width * 4; }
      }
      public Int32Rect BackingRect
      {
         get { return (Int32Rect)Sizes.Backing; }
      }

      #endregion Computed Data

      #region Debugging Tools

      public override String ToString()
      {
         return "{0}px ({1})".FormatWithCurrentCulture(Pixels.Length , Sizes);
      }

      #endregion Debugging Tools

      public static void Update(ref SizedPixelArray pixels, ScreenAndBackingSize newSizes)
      {
         // Reuse depends only on the element count, so 4x6 and 6x4 backings share one buffer. A
         // null reference always causes a new allocation.
         if (pixels == null || GetArraySize(pixels.Sizes) != GetArraySize(newSizes))
         {
            pixels = new SizedPixelArray(newSizes);
         }
         else
         {
            // Update sizes but keep pixel array instance same if it's possible.
            pixels = new SizedPixelArray(newSizes, pixels.Pixels);

            // We can not clear unreferenced parts of the buffer.
            Array.Clear(pixels.Pixels, 0, pixels.Pixels.Length);
         }
      }

      private static Int32 GetArraySize(ScreenAndBackingSize sizes)
      {
         return sizes.Backing.Width*sizes.Backing.Height;
      }
      private SizedPixelArray(ScreenAndBackingSize sizes, Int32[] pixels = null)
      {
         Sizes = sizes;
         // A supplied buffer is used as given, without checking its length against the sizes.
         Pixels = pixels ?? new Int32[GetArraySize(sizes)];
      }
      #endregion Interface ////////////////////////////////////////////////////
   }
}
