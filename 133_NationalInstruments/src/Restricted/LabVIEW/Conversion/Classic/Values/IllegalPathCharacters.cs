/*
 * Swaps characters that a path cannot hold for marker strings, and swaps them back. GetValidPath
 * puts the markers in. RestoreCorrectPath turns them back into the characters.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values
{
    internal static class IllegalPathCharacters
    {
        const string LongPathSentinel = "_thisIsTheLongPathPrefix2342344419z_";
        const string ForwardSlashSentinel = "_thisIsAForwardSlash2342344419z_";
        const string QuestionMarkSentinel = "_thisIsAQuestionMark2342344419z_";
        const string QuoteSentinel = "_thisIsAQuote2342344419z_";

        public static string GetValidPath(this string path)
        {
            // The long-path prefix \\?\ is hidden first because its ? would otherwise become a
            // marker. It is put back last, so in \\?\C:\a?b the prefix stays and only the second ?
            // is swapped.
            return path
                .Replace(@"\\?\", LongPathSentinel)
                .Replace("/", System.IO.Path.DirectorySeparatorChar == '/' ? "/" : ForwardSlashSentinel) // a name's "/", unless it is the separator
                .Replace("?", QuestionMarkSentinel)
                .Replace("\"", QuoteSentinel)
                .Replace(LongPathSentinel, @"\\?\");
        }
        
        public static string RestoreCorrectPath(this string path )
        {
            return path.Replace(ForwardSlashSentinel, "/")
                       .Replace(QuestionMarkSentinel, "?")
                       .Replace(QuoteSentinel, "\"");
        }
    }
}
