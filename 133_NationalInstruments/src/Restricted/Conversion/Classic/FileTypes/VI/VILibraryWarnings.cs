/*
 * Keeps one warning string per file path, with the first string added for a path winning. Also
 * checks whether a path carries the vilib pseudopath prefix and builds a conversion message from a
 * path's stored warning.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.Conversion.Classic.FileTypes.VI
{
    internal class VILibraryWarnings
    {
        internal void AddWarningToMap(LVPath filePath, String warning)
        {
            // Later warnings for a path already in the map are dropped.
            if (!_warningsMapping.ContainsKey(filePath))
            {
                _warningsMapping.Add(filePath, warning);
            }
        }

        internal bool IsVILibraryLinkRef(LVPath path)
        {
            var prefix = LVPathHelper.GetPseudopathPrefix(path);
            // False for paths with no pseudopath prefix, where the prefix is null.
            return prefix != null && prefix == PathParser.VILibPrefix;
        }

        internal bool TryGetWarning(LVPath filePath, out ConversionMessage warningMessage)
        {
            _warningsMapping.TryGetValue(filePath, out var warning);
            bool showIfVersionMatches;
            // The message is built even when no warning was stored for the path.
            warningMessage = ConversionMessageFactory.ConversionWarningMessage(warning, out showIfVersionMatches);
            // The result is the factory's show-if-version-matches flag, not whether the path was
            // found.
            return showIfVersionMatches;
        }

        private readonly Dictionary<LVPath, String> _warningsMapping = new Dictionary<LVPath, String>();
    }
}
