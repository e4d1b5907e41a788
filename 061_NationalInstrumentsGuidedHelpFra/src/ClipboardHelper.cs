/*
 * Maps a clipboard format name onto ClipboardDataType by checking it against four known names,
 * returning None when none of them match.
 */
using System.Windows;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Clipboard Helper
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>
        /// Utility function
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static ClipboardDataType StringToClipboardDataTypeEnum(string type)
        {
            // String == compares ordinally, so only an exact, case-sensitive match counts.
            if (type == "Rtf")
            {
                return ClipboardDataType.Rtf;
            }
            else if (type == "UnicodeText")
            {
                return ClipboardDataType.UnicodeText;
            }
            else if (type == "Text")
            {
                return ClipboardDataType.Text;
            }
            else if (type == "Base64Image")
            {
                return ClipboardDataType.Base64Image;
            }
            // Any other input falls through to None instead of throwing, including null, an empty
            // string or a name such as "rtf".
            return ClipboardDataType.None;
        }
    }
}
