using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.UserFeedback
{
    /// <summary>
    /// View model class representing a file that will be attached as part of an error report.
    /// </summary>                           
    public class UserFeedbackAttachedFileItem
    {
        /// <summary>
        /// Path on disk of the attached file.
        /// </summary>
        public String Path { get; }

        /// <summary>
        /// Name of the attached file with extension but no path.
        /// </summary>
        public String FileName { get; }

        /// <summary>
        /// File size in bytes.
        /// </summary>
        public String FileSize { get; }

        /// <summary>
        /// This is set by the feedback dialog view to a command that removes the summary
        /// file from the collection of files that will be attached as part of the feedback.
        /// </summary>
        public ICommand RemoveCommand { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">The path of the attached file</param>
        public UserFeedbackAttachedFileItem(String path)
        {
            Path = path;
            // Name and size are read once here; later changes to the file on disk are not
            // reflected.
            FileName = LongPath.GetFileName(Path);

            // Reading the size throws from the constructor if the file cannot be reached, so an
            // item exists only for a file that could be read.
            FileSize = FormatFileSize(LongPathFile.GetFileSize(Path));
        }

        /// <summary>
        /// Format file size for user feedback, using the invariant format provider.
        /// </summary>
        /// <param name="fileSizeBytes">File size in bytes.</param>
        /// <returns>File size string</returns>
        private static String FormatFileSize(long fileSizeBytes)
        {
            // The fs format is understood only by this provider; the result is wrapped in
            // parentheses for display beside the name.
            return string.Format(NationalInstruments.Core.IO.FileSizeFormatProvider.Instance,
                "({0:fs})", fileSizeBytes);
        }

        public override string ToString()
        {
            // Lets list controls without a template show the bare file name.
            return FileName;
        }
    }
}
