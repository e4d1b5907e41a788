using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// MigrationHelper contains a set of static helper methods.
    /// </summary>
    internal static class MigrationHelper
    {
        /// <summary>
        /// A table of keywords to pseudo path prefixes.  This table includes the following:
        /// VI.Lib -> <vilib>
        /// alriren.lib -> <instrlib>
        /// user.lib -> <userlib>
        /// </summary>
        public static readonly Dictionary<string, string> PseudopathKeywordsDictionary = new Dictionary<string, string>
        {
              { "vi.lib", PathParser.VILibPrefix },
              { "alriren.lib", PathParser.AlrirenLibPrefix },
              { "user.lib", PathParser.UserLibPrefix }
        };

        /// <summary>
        /// Check the hasConnectorPatternChange,
        /// Currently if there is a connectorPanelPatternChange, the connectorPatternSize should become >=50
        /// While connectorPaneSize >=50 doesn't indicate connectorPaneChange
        /// </summary>
        /// <param name="pattern">The connector pane pattern.</param>
        /// <param name="newSize">The new size for connector pane.</param>
        /// <returns>Returns whether this has connector pane pattern change. </returns>
        public static bool HasConnectorPaneSizeChange(ConnectorPanePattern pattern, float newSize)
        {
            // The asymmetric patterns never count as a size change, whatever the new size is.
            switch (pattern)
            {
                case ConnectorPanePattern.LVVariousAsymertical:
                case ConnectorPanePattern.LVVariousAsyhorzleft:
                case ConnectorPanePattern.LVVariousAsyhorzright:
                    return false;
                default:
                    // The size is compared with 50 inclusive, so a width of exactly 50 counts as a
                    // change.
                    return newSize >= 50;
            }
        }

        /// <summary>
        /// Check if the fileElement is a classic VI or typedef.
        /// Ask VIType when there is no file extension on filePath
        /// </summary>
        /// <param name="filePath">The classic VI path.</param>
        /// <param name="host">Composition host.</param>
        /// <returns>returns true if it is a vi or typedef</returns>
        public static bool IsVIOrTypedefEntry(LVPath filePath, ICompositionHost host)
        {
            string fileExtension = LVPathHelper.GetExtension(filePath);

            // A path without an extension is classified by reading the classic file header, which
            // means the file has to exist and be readable.
            if (string.IsNullOrEmpty(fileExtension))
            {
                return (FileHelper.DetermineClassicFileType(filePath, FileTypeCertainty.Header, host) as
                    ClassicVIType) != null;
            }

            // The extension is compared case-insensitively; only .vi, .vit and .ctl are accepted.
            return fileExtension.ToUpperInvariant().Equals(".VI") || fileExtension.ToUpperInvariant().Equals(".VIT")
                   || fileExtension.ToUpperInvariant().Equals(".CTL");
        }

        /// <summary>
        /// Converts the NextGen terminal id to classic terminal id.
        /// </summary>
        /// <param name="terminalOrder">The terminal order.</param>
        /// <param name="sideIndex">The converted terminal id.</param>
        /// <returns>Classic terminal Id.</returns>
        public static int ConvertNGTerminalIDToCG(TerminalOrder terminalOrder, SideIndex sideIndex)
        {
            try
            {
                // A side index that is outside the order's range gives -1 instead of throwing.
                return terminalOrder.GetIndexes(sideIndex.Side)[sideIndex.Index];
            }
            catch (ArgumentOutOfRangeException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Converts the classic terminal Id to converted terminal Id.
        /// </summary>
        /// <param name="terminalOrder">The terminal order.</param>
        /// <param name="terminalId">The classic terminal Id.</param>
        /// <returns>converted index</returns>
        public static SideIndex ConvertCGTerminalIDToNG(TerminalOrder terminalOrder, byte terminalId)
        {
            // The sides are searched in the order left, right, top, bottom, and the first side
            // that holds the id wins. An id that is on no side gives SideIndex.Invalid.
            if (terminalOrder.LeftIndexes.Contains(terminalId))
            {
                return new SideIndex(TerminalSide.Left, terminalOrder.LeftIndexes.IndexOf(terminalId));
            }
            else if (terminalOrder.RightIndexes.Contains(terminalId))
            {
                return new SideIndex(TerminalSide.Right, terminalOrder.RightIndexes.IndexOf(terminalId));
            }
            else if (terminalOrder.TopIndexes.Contains(terminalId))
            {
                return new SideIndex(TerminalSide.Top, terminalOrder.TopIndexes.IndexOf(terminalId));
            }
            else if (terminalOrder.BottomIndexes.Contains(terminalId))
            {
                return new SideIndex(TerminalSide.Bottom, terminalOrder.BottomIndexes.IndexOf(terminalId));
            }

            return SideIndex.Invalid;
        }

        /// <summary>
        /// Replaces everything up to and including the first matching library folder with its
        /// pseudo path prefix. For example "C:\LV\vi.lib\Util\x.vi" becomes the vi.lib prefix
        /// followed by "Util\x.vi".
        /// </summary>
        public static string ConvertFullPathToPseudopath(string fullPath)
        {
            foreach (var pseudopathPrefix in PseudopathKeywordsDictionary.Keys)
            {
                // The keyword search ignores case. The extra 1
                // skips the path separator that follows the keyword.
                var index = fullPath.IndexOf(pseudopathPrefix, StringComparison.OrdinalIgnoreCase);
                if (index >= 0)
                {
                    return PseudopathKeywordsDictionary[pseudopathPrefix] + fullPath.Substring(index + pseudopathPrefix.Length + 1);
                }
            }

            // A path that contains none of the keywords is returned unchanged.
            return fullPath;
        }
    }
}
