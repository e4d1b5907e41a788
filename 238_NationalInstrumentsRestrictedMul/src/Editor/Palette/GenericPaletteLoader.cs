using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// Generic palette loader providing a single method for setting the resource path. 
    /// Weaker in meaning, but simpler to use than the ResourcePaletteLoader. 
    /// It is ok to duplicate this class to avoid referencing other plugins.
    /// </summary>
    public class GenericPaletteLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Set once in the constructor and returned unchanged by ResourcePath.
        /// </summary>
        private readonly string _resourcePath;

        /// <summary>
        /// Constructor sets the path to the resource.
        /// </summary>
        public GenericPaletteLoader(string resourcePath)
        {
            // No check is made here, so the name must match the embedded resource exactly.
            _resourcePath = resourcePath;
        }

        /// <summary>
        /// Gets the path to the palette resource.
        /// </summary>
        protected override string ResourcePath
        {
            // The base loader reads the palette from this resource name.
            get
            {
                return _resourcePath;
            }
        }
    }
}
