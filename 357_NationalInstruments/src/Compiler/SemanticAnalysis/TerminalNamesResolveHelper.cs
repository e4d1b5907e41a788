using System;
using System.Text;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Helper class to resolve the terminal name
    /// </summary>
    public static class TerminalNamesResolveHelper
    {
        /// <summary>
        /// Method returns a terminal name based on a chunk ID.
        /// Currently the logic uses VB-specific Chunk ID naming assumptions to localize/format the string.
        /// </summary>
        /// <param name="parentNode">The parent node is used to generate the terminal name from the chunk ID.</param>
        /// <param name="chunkId">The chunk ID from which the terminal name is generated.</param>
        /// <returns>The generated terminal name.</returns>
        public static string GuessTerminalNameFromChunkId(Node parentNode, string chunkId)
        {
            // The result is null when chunkId is null, and empty when chunkId does not fit the
            // expected pattern. Both cases fall through to returning chunkId unchanged.
            var inputConnNumber = GetInputTerminalNumberFromChunkId(chunkId);

            // IsNullOrEmpty covers both the null result and the empty result. For example,
            // "c12t3v" yields "input 12", while "abc" is returned as "abc" and null is returned as
            // null.
            if (!string.IsNullOrEmpty(inputConnNumber))
            {
                return "input " + inputConnNumber;
            }
            // We don’t know if chunkId is localized -> we return the chunkId.
            return chunkId;
        }

        // <summary>
        // This method extracts the connector number from the chunkId which corresponds to the connector index on the loop input tunnel.
        // </summary>
        // <param name="chunkId"></param>
        // <returns>the terminal index as a string</returns>
        private static string GetInputTerminalNumberFromChunkId(string chunkId)
        {
            // The builder stays empty unless the pattern check below passes, so a non-matching id
            // gives "" rather than null.
            StringBuilder chunkIdNumber = new StringBuilder();
            // The null check must come before StartsWith, which would throw on a null string. Null
            // is the only input that produces a null result.
            if (chunkId == null)
            {
                return null;
            }
            // An id is used only if it starts with 'c', ends with 'v' and contains a 't'. An empty
            // string fails StartsWith and yields "".
            if (chunkId.StartsWith("c", StringComparison.Ordinal) && chunkId.EndsWith("v", StringComparison.Ordinal) && chunkId.Contains("t"))
            {
                for (int i = 0; i < chunkId.Length; i++)
                {
                    char c = chunkId.ToCharArray()[i];
                    // Every 'c' is skipped. Any other character that is neither a digit nor 't' is
                    // also skipped, so only digits before the first 't' are kept.
                    if (c != 'c')
                    {
                        if (char.IsDigit(c))
                        {
                            chunkIdNumber.Append(c);
                        }
                        else if (c == 't')
                        {
                            // Digits after the first 't' are ignored, so "c12t3v" gives "12" and
                            // not "123".
                            break;
                        }
                    }
                }
            }
            return chunkIdNumber.ToString();
        }
    }
}
