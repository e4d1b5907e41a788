using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.VireoTarget.SystemModel
{
    /// <summary>
    /// Kind for devices that expose an operating system that can run Vireo.
    /// </summary>
    [ExportKind(typeof(VireoDeviceKind))]

    public class VireoDeviceKind : DeviceKind
    {
        /// <summary>
        /// The KindName for instances of this kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.VireoDevice", VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// Kind for modules representing the internals of a operating system that can run Vireo.
    /// </summary>
    [ExportKind(typeof(VireoModuleKind))]

    public class VireoModuleKind : ModuleKind
    {
        /// <summary>
        /// The KindName for instances of this kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.VireoModule", VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// a kind for target embeded possibly as internals
    /// </summary>
    [ExportKind(typeof(VireoTargetKind))]
    public class VireoTargetKind : TargetKind
    {
        /// <summary>
        /// The KindName for instances of this kind.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.VireoTarget", VireoBrowserSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
