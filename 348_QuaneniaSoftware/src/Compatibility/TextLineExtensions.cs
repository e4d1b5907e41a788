/*
 * Gives the leading and trailing edge positions of one character in a WPF text line, each rounded
 * to a whole number, as Item1 and Item2 of a tuple.
 */
using System;
using System.Windows.Media.TextFormatting;
namespace QuaneniaSoftware.Compatibility {
   internal static class TextLineExtensions {
      public static Tuple<double, double> GetDistanceRange(this TextLine textLine, int charIndex) {
         return new Tuple<double, double>(
            Math.Round(textLine.GetDistanceFromCharacterHit(new CharacterHit(charIndex, 0))),
            Math.Round(textLine.GetDistanceFromCharacterHit(new CharacterHit(charIndex, 1)))
         );
      }
   }
}
