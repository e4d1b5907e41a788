using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// The VI save record ('LVSR' resource, instance 0), as VirtualInstrumentBaseParser.ParseSaveRecordResource
    /// fills it: each field typed as it is read.
    /// </summary>
    internal class VISaveRecord
    {
        public LabVIEWVersion Version { get; set; }
        public VirtualInstrumentFlag Flags { get; set; }
        public VirtualInstrumentFlags2 Flags2 { get; set; }
        public int RuntimeMenuFlags { get; set; }
        public short LoadFlags { get; set; }
        public short FPWinStyle { get; set; }
        public short ButtonsHidden { get; set; }
        public short RTAlrirenStyle { get; set; }
        public int AlrirenState { get; set; }
        public int ExecutionState { get; set; }
        public VirtualInstrumentPriority Priority { get; set; }
        public VIType VIType { get; set; }
        public ExecutionSubsystem VIPreferredExecutionClass { get; set; }
        public int ToolkitCreator { get; set; }
        public int ToolkitId { get; set; }
        public uint ToolkitVersion { get; set; }
        public Guid VISignature { get; set; }
        public int SnapGridSizeFP { get; set; }
        public int SnapGridSizeBD { get; set; }
        public CountryCode CountryCode { get; set; }
        public ControlStyle DefaultControlStyle { get; set; }
        public Guid VIUserCodeGuid { get; set; }
        public byte[] LibraryPassword { get; set; }
    }

    /// <summary>
    /// A VI's execution priority as its save record stores it. The numbers are not in the tree: each member takes
    /// the next free value (normal, the priority the parser accepts silently, first).
    /// </summary>
    public enum VirtualInstrumentPriority : short
    {
        NormalPriority,
        BackgroundPriority,
        AboveNormalPriority,
        HighPriority,
        TimeCriticalPriority,
        SubroutinePriority,
    }

    /// <summary>
    /// The country code a save record stores; no file names a member.
    /// </summary>
    public enum CountryCode : short
    {
    }

    /// <summary>
    /// The default control style a save record stores; no file names a member.
    /// </summary>
    public enum ControlStyle : short
    {
    }

    /// <summary>
    /// The preferred execution system a save record stores; no file names a member.
    /// </summary>
    public enum ExecutionSubsystem
    {
    }
}

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// What a VI type allows, as the access check asks it.
    /// </summary>
    internal static class VITypeExtensions
    {
        /// <summary>
        /// The tree names no VI type without a password: every type is checked, and the check looks at whether the VI
        /// stores a password (Password.CheckPassword).
        /// </summary>
        public static bool SupportsPasswords(this VIType viType)
        {
            return true;
        }
    }
}

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    using NationalInstruments.Composition;
    using NationalInstruments.Conversion.Classic.FileTypes.Common;
    using NationalInstruments.Conversion.Classic.VI;

    /// <summary>
    /// The file type a VI's save record names, as the file header cache asks it.
    /// </summary>
    internal static class VITypeFileTypeExtensions
    {
        /// <summary>
        /// A polymorphic VI, a global VI and a control have their own file types; every other VI type is a VI.
        /// </summary>
        public static ClassicFileType ToClassicFileType(this VIType viType, ICompositionHost host)
        {
            switch (viType)
            {
                case VIType.Poly:
                    return host.GetSharedExportedValue<ClassicPolyVIType>();
                case VIType.Global:
                    return host.GetSharedExportedValue<ClassicGlobalFileType>();
                case VIType.Control:
                    return host.GetSharedExportedValue<ClassicCustomControlType>();
                default:
                    return host.GetSharedExportedValue<ClassicVIType>();
            }
        }
    }
}
