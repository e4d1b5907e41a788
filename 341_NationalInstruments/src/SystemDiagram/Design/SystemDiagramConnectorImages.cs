/*
 * Supplies connector images for the system diagram. It holds pack URI strings for connector kinds,
 * shared small raster images for upstream and downstream connectors, and vector sources for
 * reconfigurable port widths. The two masked getters return the shared unmasked image when given
 * the null brush. For any other brush, they look up or build an image in a concurrent cache keyed
 * by file name and brush, so repeated calls with the same brush reuse one instance.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal static class SystemDiagramConnectorImages
    {
        //Please use ICatalogService.GetIconForKind() if you want the icon for a particular connector kind,
        //and ICatalogService.GetIconColorForKind() for generating the image
        public const string UsbConnectorSmall = ResourceInfo.PackUriPrefix + "PartsView_USB16x16.xml";
        /// <summary>
        /// Each constant joins the pack URI prefix and a file name at compile time. The pack path
        /// ends in the same Connector folder that the raster prefix names.
        /// </summary>
        public const string UsbConnectorLarge = ResourceInfo.PackUriPrefix + "PartsView_USB40x40.xml";
        public const string EthernetConnectorSmall = ResourceInfo.PackUriPrefix + "PartsView_Ethernet16x16.xml";
        public const string EthernetConnectorLarge = ResourceInfo.PackUriPrefix + "PartsView_Ethernet40x40.xml";
        public const string SerialConnectorSmall = ResourceInfo.PackUriPrefix + "PartsView_SerialConnector16x16.xml";
        public const string SerialConnectorLarge = ResourceInfo.PackUriPrefix + "PartsView_SerialConnector40x40.xml";
        public const string GpibConnectorSmall = ResourceInfo.PackUriPrefix + "PartsView_GpibConnector16x16.xml";
        public const string GpibConnectorLarge = ResourceInfo.PackUriPrefix + "PartsView_GpibConnector40x40.xml";
        public const string ThunderboltConnectorSmall = ResourceInfo.PackUriPrefix + "PartsView_Thunderbolt16x16.xml";
        public const string ThunderboltConnectorLarge = ResourceInfo.PackUriPrefix + "PartsView_Thunderbolt40x40.xml";

        /// <summary>
        /// These are the unmasked images, built with the null brush. The masked getters hand these
        /// back instead of caching a null-brush entry.
        /// </summary>
        public static readonly LazyRasterImage UpstreamConnectorSmall = CreateRasterImage("PartsView_Upstream16x16.xml");
        public static readonly LazyRasterImage DownstreamConnectorSmall = CreateRasterImage("PartsView_Downstream16x16.xml");
        /// <summary>
        /// The cache is keyed by a file name and brush tuple. Only GetOrAdd touches it and no entry
        /// is removed, so each distinct brush passed in keeps its image for the life of the
        /// process.
        /// </summary>
        private static readonly ConcurrentDictionary<(string fileName, PlatformBrush maskBrush), LazyRasterImage> _maskedImages =
            new ConcurrentDictionary<(string, PlatformBrush), LazyRasterImage>();

        public static LazyRasterImage GetMaskedUpstreamConnectorSmall(PlatformBrush maskBrush)
        {
            // The null brush short-circuits to the shared field. For example, passing NullBrush
            // returns UpstreamConnectorSmall itself rather than a cached copy.
            if (maskBrush != PlatformBrush.NullBrush)
            {
                return GetOrCreateMaskedRasterImage("PartsView_Upstream16x16.xml", maskBrush);
            }
            else
            {
                return UpstreamConnectorSmall;
            }
        }

        public static LazyRasterImage GetMaskedDownstreamConnectorSmall(PlatformBrush maskBrush)
        {
            if (maskBrush != PlatformBrush.NullBrush)
            {
                return GetOrCreateMaskedRasterImage("PartsView_Downstream16x16.xml", maskBrush);
            }
            else
            {
                return DownstreamConnectorSmall;
            }
        }

        private static LazyRasterImage GetOrCreateMaskedRasterImage(string fileName, PlatformBrush maskBrush)
        {
            // Under concurrent calls GetOrAdd may run the factory more than once for a key, but
            // only one image is stored and returned for that key.
            return _maskedImages.GetOrAdd((fileName, maskBrush), (t) => CreateRasterImage(t.fileName, t.maskBrush));
        }

        private static LazyRasterImage CreateRasterImage(string rasterImageName, PlatformBrush maskBrush)
        {
            // Masked and unmasked images both use the small rasterization size.
            return new LazyRasterImage(typeof(SystemDiagramConnectorImages), ResourceInfo.Prefix, rasterImageName, maskBrush, NineGridRasterizationSize.Small);
        }

        private static LazyRasterImage CreateRasterImage(string rasterImageName)
        {
            return CreateRasterImage(rasterImageName, PlatformBrush.NullBrush);
        }

        private static LazyVectorSource CreateVectorSource(string vectorSourceName) => new LazyVectorSource(typeof(SystemDiagramConnectorImages), ResourceInfo.Prefix, vectorSourceName);

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            public const string PackUriPrefix = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/";
            public const string Prefix = "SystemDiagram/Design/Images/Connector";
        }

        /// <summary>
        /// There is one vector source for each port width, from 1 through 4.
        /// </summary>
        public static readonly LazyVectorSource ReconfigurableConnectorWidth1 = CreateVectorSource("ReconfigurablePort_Width1.xml");
        public static readonly LazyVectorSource ReconfigurableConnectorWidth2 = CreateVectorSource("ReconfigurablePort_Width2.xml");
        public static readonly LazyVectorSource ReconfigurableConnectorWidth3 = CreateVectorSource("ReconfigurablePort_Width3.xml");
        public static readonly LazyVectorSource ReconfigurableConnectorWidth4 = CreateVectorSource("ReconfigurablePort_Width4.xml");
    }
}
