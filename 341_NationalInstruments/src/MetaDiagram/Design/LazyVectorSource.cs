using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// The lazy loader for vector path lists (can be xml vector images)
    /// </summary>
    public class LazyVectorSource : LazyResource<NineGridPathList>
    {
        /// <summary>
        /// Singleton holder for a null image
        /// </summary>
        public static LazyVectorSource Default { get; } = new LazyVectorSource();

        /// <summary>
        /// Backs Default with a null path list, so Value is null and Uri and ResourceUri are unset.
        /// </summary>
        private LazyVectorSource()
            : base(null)
        {
        }

        /// <summary>
        /// Constructor for loading a nine grid path list
        /// </summary>
        /// <param name="uriType">The type in the containing group (used with assembly and group when creating uri)</param>
        /// <param name="pathPrefix">The group path</param>
        /// <param name="name">The name of the file</param>
        public LazyVectorSource(Type uriType, string pathPrefix, string name)
            : base(uriType, pathPrefix, name)
        {
        }

        /// <summary>
        /// Loads the Vector NineGrid by using defined BasePath
        /// </summary>
        /// <returns>Loaded resource</returns>
        protected override NineGridPathList GetResource()
        {
            // The extension check ignores case. Anything that is not .xml gives null, so callers
            // must handle a null Value.
            if (!BasePath.EndsWith(".xml", true, CultureInfo.InvariantCulture))
            {
                return null;
            }

            // Loads through the assembly type and relative path instead of the pack uri.
            return NineGridParsing.LoadVectorImage(ResourceUri.AssemblyType, BasePath);
        }

        /// <summary>
        /// Load this resource as an image based on the uri
        /// </summary>
        /// <returns>Loaded resource</returns>
        public PlatformImage LoadToImage()
        {
            // This rasterizes again on each call and does not use the cached Value.
            return NineGridParsing.LoadToImage(Uri);
        }
    }
}
