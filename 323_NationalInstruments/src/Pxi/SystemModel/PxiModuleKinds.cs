using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.SystemModel
{
    /// <summary>
    /// The PXI module kind.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiModuleKind), IsAbstract = true)]
    public class PxiModuleKind : ModuleKind
    {
        /// <summary>
        ///  KindName of the <see cref="PxiModuleKind" />.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiModule.PxiModule", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// PXI Controller module kind.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiControllerKind))]
    public class PxiControllerKind : ModuleKind
    {
        /// <summary>
        ///  KindName of the <see cref="PxiControllerKind" />.
        /// </summary>
        public static readonly KindName Name = KindName.Get("PxiModule.PxiController", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// PXI Remote Controller module kind.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiRemoteControllerKind))]
    public class PxiRemoteControllerKind : PxiControllerKind
    {
        /// <summary>
        ///  KindName of the <see cref="PxiRemoteControllerKind" />.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("PxiModule.PxiRemoteController", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// PXI Embedded Controller module kind.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiEmbeddedControllerKind))]
    public class PxiEmbeddedControllerKind : PxiControllerKind
    {
        /// <summary>
        ///  KindName of the <see cref="PxiEmbeddedControllerKind" />.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("PxiModule.PxiEmbeddedController", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// PXI Real-Time Embedded Controller module kind.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiRealTimeEmbeddedControllerKind))]
    public class PxiRealTimeEmbeddedControllerKind : PxiEmbeddedControllerKind
    {
        /// <summary>
        ///  KindName of the <see cref="PxiRealTimeEmbeddedControllerKind" />.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("PxiModule.PxiRealTimeEmbeddedController", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }

    /// <summary>
    /// A PXI module that is used for a purpose other than system management or controllability.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(PxiGenericPeripheralModuleBaseKind), IsAbstract = true)]
    public class PxiGenericPeripheralModuleBaseKind : PxiModuleKind
    {
        /// <summary>
        ///  KindName of the <see cref="PxiGenericPeripheralModuleBaseKind" />.
        /// </summary>
        public static new readonly KindName Name = KindName.Get("PxiModule.PxiGenericPeripheralModuleBase", PxiSystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
