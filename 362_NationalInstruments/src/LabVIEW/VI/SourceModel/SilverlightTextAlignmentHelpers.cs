using System;
using System.Windows;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Helper class for converting SilverlightTextAlignment enum to and from Silverlight TextAlignment.
    /// </summary>
    public static class SilverlightTextAlignmentHelpers
    {
        /// <summary>
        /// Converts Silverlight TextAlignment to SilverlightTextAlignment enum.
        /// </summary>
        /// <param name="alignment">The Silverlight TextAlignment value.</param>
        /// <returns>The equivalent SilverlightTextAlignment enum.</returns>
        public static SilverlightTextAlignment ToSilverlightTextAlignment(this TextAlignment alignment)
        {
            // Only Center, Left and Right map across; any other TextAlignment value, such as
            // Justify, throws NotSupportedException.
            switch (alignment)
            {
                case TextAlignment.Center:
                    return SilverlightTextAlignment.Center;
                case TextAlignment.Left:
                    return SilverlightTextAlignment.Left;
                case TextAlignment.Right:
                    return SilverlightTextAlignment.Right;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Converts SilverlightTextAlignment enum to Silverlight TextAlignment.
        /// </summary>
        /// <param name="alignment">The SilverlightTextAlignment enum value.</param>
        /// <returns>The equivalent Silverlight TextAlignment.</returns>
        public static TextAlignment ToTextAlignment(this SilverlightTextAlignment alignment)
        {
            // This is the exact inverse of the mapping above, and any value other than the three
            // known ones throws NotSupportedException.
            switch (alignment)
            {
                case SilverlightTextAlignment.Center:
                    return TextAlignment.Center;
                case SilverlightTextAlignment.Left:
                    return TextAlignment.Left;
                case SilverlightTextAlignment.Right:
                    return TextAlignment.Right;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
