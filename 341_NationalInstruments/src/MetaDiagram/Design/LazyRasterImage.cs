using System;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Represents a generic method for resource containers.  Resource containers, like most resource getters, return
    /// view model objects based on their source model elements.  In this case, we aren't modeled so treat this in global
    /// resources as a View Model resource.
    /// </summary>
    public abstract class LazyResource<T>
    {
        /// <summary>
        /// Loaded once on first access of Value; Lazy&lt;T&gt; defaults to thread-safe execution
        /// and caches a thrown exception, so a failing GetResource fails again on every later read.
        /// </summary>
        private readonly Lazy<T> _lazy;

        /// <summary>
        /// Constructs a new instance using the given <paramref name="value"/>.
        /// Note: This constructor bypasses processing required to use a uri and passes the given <paramref name="value"/> to the Lazy.
        /// </summary>
        protected LazyResource(T value)
        {
            // Value-backed instances have no resource path, so Uri stays null and ResourceUri is
            // never set; code reading these must handle that.
            BasePath = string.Empty;
            Uri = null;
            // The closure hands back the given value as is, so no resource lookup ever happens for
            // this instance.
            _lazy = new Lazy<T>(() => value);
        }

        /// <summary>
        /// Constructs a new instance
        /// </summary>
        /// <param name="uriType">The type to use when generating a uri. Must be located in same assembly as BasePath</param>
        /// <param name="pathPrefix">The folder prefix. Ex: "Images/Functions/FuncsFolder" </param>
        /// <param name="name">leaf name of the item, or may be the item name wrapped with additional directions Ex: "SomeFuncModel.png", "SomeFuncModel.xml:CustomCapability"</param>
        protected LazyResource(Type uriType, string pathPrefix, string name)
        {
            // Backslashes become forward slashes because pack uris and resource keys use "/".
            // Example: "Images\Funcs" and "A.png" give "Images/Funcs/A.png".
            BasePath = Core.IO.LongPath.Combine(pathPrefix, name).Replace("\\", "/");
            Uri = ResourceHelpers.MakeResourceUri(uriType, BasePath);
            ResourceUri = new NationalInstruments.SourceModel.ResourceUri(uriType, BasePath);
            // Must run after BasePath and Uri are assigned, since GetResource reads them when the
            // value is first requested.
            _lazy = InitializeLazyResource();
        }

        /// <summary>
        /// The relative path of the embedded resource
        /// </summary>
        public string BasePath { get; }

        /// <summary>
        /// The pack uri for the embedded resource
        /// </summary>
        public Uri Uri { get; private set; }
        /// <summary>
        /// The pack uri for the embedded resource
        /// </summary>
        public NationalInstruments.SourceModel.ResourceUri ResourceUri { get; private set; }

        /// <summary>
        /// The lazy loaded value of the type
        /// </summary>
        public T Value => _lazy.Value;

        /// <summary>
        /// Establishes the type that should be lazy loaded
        /// </summary>
        private Lazy<T> InitializeLazyResource()
        {
            // GetResource is virtual and only runs on first Value access, after the derived
            // constructor has set its own fields.
            return new Lazy<T>(GetResource);
        }

        /// <summary>
        /// The type dependent method of loading the particular resource
        /// </summary>
        protected abstract T GetResource();
    }

    /// <summary>
    /// The lazy loader for rasterized icons. The file name and rasterization policy may be defined within the .xml,
    /// or if not defined there, would be defined in the global resources dictionary with the icon creation
    /// </summary>
    public class LazyRasterImage : LazyResource<PlatformImage>
    {
        /// <summary>
        /// FileDefined means the size comes from the .xml itself; other values are cast to int and
        /// used as a square edge length.
        /// </summary>
        private readonly NineGridRasterizationSize _rasterizationSize;
        private readonly PlatformBrush _maskBrush;

        /// <summary>
        /// Singleton holding a null image
        /// </summary>
        public static LazyRasterImage Default { get; } = new LazyRasterImage();

        /// <summary>
        /// Backs Default with PlatformImage.NullImage, so BasePath is empty and Uri is null.
        /// </summary>
        private LazyRasterImage()
            : base(PlatformImage.NullImage)
        {
        }

        /// <summary>
        /// Constructor for loading non-vector images (not xml)
        /// </summary>
        /// <param name="uriType">The type in the group (must match assembly and group)</param>
        /// <param name="pathPrefix">The group path</param>
        /// <param name="name">The image name (file name)</param>
        public LazyRasterImage(Type uriType, string pathPrefix, string name)
            : this(uriType, pathPrefix, name, NineGridRasterizationSize.FileDefined)
        {
        }

        /// <summary>
        /// Constructor for loading non-vector images (not xml)
        /// </summary>
        /// <param name="uriType">The type in the group (must match assembly and group)</param>
        /// <param name="pathPrefix">The group path</param>
        /// <param name="name">The image name (file name)</param>
        /// <param name="rasterizationSize">The raster size to use when creating the image</param>
        public LazyRasterImage(Type uriType, string pathPrefix, string name, NineGridRasterizationSize rasterizationSize)
            : this(uriType, pathPrefix, name, PlatformBrush.NullBrush, rasterizationSize)
        {
        }

        /// <summary>
        /// Constructor for loading non-vector images (not xml)
        /// </summary>
        /// <param name="uriType">The type in the group (must match assembly and group)</param>
        /// <param name="pathPrefix">The group path</param>
        /// <param name="name">The image name (file name)</param>
        /// <param name="maskBrush">Mask brush to apply to the image</param>
        public LazyRasterImage(Type uriType, string pathPrefix, string name, PlatformBrush maskBrush)
            : this(uriType, pathPrefix, name, maskBrush, NineGridRasterizationSize.FileDefined)
        {
        }

        /// <summary>
        /// Constructor for loading non-vector images (not xml)
        /// </summary>
        /// <param name="uriType">The type in the group (must match assembly and group)</param>
        /// <param name="pathPrefix">The group path</param>
        /// <param name="name">The image name (file name)</param>
        /// <param name="maskBrush">Mask brush to apply to the image</param>
        /// <param name="rasterizationSize">The raster size to use when creating the image</param>
        public LazyRasterImage(Type uriType, string pathPrefix, string name, PlatformBrush maskBrush, NineGridRasterizationSize rasterizationSize)
            : base(uriType, pathPrefix, name)
        {
            // These fields are assigned after the base constructor, which is fine only because the
            // load is deferred until Value is read.
            _maskBrush = maskBrush;
            _rasterizationSize = rasterizationSize;
        }

        /// <summary>
        /// Loads the Raster NineGrid by using defined BasePath
        /// </summary>
        /// <returns>The loaded resource</returns>
        protected override PlatformImage GetResource()
        {
            // The extension check ignores case, so ".XML" and ".Png" match as well.
            if (BasePath.EndsWith(".xml", true, CultureInfo.InvariantCulture))
            {
                if (_rasterizationSize == NineGridRasterizationSize.FileDefined)
                {
                    // A null size lets the nine-grid file decide its own rasterization size.
                    return NineGridParsing.LoadToImage(Uri, null, _maskBrush);
                }
                else
                {
                    // The enum value is the pixel size. For example, a member with value 16 gives
                    // a 16 by 16 image.
                    double size = (int)_rasterizationSize;
                    return NineGridParsing.LoadToImage(Uri, (SMSize)new System.Windows.Size(size, size), _maskBrush);
                }
            }
            else if (BasePath.EndsWith(".png", true, CultureInfo.InvariantCulture))
            {
                // A .png gets neither the mask brush nor the rasterization size.
                return ResourceHelpers.LoadImage(Uri);
            }
            // Any other extension gives the null image rather than throwing.
            return PlatformImage.NullImage;
        }
    }
}
