using System.Collections.Generic;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part; 341's visual style commands build their image selection filters from it): the
    // file dialog filters of the images the shell opens, as pairs of a description and its file extensions (no dot), the
    // same image types 405's feedback dialog lets the user choose.

    /// <summary>File dialog filters the shell's dialogs share.</summary>
    public static class FileDialogFilterUtilities
    {
        /// <summary>Gets the filters of image files: each a description and its extensions.</summary>
        public static IEnumerable<KeyValuePair<string, string[]>> ImageFileNameFilters
        {
            get
            {
                yield return new KeyValuePair<string, string[]>(LocalizedStrings.FeedbackDialog_SelectImageFilter, new[] { "jpg", "jpe", "jpeg", "png", "bmp" });
            }
        }
    }
}
