using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// The CorePaletteLoader class is responsible for the loading of our core DSP operations and functions.
    /// This class must be exported with the appropriate MEF metadata keyed off of our Palette Type identifier.
    /// Finally, the class derives from GenericPaletteLoader and points to the resource path
    /// of our Core Palette DSP operations.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportPaletteLoader("DspDiagram")]
    [PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    public class CorePaletteLoader : GenericPaletteLoader
    {
        #region Properties
        
        /// <summary>
        /// Static, so one cache serves every instance and host. It is filled on the first
        /// PaletteElements call and never cleared.
        /// </summary>
        private static PaletteElementLeaf[] _paletteItems;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the CorePaletteLoader class.
        /// </summary>
        
        public CorePaletteLoader()
            : base("NationalInstruments.Restricted.MultirateDiagram.Editor.Palette.CorePalette.xml")
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Helper method that instantiates the CorePaletteLoader for the host, which in turn loads all the
        /// functions and items specified in the CorePalette.xml.
        /// </summary>
        public static IEnumerable<PaletteElementLeaf> PaletteElements(ICompositionHost host)
        {
            // Only the host of the first call is used. Later calls return the cached array
            // whatever host they pass.
            if (_paletteItems == null)
            {
                // Only leaf elements are kept; categories and other non-leaf entries are dropped.
                _paletteItems = host.GetSharedExportedValue<PaletteController>().GetPalette("DspDiagram").
                    PaletteElements.OfType<PaletteElementLeaf>().ToArray();
            }

            return _paletteItems;
        }

        /// <summary>
        /// Helper method that returns true if the CorePaletteLoader contains an element that has the elementId
        /// </summary>
        public static bool ContainsElement(ICompositionHost host, string elementId)
        {
            // Ids are compared case-insensitively, so an id that differs only in case still counts
            // as present.
            return PaletteElements(host).Any(item => item.ElementId.Equals(elementId, StringComparison.OrdinalIgnoreCase));
        }

        #endregion
    }
}
