using System;
using System.IO;
using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part): the reading of a snippet image, a .png file of the project that may carry the
    // merge script of a code snippet, which the external file's merge-script service asks for. How such an image holds
    // its merge data stands in no part, and nothing in the tree writes such images, so no image yields merge data here:
    // the result tells whether the file could be read as a PNG image at all.

    /// <summary>Reads the merge data of snippet images.</summary>
    public static class CodeSnippetHelper
    {
        private static readonly byte[] PngSignature = { 137, 80, 78, 71, 13, 10, 26, 10 };

        /// <summary>Reads a snippet image's merge data.</summary>
        /// <param name="path">The image file's path.</param>
        /// <returns>The merge data found, and whether the file could not be read as a PNG image.</returns>
        public static SnippetImageParseResult ParseImageForSnippet(string path)
        {
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    var signature = new byte[PngSignature.Length];
                    var isPng = stream.Read(signature, 0, signature.Length) == signature.Length && signature.SequenceEqual(PngSignature);
                    return new SnippetImageParseResult(!isPng);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return new SnippetImageParseResult(true);
            }
        }
    }

    /// <summary>What reading a snippet image gave.</summary>
    public sealed class SnippetImageParseResult
    {
        internal SnippetImageParseResult(bool errorParsingImage)
        {
            ErrorParsingImage = errorParsingImage;
        }

        /// <summary>Gets whether the file could not be read as a PNG image.</summary>
        public bool ErrorParsingImage { get; }

        /// <summary>Gets the merge script the image carries, or null.</summary>
        public string MergeData { get; }

        /// <summary>Gets the clipboard format of the merge script, or null.</summary>
        public string ClipboardFormat { get; }

        /// <summary>Gets whether the image carries a merge script.</summary>
        public bool IsValidMergeData => !string.IsNullOrEmpty(MergeData);
    }
}
