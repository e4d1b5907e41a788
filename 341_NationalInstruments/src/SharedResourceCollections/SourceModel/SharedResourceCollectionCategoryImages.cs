/*
 * Holds pack URIs for the 40-pixel palette category icons, one each for derived clocks, memory,
 * FIFO, handshake and register. Each uses the WPF pack URI form
 * application:,,,/assembly;component/path, so the image is loaded as a resource of the named
 * assembly rather than of the assembly that declares the constant.
 */
using System.ComponentModel;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    #region Image Categories
    internal static class SharedResourceCollectionCategoryImages
    {
        public const string DerivedClocks =
            @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/DerivedClocksPaletteCategory_40x40.xml";

        public const string Memory =
            @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/MemoryPaletteCategory_40x40.xml";

        public const string Fifo =
            @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/FIFOPaletteCategory_40x40.xml";

        public const string Handshake =
            @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/HandshakePaletteCategory_40x40.xml";

        public const string Register =
            @"pack://application:,,,/NationalInstruments.SystemDesigner;component/SharedResourceCollections/Design/Images/Palette/RegisterPaletteCategory_40x40.xml";

        /// <summary>
        /// Value repeats only the folder part after ";component/", not the full pack URI prefix the
        /// constants above use.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class PathPrefix
        {
            // Do not change this value without updating the other localized resources.
            public const string Value = @"SharedResourceCollections/Design/Images/Palette";
        }
    }
    #endregion
}
