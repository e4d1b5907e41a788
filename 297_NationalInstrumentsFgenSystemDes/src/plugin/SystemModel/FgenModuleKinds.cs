using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemModel
{
    /// <summary>
    /// The PXI module kind for PXI waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenPxiModuleKind))]
    public class FgenPxiModuleKind : PxiModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenPxiModule", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The default desktop kind for PXI waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenDesktopKind))]
    public class FgenDesktopKind : ConnectorPortKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDesktop", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The desktop module kind for PXI waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenDesktopModuleKind))]
    public class FgenDesktopModuleKind : DesktopModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDesktopModule", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The base device kind for PXI waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenDeviceModuleKind))]
    public class FgenDeviceModuleKind : DeviceKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDeviceModule", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The default accessory kind for PXI waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenAccessoryModuleKind))]
    public class FgenAccessoryModuleKind : AccessoryKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenAccessoryModule", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The PXI module kind for PXI waveform generator hardware which uses the NI-DAQmx Waveform Generator software component
    /// </summary>
    [ExportKind(typeof(FgenPxiModuleDAQmxKind))]
    public class FgenPxiModuleDAQmxKind : FgenPxiModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenPxiModuleDAQmx", OwningCatalog.Namespace);
    }

    /// <summary>
    /// Module kind for FGEN PXI Module supports onboard signal processing which is driven by a DAQmx device task.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportKind(typeof(FgenPxiModuleOnboardSignalProcessingKind))]
    public class FgenPxiModuleOnboardSignalProcessingKind : FgenPxiModuleDAQmxKind
    {
        /// <summary>
        /// The monikor for this kind.
        /// </summary>
        public static new readonly global::NationalInstruments.SourceModel.KindName Name = global::NationalInstruments.SourceModel.KindName.Get("Fgen.FgenPxiModuleOnboardSignalProcessingKind", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// The desktop module kind for PXI waveform generator hardware which uses the NI-DAQmx Waveform Generator software component
    /// </summary>
    [ExportKind(typeof(FgenDesktopModuleDAQmxKind))]
    public class FgenDesktopModuleDAQmxKind : FgenDesktopModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDesktopModuleDAQmx", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The base device kind for PXI waveform generator hardware which uses the NI-DAQmx Waveform Generator software component
    /// </summary>
    [ExportKind(typeof(FgenDeviceModuleDAQmxKind))]
    public class FgenDeviceModuleDAQmxKind : FgenDeviceModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDeviceModuleDAQmx", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The PXI module kind for 5433 waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenPxiModule5433Kind))]
    public class FgenPxiModule5433Kind : FgenPxiModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenPxiModule5433", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The desktop module kind for 5433 waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenDesktopModule5433Kind))]
    public class FgenDesktopModule5433Kind : FgenDesktopModuleKind
    {
       /// <summary> Symbolic name for the Kind</summary>
       public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDesktopModule5433", OwningCatalog.Namespace);
    }

    /// <summary>
    /// The base device kind for 5433 waveform generator hardware
    /// </summary>
    [ExportKind(typeof(FgenDeviceModule5433Kind))]
    public class FgenDeviceModule5433Kind : FgenDeviceModuleKind
    {
        /// <summary> Symbolic name for the Kind</summary>
        public static readonly KindName Name = KindName.Get(
    "Fgen.FgenDeviceModule5433", OwningCatalog.Namespace);
    }
}
