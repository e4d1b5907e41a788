using System.Windows.Controls;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	public partial class PathSelector
    {
        /// <summary>
        /// Clamps a bad caret index to zero instead of throwing, since a saved index can exceed
        /// shorter text.
        /// </summary>
        private static void SetTextBoxCaretIndex(TextBox textBox, int caretIndex)
        {
            try
            {
                textBox.CaretIndex = caretIndex;
            }
            catch (System.ArgumentOutOfRangeException ex)
            {
                // This does not need to blow up LabVIEW because the user can
                // easily see the error by their input, even silently failing
                // would be a better behavior in this case.
                Log.Error(ex);
                // This will effectively ignore the error by setting it to the
                // minimum valid index.
                textBox.CaretIndex = 0;
            }
        }

        /// <summary>
        /// Maps a caret index in text shortened with one or two ellipses to the matching index in
        /// the full path.
        /// </summary>
        internal static int ConvertTrimmedPathIndexToFullPathIndex(
            int caretIndexOnTrimmedPath,
            string trimmedPath,
            string fullPath,
            char pathSeparator)
        {
            // Store the ellipsis string
            string ellipsisString = RenderedTextElement.Ellipsis;
            // Return index 0 if the caret on the trimmed path is before or at the ellipsis in the trimmed path string
            int firstEllipsisIndex = trimmedPath.IndexOf(ellipsisString, System.StringComparison.InvariantCulture);
            // Text before the first ellipsis is the same in both strings, so the index is kept.
            // With no ellipsis the found index is -1 and this never matches.
            if (caretIndexOnTrimmedPath <= firstEllipsisIndex)
            {
                return caretIndexOnTrimmedPath;
            }
            // If the caret on the trimmed path is at or before the last ellipsis, return a position next to the last path separator in the full path
            int lastEllipsisIndex = trimmedPath.LastIndexOf(ellipsisString, System.StringComparison.InvariantCulture);
            // A caret between the two ellipses falls in elided text and is placed by the last
            // separator in the full path.
            if (caretIndexOnTrimmedPath <= lastEllipsisIndex)
            {
                int finalIndex = fullPath.LastIndexOf(pathSeparator);
                // Only a caret exactly on the last ellipsis moves past the separator; any earlier
                // one lands on it.
                return caretIndexOnTrimmedPath >= lastEllipsisIndex ? finalIndex + 1 : finalIndex;
            }
            // Else means the caret on  index on the trimmed path was after the second ellipsis so return the difference between the lengths of the paths + caretIndexOnTrimmedPath
            return fullPath.Length - trimmedPath.Length + caretIndexOnTrimmedPath;
        }
    }
}
