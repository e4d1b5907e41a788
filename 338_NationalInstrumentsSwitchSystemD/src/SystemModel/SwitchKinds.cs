/*
 * Declares the kinds that switch catalog items are built as, each exported by its own type and
 * each giving a KindName qualified by the plug-in's namespace. SwitchPxiModuleKind extends
 * PxiModuleKind, and the DAQmx, CA4 and block carrier kinds extend it in turn. The accessory kind
 * extends AccessoryKind, while the block card and block device kinds extend ModuleKind.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    [ExportKind(typeof(SwitchPxiModuleKind))]
    public class SwitchPxiModuleKind : PxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("Switch.SwitchPxiModule", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    [ExportKind(typeof(SwitchAccessoryModuleKind))]
    public class SwitchAccessoryModuleKind : AccessoryKind
    {
        public static readonly KindName Name = KindName.Get("Switch.SwitchAccessoryModule", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }


    [ExportKind(typeof(SwitchPxiModuleDAQmxKind))]
    public class SwitchPxiModuleDAQmxKind : SwitchPxiModuleKind
    {
        /// <summary>
        /// This static Name hides SwitchPxiModuleKind.Name inside the derived class, so
        /// SwitchPxiModuleDAQmxKind.Name yields this value; the same holds for the CA4 and carrier
        /// kinds below.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Switch.SwitchPxiModuleDAQmx", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    [ExportKind(typeof(SwitchPxiModuleCA4Kind))]
    public class SwitchPxiModuleCA4Kind : SwitchPxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("Switch.SwitchPxiModuleCA4", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    [ExportKind(typeof(SwitchBlockCarrierKind))]
    public class SwitchBlockCarrierKind : SwitchPxiModuleKind
    {
        public static readonly KindName Name = KindName.Get("Switch.SwitchBlockCarrierKind", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    [ExportKind(typeof(SwitchBlockCardKind))]
    public class SwitchBlockCardKind : ModuleKind
    {
        public static readonly KindName Name = KindName.Get("Switch.SwitchBlockCardKind", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    [ExportKind(typeof(SwitchBlockDeviceKind))]
    public class SwitchBlockDeviceKind : ModuleKind
    {
        public static readonly KindName Name = KindName.Get("Switch.SwitchBlockDeviceKind", SwitchSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
