/*
 * Builds pack URIs for the 40x40 palette category images of shared resource collections. Each
 * constant joins a fixed application-assembly prefix, the nested PathPrefix folder and a file
 * name. As a result, all five resolve under one folder and move together if PathPrefix.Value
 * changes.
 */
using System.ComponentModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Owns the locations of the palette category images of shared resource collections.
    /// </summary>
    internal static class SharedResourceCollectionCategoryImages
    {
        /// <summary>
        /// Every piece is a const string, so the concatenation is resolved at compile time and the
        /// results can be used as attribute arguments.
        /// </summary>
        public const string DerivedClocks = "pack://application:,,,/NationalInstruments.SystemDesigner;component/" + PathPrefix.Value + @"/DerivedClocksPaletteCategory_40x40.xml";
        public const string Memory = "pack://application:,,,/NationalInstruments.SystemDesigner;component/" + PathPrefix.Value + @"/MemoryPaletteCategory_40x40.xml";
        public const string Fifo = "pack://application:,,,/NationalInstruments.SystemDesigner;component/" + PathPrefix.Value + @"/FIFOPaletteCategory_40x40.xml";
        public const string Handshake = "pack://application:,,,/NationalInstruments.SystemDesigner;component/" + PathPrefix.Value + @"/HandshakePaletteCategory_40x40.xml";
        public const string Register = "pack://application:,,,/NationalInstruments.SystemDesigner;component/" + PathPrefix.Value + @"/RegisterPaletteCategory_40x40.xml";

        /// <summary>
        /// Hidden from editor completion; its Value is the single folder shared by all five paths
        /// above.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class PathPrefix
        {
            public const string Value = "SharedResourceCollections/Design/Images/Palette";
        }
    }
}
