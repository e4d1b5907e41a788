namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
    /// <summary>
    /// Module kind for FGEN PXI Module.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportKind(typeof(FgenPxiModuleKind))]
    public class FgenPxiModuleKind : global::NationalInstruments.Pxi.SystemModel.PxiModuleKind
    {
        /// <summary>
        /// The monikor for this kind.
        /// </summary>
        public static new readonly global::NationalInstruments.SourceModel.KindName Name = global::NationalInstruments.SourceModel.KindName.Get("Fgen.FgenPxiModule", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Module kind for FGEN Desktop Module.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportKind(typeof(FgenDesktopModuleKind))]
    public class FgenDesktopModuleKind : global::NationalInstruments.Desktop.SystemModel.DesktopModuleKind
    {
        /// <summary>
        /// The monikor for this kind.
        /// </summary>
        public static new readonly global::NationalInstruments.SourceModel.KindName Name = global::NationalInstruments.SourceModel.KindName.Get("Fgen.FgenDesktopModule", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Module kind for FGEN PXI Module uses driven by a DAQmx device task.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportKind(typeof(FgenPxiModuleDAQmxKind))]
    public class FgenPxiModuleDAQmxKind : FgenPxiModuleKind
    {
        /// <summary>
        /// The monikor for this kind.
        /// </summary>
        public static new readonly global::NationalInstruments.SourceModel.KindName Name = global::NationalInstruments.SourceModel.KindName.Get("Fgen.FgenPxiModuleDAQmx", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Module kind for FGEN Desktop Module uses driven by a DAQmx device task.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportKind(typeof(FgenDesktopModuleDAQmxKind))]
    public class FgenDesktopModuleDAQmxKind : FgenDesktopModuleKind
    {
        /// <summary>
        /// The monikor for this kind.
        /// </summary>
        public static new readonly global::NationalInstruments.SourceModel.KindName Name = global::NationalInstruments.SourceModel.KindName.Get("Fgen.FgenDesktopModuleDAQmx", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");
    }

    /// <summary>
    /// Module kind for FGEN PXI 5433 Module.
    /// </summary>
    [global::NationalInstruments.SourceModel.ExportKind(typeof(FgenPxiModule5433Kind))]
    public class FgenPxiModule5433Kind : FgenPxiModuleKind
    {
        /// <summary>
        /// The monikor for this kind.
        /// </summary>
        public static new readonly global::NationalInstruments.SourceModel.KindName Name = global::NationalInstruments.SourceModel.KindName.Get("Fgen.FgenPxiModule5433", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");
    }
}
