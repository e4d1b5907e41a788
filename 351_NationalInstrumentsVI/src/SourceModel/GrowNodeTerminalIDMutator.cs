using System.Text.RegularExpressions;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// This class can be used to mutate the Terminal IDs of various grow nodes
	/// to maintain dependencies for wires when the IDs are changed. Invoke the 
	/// method MutateTerminalID before changing the ID of any terminal.
	/// </summary>
	public static class GrowNodeTerminalIDMutator
	{
		/// <summary>
		/// This method will mutate the id of the terminal such that the wire is retained.
		/// </summary>
		/// <param name="oldTerminalID">Old terminal ID.</param>
		/// <param name="growNode">Instance of grow node for which mutation is needed.</param>
		/// <returns>New terminal ID.</returns>
		public static string MutateTerminalID(string oldTerminalID, Node growNode)
		{
			// not all grow nodes have supported the "index" to a multiple node
			if (growNode is ArrayIndex || 
				growNode is ArraySubset ||
                growNode is BuildArray ||
                growNode is ConcatenateStrings ||
                growNode is DecimateArray ||
				growNode is DeleteFromArray ||
				growNode is FormatIntoString	||
				growNode is InitializeArray ||
				growNode is InsertIntoArray ||
				growNode is InterleaveArray ||
                growNode is ReplaceArraySubset ||
				growNode is ReshapeArray ||
				growNode is ScanFromString)
			{
				// The oldTerminalID will follow the format (case-insensitive): [name][index][chunkIndex] 
				// eg: "Element 2 1", "IDout1 1". This method will extract the [name] string's index and chunkIndex  
				// and return a new id i.e. [name][index] by prepending index by chunkIndex.                
				int chunkIndex = 0;
				// The name must be 2 to 20 non-digit characters, so single-letter names or IDs
				// without a digit do not match and are returned unchanged.
				Match match = Regex.Match(oldTerminalID, @"([^0-9]{2,20})([0-9]+)");                
				// The name is trimmed and lowercased, so the comparisons below ignore case and
				// surrounding spaces.
				if (match.Success)
				{
					string name = match.Groups[1].Value.Trim().ToLowerInvariant();
					int index;
					// If the number is too large for an int, index stays 0.
					int.TryParse(match.Groups[2].Value, out index);

                    // See if there's more than one number. If so, the second number is the chunk number
                    Match secondMatch = Regex.Match(oldTerminalID.Substring(match.Index + match.Length), @"([^0-9]*)([0-9]+)");
                    // A second number in the ID is taken as the chunk index, so the node-specific
                    // rules below apply only to IDs with a single number.
                    if (secondMatch.Success)
                    {
                        // Use int.TryParse because we might have a very large number
                        int.TryParse(secondMatch.Groups[2].Value, out chunkIndex);
                    }
                    else if (growNode is ArrayIndex)
                    {
                        // For ArrayIndex, a single-number "element" ID maps to the chunk given by
                        // the array rank.
                        if (name == "element")
                        {
                            chunkIndex = (growNode as ArrayIndex).Rank;
                        }
                    }
                    else if (growNode is ArraySubset)
                    {
                        if (name == "index")
                        {
                            // Index terminals go in chunk 0 and length terminals in chunk 1.
                            chunkIndex = 0;
                        }
                        else if (name == "length")
                        {
                            chunkIndex = 1;
                        }
                    }
                    else if (growNode is InsertIntoArray)
                    {
                        // Returning early means a single-number "index" ID on this node is never
                        // rewritten.
                        if (name == "index")
                        {
                            // IDs of this form should not be mutated
                            return oldTerminalID;
                        }
                    }
                    else if (growNode is ReplaceArraySubset)
                    {
                        if (name == "element")
                        {
                            // For ReplaceArraySubset, a single-number "element" ID maps to the
                            // chunk given by the array rank.
                            chunkIndex = (growNode as ReplaceArraySubset).Rank;
                        }
                    }
                    else if (growNode is ScanFromString)
                    {
                        if (name == "default")
                        {
                            // Default terminals go in chunk 0 and output terminals in chunk 1.
                            chunkIndex = 0;
                        }
                        else if (name == "output")
                        {
                            chunkIndex = 1;
                        }
                    }

                    // The name is dropped; the new ID is built only from the index and the chunk
                    // index.
                    return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(index, chunkIndex);
				}
			}
			// Node types not listed, and IDs that do not match the pattern, keep their old ID.
			return oldTerminalID;
		}
	}
}
