/*
 * Holds the diagram's shared image resources as static read-only fields, each built from the
 * owning type, a path prefix and a resource file name. Three private factory helpers build the
 * fields: two create vector sources, one from the diagram image prefix and one from the embedded
 * prefix, and the third creates raster images from the diagram prefix. Only CableBroken uses the
 * embedded prefix, and only IndentTGlyph and IndentLGlyph are raster images. The prefixes are
 * constants in the nested ResourceInfo class, imported unqualified through a using static
 * directive. Because they are compile-time constants, they are available to every field
 * initializer whatever the initialization order.
 */
using NationalInstruments.MetaDiagram.Design;
using System.ComponentModel;
using static NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramDesignImages.ResourceInfo;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal static class SystemDiagramDesignImages
    {
        /// <summary>
        /// The owning type is passed so that the resource is resolved relative to this class's
        /// assembly, together with the prefix and file name.
        /// </summary>
        private static LazyVectorSource CreateVectorSource(string name)
        => new LazyVectorSource(typeof(SystemDiagramDesignImages), Prefix, name);

        /// <summary>
        /// Differs from CreateVectorSource only in using EmbeddedPrefix, which lacks the leading
        /// SystemDiagram/Design segment.
        /// </summary>
        private static LazyVectorSource CreateEmbeddedVectorSource(string name)
        => new LazyVectorSource(typeof(SystemDiagramDesignImages), EmbeddedPrefix, name);

        /// <summary>
        /// Builds raster images from the same prefix as the vector sources.
        /// </summary>
        private static LazyRasterImage CreateRasterImage(string rasterImageName)
        => new LazyRasterImage(typeof(SystemDiagramDesignImages), Prefix, rasterImageName);

        // Device-specific images

        public static readonly LazyVectorSource DeviceBorder = CreateVectorSource("SDDeviceBorder_96.xml");

        /// <summary>
        /// The header has three variants, plain, light and white, each a separate resource file.
        /// </summary>
        public static readonly LazyVectorSource DeviceHeader = CreateVectorSource("SDDeviceHeader_96.xml");
        public static readonly LazyVectorSource DeviceHeaderLight = CreateVectorSource("SDDeviceLightHeader_96.xml");
        public static readonly LazyVectorSource DeviceHeaderWhite = CreateVectorSource("SDDeviceHeaderWhite_96.xml");

        public static readonly LazyVectorSource ModuleBackground = CreateVectorSource("SDModuleBackground_96.xml");
        public static readonly LazyVectorSource ModuleBackgroundLight = CreateVectorSource("SDModuleLightBackground_96.xml");

        /// <summary>
        /// The module background variants live in separate files, so each one is its own field.
        /// </summary>
        public static readonly LazyVectorSource ModuleBackgroundNoDivider = CreateVectorSource("SDModuleNoDividerBackground_96.xml");
        public static readonly LazyVectorSource ModuleBackgroundWhite = CreateVectorSource("SDModuleBackgroundWhite_96.xml");
        public static readonly LazyVectorSource ModuleUndocked = CreateVectorSource("SDModuleUndocked_96.xml");
        public static readonly LazyVectorSource ModuleKnurling = CreateVectorSource("SDModuleKnurling_96.xml");

        public static readonly LazyVectorSource EmbeddedSlotBackground = CreateVectorSource("SDSoftwarePortContainer_96.xml");

        public static readonly LazyVectorSource SoftwarePortHeader = CreateVectorSource("SDSoftwarePortHeader_96.xml");
        public static readonly LazyVectorSource NonSoftwarePortHeader = CreateVectorSource("SDNonSoftwarePortHeader_96.xml");

        public static readonly LazyVectorSource AccessoryUndockedSlot = CreateVectorSource("SDAccessoryUndockedSlot_96.xml");

        /// <summary>
        /// Connector images come in plain, undocked and white variants.
        /// </summary>
        public static readonly LazyVectorSource Connector = CreateVectorSource("SDConnector_96.xml");
        public static readonly LazyVectorSource ConnectorUndocked = CreateVectorSource("SDConnectorUndocked_96.xml");
        public static readonly LazyVectorSource ConnectorWhite = CreateVectorSource("SDConnectorWhite_96.xml");

        public static readonly LazyVectorSource FamUndocked = CreateVectorSource("SDFamUndocked_96.xml");

        public static readonly LazyVectorSource DividerTickLeft = CreateVectorSource("SDDividerTickLeft_96.xml");
        public static readonly LazyVectorSource DividerTickRight = CreateVectorSource("SDDividerTickRight_96.xml");

        public static readonly LazyVectorSource HollowRectangle = CreateVectorSource("HollowRectangle_96.xml");
        public static readonly LazyVectorSource SolidRectangle = CreateVectorSource("SolidRectangle_96.xml");

        public static readonly LazyVectorSource TopLine1px = CreateVectorSource("TopLine1px_96.xml");
        public static readonly LazyVectorSource TopLine2px = CreateVectorSource("TopLine2px_96.xml");

        // Streamlined Headers
        public static readonly LazyVectorSource AddButton = CreateVectorSource("PartsView_AddDevice_Small_96.xml");

        // General diagram elements
        public static readonly LazyVectorSource ClickHandle = CreateVectorSource("SD_ClickHandle_96.xml");

        public static readonly LazyVectorSource SizeButtonBackground = CreateVectorSource("SDDeviceSizeButtonBackground_96.xml");
        public static readonly LazyVectorSource SizeButtonUp = CreateVectorSource("SDDeviceSizeArrowUp_96.xml");
        public static readonly LazyVectorSource SizeButtonDown = CreateVectorSource("SDDeviceSizeArrowDown_96.xml");

        public static readonly LazyVectorSource IconViewBackground = CreateVectorSource("IconViewBackground_96.xml");
        public static readonly LazyVectorSource BlueIconViewBackground = CreateVectorSource("BlueIconViewBackground_96.xml");
        public static readonly LazyVectorSource IconViewModuleBackground = CreateVectorSource("SDAssetPieces_IconViewModuleBackground_96.xml");

        /// <summary>
        /// The three drop shadow sources differ only by the number in their file names.
        /// </summary>
        public static readonly LazyVectorSource DropShadow100 = CreateVectorSource("DropShadow100_96.xml");
        public static readonly LazyVectorSource DropShadow300 = CreateVectorSource("DropShadow300_96.xml");
        public static readonly LazyVectorSource DropShadow600 = CreateVectorSource("DropShadow600_96.xml");

        // Placeholder image
        public static readonly LazyVectorSource Placeholder = CreateVectorSource("PlaceholderVector_96.xml");

        // Unknown modules
        public static readonly LazyVectorSource UnknownModule = CreateVectorSource("PartsView_UnknownModules24x24.xml");

        // General diagram elements
        public static readonly LazyVectorSource CableBroken = CreateEmbeddedVectorSource("CableBrokenPattern.xml");

        // Software Port Icons
        public static readonly LazyRasterImage IndentTGlyph = CreateRasterImage("IndentTGlyph_16x24.png");
        /// <summary>
        /// Together with IndentTGlyph, this is one of the only two raster images, both built from
        /// PNG files rather than vector XML.
        /// </summary>
        public static readonly LazyRasterImage IndentLGlyph = CreateRasterImage("IndentLGlyph_16x24.png");

        // Problem Icons
        public static readonly LazyVectorSource ErrorGlyph = CreateVectorSource("exclamation-mark_16x16.xml");

        /// <summary>
        /// The problem glyphs (error, warning, info and blank) all use 16x16 file names.
        /// </summary>
        public static readonly LazyVectorSource WarningGlyph = CreateVectorSource("triangle_16x16.xml");

        public static readonly LazyVectorSource InfoGlyph = CreateVectorSource("info-circle_16x16.xml");

        public static readonly LazyVectorSource BlankGlyph = CreateVectorSource("blank_16x16.xml");

        /// <summary>
        /// Hides the nested constants class from editor completion while leaving it usable through
        /// the using static import at the top of the file.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            /// <summary>
            /// Every field uses this prefix except CableBroken, which uses EmbeddedPrefix.
            /// </summary>
            public const string Prefix = "SystemDiagram/Design/Images/Diagram";
            public const string EmbeddedPrefix = "Images/Diagram";
        }
    }
}
