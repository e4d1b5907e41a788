/*
 * Applies one brush to a lazily loaded vector source. It either renders the source from its URI
 * into an image or wraps the loaded value as nine-grid data, with the brush as its mask.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// Consumes a lazy vector source and processes it based on the selected brushes.
    /// </summary>
    internal class VectorSourceColorizer
    {
        private PlatformBrush _brush;
        private readonly LazyVectorSource _vectorSource;

        public VectorSourceColorizer(LazyVectorSource vectorSource, PlatformBrush brush)
        {
            _vectorSource = vectorSource;
            _brush = brush;
        }

        public PlatformImage LoadToImage()
        {
            return NineGridParsing.LoadToImage(_vectorSource.Uri, null, _brush);
        }

        public NineGridData BuildNineGridData()
        {
            // Reading Value loads the source, and the cast throws if it is not a NineGridSource.
            return new NineGridData((NineGridSource) _vectorSource.Value) {MaskBrush = _brush};
        }
    }
}
