using System;
using System.Text;
using NationalInstruments.LabVIEW.CoreRuntime;

// Written new (see the project file).
namespace NationalInstruments.LabVIEW.StringUtilities
{
    /// <summary>
    /// Runtime support of the compiled Search and Replace String node; its parameters follow the node's terminals.
    /// </summary>
    public static class SearchAndReplace
    {
        /// <summary>
        /// Replaces the first (or, with <paramref name="replaceAll"/>, every) occurrence of
        /// <paramref name="searchString"/> at or after <paramref name="offset"/>. The offset past replacement is the
        /// index in the result just after the last replacement, -1 when nothing was replaced. Multiline only
        /// matters to regular expressions, which this search doesn't use.
        /// </summary>
        public static void Invoke(
            string inputString,
            bool replaceAll,
            bool ignoreCase,
            bool multiline,
            out string resultString,
            string searchString,
            string replaceString,
            out int numberOfReplacements,
            int offset,
            out int offsetPastReplacement,
            Error errorIn)
        {
            inputString = inputString ?? string.Empty;
            resultString = inputString;
            numberOfReplacements = 0;
            offsetPastReplacement = -1;
            if (string.IsNullOrEmpty(searchString) || offset < 0 || offset > inputString.Length)
            {
                return;
            }

            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var result = new StringBuilder(inputString.Substring(0, offset));
            int position = offset;
            int found;
            while ((found = inputString.IndexOf(searchString, position, comparison)) >= 0)
            {
                result.Append(inputString, position, found - position).Append(replaceString);
                position = found + searchString.Length;
                numberOfReplacements++;
                offsetPastReplacement = result.Length;
                if (!replaceAll)
                {
                    break;
                }
            }
            result.Append(inputString, position, inputString.Length - position);
            resultString = result.ToString();
        }
    }
}
