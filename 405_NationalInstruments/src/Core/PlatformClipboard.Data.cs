using System.Security;
using System.Windows;

namespace NationalInstruments.Core
{
    // Written new: the clipboard data of a format that the menu editor of part 318 copies and pastes its items as
    // (PlatformClipboard is 364's, NationalInstruments.Core's, which holds the text and image forms only).

    /// <summary>
    /// The clipboard's data of a format, beside <see cref="PlatformClipboard"/>'s text.
    /// </summary>
    public static class PlatformClipboardData
    {
        extension(PlatformClipboard)
        {
            /// <summary>Gets the clipboard's data of a format, or null when it holds none (or the system's clipboard
            /// can't be read).</summary>
            /// <param name="format">The data format.</param>
            /// <returns>The data, or null.</returns>
            public static object GetData(string format)
            {
                try
                {
                    return Clipboard.ContainsData(format) ? Clipboard.GetData(format) : null;
                }
                catch (SecurityException)
                {
                    return null;
                }
            }

            /// <summary>Gets whether the clipboard holds data of a format.</summary>
            /// <param name="format">The data format.</param>
            /// <returns>Whether it does.</returns>
            public static bool ContainsData(string format)
            {
                try
                {
                    return Clipboard.ContainsData(format);
                }
                catch (SecurityException)
                {
                    return false;
                }
            }
        }
    }
}
