using System;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel;
using System.Text.RegularExpressions;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Provides logic for mutating grow node terminal IDs to conform to LabVIEW conventions.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID",
        Justification = "TODO")]
    public static class GrowNodeTerminalIDMutator
    {
        /// <summary>
        /// Mutates the grow node terminal IDs of the grow node to conform to LabVIEW conventions.
        /// If the grow node is not a known grow node in the LabVIEW sense, no mutation is applied.
        /// </summary>
        /// <param name="oldTerminalID">
        /// A string specifying the LabVIEW grow node terminal ID to mutate.
        /// </param>
        /// <param name="growNode">
        /// An instance of NationalInstruments.SourceModel.Modeling.Node representing the 
        /// instance of the grow node whose terminal IDs are to be mutated.
        /// </param>
        /// <returns>A string specifying the mutated terminalID for the grow node.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly",
            MessageId = "ID",
            Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults",
			MessageId = "System.Int32.TryParse(System.String,System.Int32@)",
			Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TODO")]
        public static string MutateTerminalID(string oldTerminalID, Node growNode)
        {
            // Only these node types are renamed; every other node returns its ID unchanged.
            if (growNode is ArrayIndex
                || growNode is ArraySubset
                || growNode is BuildArray
                || growNode is Bundle
                || growNode is ConcatenateStrings
                || growNode is DecimateArray
                || growNode is DeleteFromArray
                || growNode is FormatIntoString
                || growNode is InitializeArray
                || growNode is InsertIntoArray
                || growNode is InterleaveArray
                || growNode is ReplaceArraySubset
                || growNode is ReshapeArray
                || growNode is ScanFromString
                || growNode is Unbundle)
            {
                int terminalIndex = 0;
                // Each match is a run of 2 to 20 non-digits followed by digits. The first run
                // gives the prefix and its number, and a second run, if there is one, gives the
                // terminal index.
                System.Text.RegularExpressions.Match match = Regex.Match(oldTerminalID, "([^0-9]{2,20})([0-9]+)");
                if (match.Success)
                {
                    string prefix = match.Groups[1].Value;
                    string suffix = match.Groups[2].Value;
                    int suffixValue;
                    // An unparseable or overflowing number leaves suffixValue at 0 because the
                    // TryParse result is ignored.
                    int.TryParse(suffix, out suffixValue);

                    // When an ID holds two numbered parts, the second number is used as the
                    // terminal index, and the per-node prefix rules below are skipped.
                    Match nextMatch = match.NextMatch();
                    if(nextMatch.Success)
                    {
                        int.TryParse(nextMatch.Groups[2].Value, out terminalIndex);
                    }
                    else if (growNode is ArrayIndex)
                    {
                        if (prefix == "element")
                        {
                            terminalIndex = (growNode as ArrayIndex).Rank;
                        }
                    }
                    else if (growNode is ArraySubset)
                    {
                        if (prefix == "index")
                        {
                            terminalIndex = 0;
                        }
                        else if (prefix == "length")
                        {
                            terminalIndex = 1;
                        }
                    }
                    else if (growNode is InsertIntoArray)
                    {
                        // The index terminals of InsertIntoArray keep their existing ID.
                        if (prefix == "index")
                        {
                            return oldTerminalID;
                        }
                    }
                    else if (growNode is ReplaceArraySubset)
                    {
                        if (prefix == "element")
                        {
                            terminalIndex = (growNode as ReplaceArraySubset).Rank;
                        }
                    }
                    else if (growNode is ScanFromString)
                    {
                        if (prefix == "default")
                        {
                            terminalIndex = 0;
                        }
                        else if (prefix == "output")
                        {
                            terminalIndex = 1;
                        }
                    }
                    // Any prefix not listed above keeps terminalIndex at 0.
                    return VerticalGrowNodeExtensions.CreateTerminalIDString(suffixValue, terminalIndex);
                }
            }
            return oldTerminalID;
        }
    }
}
