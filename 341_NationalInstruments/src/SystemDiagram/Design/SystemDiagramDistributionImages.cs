/*
 * Maps hardware item type GUIDs to pairs of distribution images: a 16x16 raster and a 40x40
 * vector, both named under one resource prefix. ImagePair derives both resource names from one
 * base name. Eight pairs are created once as static fields, and the dictionary points several
 * GUIDs at the same pair. Callers either read the named Small and Large fields directly or look up
 * by GUID, where an unknown GUID yields null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design;

[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
internal static class SystemDiagramDistributionImages
{
    private readonly struct ImagePair
    {
        /// <summary>
        /// For the base name "IVI" the pair refers to IVI_40x40.xml and IVI_16x16.png. The casing
        /// of the base name is kept exactly as passed.
        /// </summary>
        public ImagePair(string baseName)
        {
            Large = CreateVectorSource(baseName);
            Small = CreateSmallRasterImage(baseName);
        }

        public LazyVectorSource Large { get; }

        public LazyRasterImage Small { get; }

        private static LazyRasterImage CreateSmallRasterImage(string baseName)
        {
            var resource = baseName + "_16x16.png";
            return new LazyRasterImage(
                typeof(SystemDiagramDistributionImages),
                ResourceInfo.Prefix,
                resource,
                NineGridRasterizationSize.Small);
        }

        private static LazyVectorSource CreateVectorSource(string baseName)
        {
            var resource = baseName + "_40x40.xml";
            return new LazyVectorSource(
                typeof(SystemDiagramDistributionImages),
                ResourceInfo.Prefix,
                resource);
        }
    }

    /// <summary>
    /// Static fields initialize in textual order, so these pairs must stay above the Small and
    /// Large fields and the dictionary that read them. If moved below, those fields would copy a
    /// default ImagePair whose properties are null.
    /// </summary>
    private static readonly ImagePair Channel = new("Channel");

    private static readonly ImagePair Ivi = new("IVI");
    private static readonly ImagePair Rio = new("RIO");
    private static readonly ImagePair Rtsi = new("Rtsi");
    private static readonly ImagePair Scale = new("Scale");
    private static readonly ImagePair Switch = new("Switch");
    private static readonly ImagePair Task = new("Task");
    private static readonly ImagePair Visa = new("VISA");

    public static readonly LazyRasterImage ChannelSmall = Channel.Small;

    public static readonly LazyRasterImage IviSmall = Ivi.Small;

    public static readonly LazyRasterImage RioSmall = Rio.Small;

    public static readonly LazyRasterImage RtsiSmall = Rtsi.Small;

    public static readonly LazyRasterImage ScaleSmall = Scale.Small;

    public static readonly LazyRasterImage SwitchSmall = Switch.Small;

    public static readonly LazyRasterImage TaskSmall = Task.Small;

    public static readonly LazyRasterImage VisaSmall = Visa.Small;

    public static readonly LazyVectorSource ChannelLarge = Channel.Large;

    public static readonly LazyVectorSource IviLarge = Ivi.Large;

    public static readonly LazyVectorSource RioLarge = Rio.Large;

    public static readonly LazyVectorSource RtsiLarge = Rtsi.Large;

    public static readonly LazyVectorSource ScaleLarge = Scale.Large;

    public static readonly LazyVectorSource SwitchLarge = Switch.Large;

    public static readonly LazyVectorSource TaskLarge = Task.Large;

    public static readonly LazyVectorSource VisaLarge = Visa.Large;

    /// <summary>
    /// The indexer-style initializer overwrites rather than throws on a repeated key, so a GUID
    /// listed twice silently keeps its last pair. Shared pairs mean that, for example, both IVI
    /// types return the very same image objects.
    /// </summary>
    private static readonly IReadOnlyDictionary<Guid, ImagePair> _images = new Dictionary<Guid, ImagePair>
    {
        [NonProjectHardwareItemInfo.IviDriverSessionType] = Ivi,
        [NonProjectHardwareItemInfo.IviLogicalNameType] = Ivi,

        [NonProjectHardwareItemInfo.DaqGlobalChannelType] = Channel,
        [NonProjectHardwareItemInfo.DaqRtsiCableType] = Rtsi,
        [NonProjectHardwareItemInfo.DaqScaleLinearPolyType] = Scale,
        [NonProjectHardwareItemInfo.DaqScaleMapTableType] = Scale,
        [NonProjectHardwareItemInfo.DaqTaskType] = Task,

        [NonProjectHardwareItemInfo.RioPortType] = Rio,
        [NonProjectHardwareItemInfo.RioSecurityType] = Rio,

        [NonProjectHardwareItemInfo.SwitchExecutiveType] = Switch,

        [NonProjectHardwareItemInfo.VisaGeneralType] = Visa,
        [NonProjectHardwareItemInfo.VisaPortType] = Visa,
        [NonProjectHardwareItemInfo.VisaSecurityType] = Visa,
    };

    public static LazyRasterImage? GetSmallImageForItemType(Guid itemType)
    {
        return GetImagePairForItemType(itemType).Small;
    }

    public static LazyVectorSource? GetLargeImageForItemType(Guid itemType)
    {
        return GetImagePairForItemType(itemType).Large;
    }

    private static ImagePair GetImagePairForItemType(Guid itemType)
    {
        // The bool result is ignored. On a miss, images is default(ImagePair), whose Large and
        // Small are null, which is why both public getters return null for unknown item types.
        _images.TryGetValue(itemType, out var images);

        return images;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class ResourceInfo
    {
        /// <summary>
        /// Every image that ImagePair creates receives this prefix together with this class's type,
        /// so all distribution images share one folder value.
        /// </summary>
        public const string Prefix = "SystemDiagram/Design/Images/Distribution";
    }
}
