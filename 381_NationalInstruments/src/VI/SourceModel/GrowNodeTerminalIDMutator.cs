using System;
using System.Linq;
using NationalInstruments.SourceModel;
using System.Diagnostics.Contracts;
using System.Text.RegularExpressions;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A static class containing methods for mutating terminal ids on growable nodes.
    /// </summary>
    public static class GrowNodeTerminalIDMutator
    {
        #region Static Methods

        /// <summary>
        /// Returns mutated terminal IDs for nodes that are contained within <see cref="Structure"/>s.
        /// </summary>
        /// <param name="oldTerminalID">The <see cref="Terminal"/> ID to be mutated.</param>
        /// <param name="growNode">The <see cref="Node"/> that contains the <see cref="Terminal"/>s.</param>
        /// <returns>The mutated <see cref="Terminal"/> ID.</returns>
        /// <remarks>
        /// Mutated terminal IDs match the following regex: ([^0-9]{2,20})([0-9]+)
        /// </remarks>
        public static string MutateTerminalID(string oldTerminalID, Node growNode)
        {
            // Only these growable node types are rewritten; any other node gets its identifier
            // back unchanged.
            if (growNode is ArrayIndex || growNode is ArraySubset || growNode is BuildArray || growNode is Bundle ||
                growNode is ConcatenateStrings || growNode is DecimateArray || growNode is DeleteFromArray ||
                growNode is FormatIntoString || growNode is InitializeArray || growNode is InsertIntoArray ||
                growNode is InterleaveArray || growNode is ReplaceArraySubset || growNode is ReshapeArray ||
                growNode is ScanFromString || growNode is Unbundle)
            {
                // Chunk stays 0 when no second number is found and no rule below sets it.
                var chunk = 0;
                //Match 2 to 20 non-digit characters followed by 1 or more digits.
                var match = Regex.Match(oldTerminalID, "([^0-9]{2,20})([0-9]+)");
                if (match.Success)
                {
                    var terminalLabel = match.Groups[1].Value;
                    int chunkLocalIndex;
                    // The parse result is ignored, so a number too large for an int leaves the
                    // local index at 0.
                    int.TryParse(match.Groups[2].Value, out chunkLocalIndex);
                    // A second label-and-number group in the same identifier gives the chunk
                    // explicitly, for example "element3chunk2" gives local index 3 in chunk 2.
                    var nextMatch = match.NextMatch();
                    if (nextMatch.Success)
                    {
                        int.TryParse(nextMatch.Groups[2].Value, out chunk);
                    }
                    else
                    {
                        #region Terminal Chunk Inference

                        if (growNode is ArrayIndex)
                        {
                            if (terminalLabel == "element")
                            {
                                //Array Index input terminals map 1-1 to chunk when 0-indexed.
                                chunk = (growNode as ArrayIndex).Rank;
                            }
                        }
                        else if (growNode is ArraySubset)
                        {
                            if (terminalLabel == "index")
                            {
                                //Array subset index input terminals map 1-1 to chunk when 0-indexed.
                                chunk = 0;
                            }
                            else if (terminalLabel == "length")
                            {
                                //Array subset length input terminals map 1-1 to chunk when 0-indexed.
                                chunk = 1;
                            }
                        }
                        else if (growNode is InsertIntoArray)
                        {
                            // Insert-into-array index terminals are all in chunk 0, so the
                            // identifier is returned as it was.
                            if (terminalLabel == "index")
                            {
                                //Insert into Array index input terminals contain all index terminals in chunk 0.
                                return oldTerminalID;
                            }
                        }
                        else if (growNode is ReplaceArraySubset)
                        {
                            if (terminalLabel == "element")
                            {
                                //Replace array subset index input terminals map 1-1 to chunk when 0-indexed.
                                chunk = (growNode as ReplaceArraySubset).Rank;
                            }
                        }
                        else if (growNode is ScanFromString)
                        {
                            if (terminalLabel == "default")
                            {
                                //When using the Scan from Strings running with String to Scan input, the default values
                                //are seen first and the output values are second.
                                chunk = 0;
                            }
                            else if (terminalLabel == "output")
                            {
                                chunk = 1;
                            }
                        }

                        #endregion
                    }

                    // Builds the new identifier from the local index and the chosen chunk, for
                    // example local index 1 in chunk 0.
                    return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkLocalIndex, chunk);
                }
            }

            // Reached for other node types and for identifiers that do not contain the
            // label-and-number pattern.
            return oldTerminalID;
        }

        #endregion
    }
}
