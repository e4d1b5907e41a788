using NationalInstruments.Core;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Used to create deferred colorization of an image for a brush
    /// </summary>
    internal sealed class VectorSourceColorizer
    {
        private PlatformBrush _brush;
        private readonly LazyVectorSource _vectorSource;

        /// <summary>
        /// Creates a new <see cref="VectorSourceColorizer"/> from a vector source and a brush
        /// </summary>
        public VectorSourceColorizer(LazyVectorSource vectorSource, PlatformBrush brush)
        {
            _vectorSource = vectorSource;
            _brush = brush;
        }

        /// <summary>
        /// Creates a PlatformImage image from the vector source colored with the brush.
        /// </summary>
        public PlatformImage LoadToImage()
        {
            // Colorizes straight from the source Uri, so this path does not force the lazy value
            // to load.
            return NineGridParsing.LoadToImage(_vectorSource.Uri, null, _brush);
        }

        /// <summary>
        /// Builds nine grid Data colored with brush.
        /// </summary>
        public NineGridData BuildNineGridData()
        {
            // Forces the lazy value and casts it, so this path throws unless the source holds a
            // NineGridSource. The brush is applied as a mask over the nine grid.
            return new NineGridData((NineGridSource)_vectorSource.Value) { MaskBrush = _brush };
        }
    }
}
