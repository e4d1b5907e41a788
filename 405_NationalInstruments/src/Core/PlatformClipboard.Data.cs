using System.Runtime.CompilerServices;
using System.Security;
using System.Windows;

namespace NationalInstruments.Core
{
    // Written new: the clipboard data of a format that the menu editor of part 318 and the designers' selection tool
    // copy and paste their items as, and all of its data that a designer's clipboard converter reads (PlatformClipboard
    // is 364's, NationalInstruments.Core's, which holds the text and image forms only).

    /// <summary>
    /// The clipboard's data of a format, beside <see cref="PlatformClipboard"/>'s text. As for the text, with
    /// <see cref="PlatformClipboard.InternalOnly"/> set (or the system's clipboard denied) the data is kept in the
    /// in-app store.
    /// </summary>
    public static class PlatformClipboardData
    {
        private static string _format;
        private static object _data;

        extension(PlatformClipboard)
        {
            /// <summary>Puts data of a format on the clipboard.</summary>
            /// <param name="format">The data format.</param>
            /// <param name="data">The data.</param>
            public static void SetData(string format, object data)
            {
                if (!PlatformClipboard.InternalOnly)
                {
                    try
                    {
                        SetSystemData(format, data);
                        return;
                    }
                    catch (SecurityException)
                    {
                    }
                }
                _format = format;
                _data = data;
            }

            /// <summary>Gets the clipboard's data of a format, or null when it holds none (or the system's clipboard
            /// can't be read).</summary>
            /// <param name="format">The data format.</param>
            /// <returns>The data, or null.</returns>
            public static object GetData(string format)
            {
                if (!PlatformClipboard.InternalOnly)
                {
                    try
                    {
                        return GetSystemData(format);
                    }
                    catch (SecurityException)
                    {
                    }
                }
                return _format == format ? _data : null;
            }

            /// <summary>Gets the clipboard's data in all its formats (the in-app store's one format when it is used), as a
            /// designer's clipboard converter reads it.</summary>
            /// <returns>The data.</returns>
            public static IDataObject GetDataObject()
            {
                if (!PlatformClipboard.InternalOnly)
                {
                    try
                    {
                        return GetSystemDataObject();
                    }
                    catch (SecurityException)
                    {
                    }
                }
                return _format == null ? new DataObject() : new DataObject(_format, _data);
            }

            /// <summary>Gets whether the clipboard holds data of a format.</summary>
            /// <param name="format">The data format.</param>
            /// <returns>Whether it does.</returns>
            public static bool ContainsData(string format)
            {
                return PlatformClipboard.GetData(format) != null;
            }
        }

        // The system's clipboard is reached in methods of their own, run only when it is used.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetSystemData(string format, object data) => Clipboard.SetData(format, data);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IDataObject GetSystemDataObject() => Clipboard.GetDataObject();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static object GetSystemData(string format) => Clipboard.ContainsData(format) ? Clipboard.GetData(format) : null;
    }
}
