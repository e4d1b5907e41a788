using NationalInstruments.MetaDiagram.Design;
using System.ComponentModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Raster and vector images that are specific to System Diagram connectors.
    /// </summary>
    internal static class SystemDiagramConnectorImages
    {
        #region CONSTANTS

        /// <summary>
        /// Resource URI for the USB 16 x 16 connector image.
        /// </summary>
        public const string UsbConnectorSmall = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB16x16.xml";

        /// <summary>
        /// Resource URI for the USB 40 x 40 connector image.
        /// </summary>
        public const string UsbConnectorLarge = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_USB40x40.xml";

        /// <summary>
        /// Resource URI for the Ethernet 16 x 16 connector image.
        /// </summary>
        public const string EthernetConnectorSmall = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet16x16.xml";

        /// <summary>
        /// Resource URI for the Ethernet 40 x 40 connector image.
        /// </summary>
        public const string EthernetConnectorLarge = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Ethernet40x40.xml";

        /// <summary>
        /// Resource URI for the Serial 16 x 16 connector image.
        /// </summary>
        public const string SerialConnectorSmall = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector16x16.xml";

        /// <summary>
        /// Resource URI for the Serial 40 x 40 connector image.
        /// </summary>
        public const string SerialConnectorLarge = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_SerialConnector40x40.xml";

        /// <summary>
        /// Resource URI for the GPIB 16 x 16 connector image.
        /// </summary>
        public const string GpibConnectorSmall = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector16x16.xml";

        /// <summary>
        /// Resource URI for the GPIB 40 x 40 connector image.
        /// </summary>
        public const string GpibConnectorLarge = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_GpibConnector40x40.xml";

        /// <summary>
        /// Resource URI for the Thunderbolt 16 x 16 connector image.
        /// </summary>
        public const string ThunderboltConnectorSmall = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt16x16.xml";

        /// <summary>
        /// Resource URI for the Thunderbolt 40 x 40 connector image.
        /// </summary>
        public const string ThunderboltConnectorLarge = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/PartsView_Thunderbolt40x40.xml";


        /// <summary>
        /// All raster images here use the Small nine-grid rasterization size, whatever size the
        /// file name says.
        /// </summary>
        private static LazyRasterImage CreateRasterImage(string rasterImageName)
        {
            // The resource is located relative to this type's assembly using Prefix plus the file
            // name, not the pack URI form.
            return new LazyRasterImage(typeof(SystemDiagramConnectorImages), ResourceInfo.Prefix, rasterImageName, NineGridRasterizationSize.Small);
        }

        /// <summary>
        /// Vector sources are located the same way as raster images, but with no rasterization
        /// size.
        /// </summary>
        private static LazyVectorSource CreateVectorSource(string vectorSourceName)
        {
            return new LazyVectorSource(typeof(SystemDiagramConnectorImages), ResourceInfo.Prefix, vectorSourceName);
        }

        /// <summary>
        /// Hidden from editor browsing; these prefixes exist only to build resource paths for this
        /// class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            /// <summary>
            /// Matches the leading part of the public pack URI constants above; a change to the
            /// image folder must be made in both places.
            /// </summary>
            public const string PackUriPrefix = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Connector/";
            /// <summary>
            /// Relative folder passed to the lazy image constructors; it must stay in step with
            /// PackUriPrefix.
            /// </summary>
            public const string Prefix = "SystemDiagram/Design/Images/Connector";
        }
        #endregion

        #region Raster Images

        /// <summary> Small Upstream connector. </summary>
        public static readonly LazyRasterImage UpstreamConnectorSmall = CreateRasterImage("PartsView_Upstream16x16.xml");

        /// <summary> Small Downstream connector. </summary>
        public static readonly LazyRasterImage DownstreamConnectorSmall = CreateRasterImage("PartsView_Downstream16x16.xml");

        #endregion

        #region Vector Images

        /// <summary> Reconfigurable Port Width 1. </summary>
        public static readonly LazyVectorSource ReconfigurableConnectorWidth1 = CreateVectorSource("ReconfigurablePort_Width1.xml");

        /// <summary> Reconfigurable Port Width 2. </summary>
        public static readonly LazyVectorSource ReconfigurableConnectorWidth2 = CreateVectorSource("ReconfigurablePort_Width2.xml");

        /// <summary> Reconfigurable Port Width 3. </summary>
        public static readonly LazyVectorSource ReconfigurableConnectorWidth3 = CreateVectorSource("ReconfigurablePort_Width3.xml");

        /// <summary> Reconfigurable Port Width 4. </summary>
        public static readonly LazyVectorSource ReconfigurableConnectorWidth4 = CreateVectorSource("ReconfigurablePort_Width4.xml");

        #endregion
    }
}
