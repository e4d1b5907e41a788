using System;

namespace NationalInstruments.RemoteNativeTarget.DataTypes
{
    /// <summary>
    /// The allowed set of operating systems for remote native targets
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Hand", "0")]
    public enum TargetOperatingSystem : uint
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// MacOs (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        MacOs = 1,

        /// <summary>
        /// Windows3Dot1 (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Windows3Dot1 = 2,

        /// <summary>
        /// Win32
        /// </summary>
        Win32 = 3,

        /// <summary>
        /// Solaris 1 (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Solaris1 = 4,

        /// <summary>
        /// Solaris 2 (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Solaris2 = 5,

        /// <summary>
        /// HP Unix (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        HpUnix = 6,

        /// <summary>
        /// Power PC (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        PowerUnix = 7,

        /// <summary>
        /// Linux32
        /// </summary>
        Linux32 = 8,

        /// <summary>
        /// IRix (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Irix = 9,

        /// <summary>
        /// Open Step (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        OpenStep = 10,

        /// <summary>
        /// BeOs (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        BeOs = 11,

        /// <summary>
        /// AIX (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Aix = 12,

        /// <summary>
        /// OS F1 (obsolete)
        /// </summary>
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        OsF1 = 13,

        /// <summary>
        /// Vx Works
        /// </summary>
        VxWorks = 14,

        /// <summary>
        /// PharLap
        /// </summary>
        Pharlap = 15,

        /// <summary>
        /// Mac Os X32
        /// </summary>
        MacOsX32 = 16,

        /// <summary>
        /// RTX (ETS Targets)
        /// </summary>
        Rtx = 17,

        /// <summary>
        /// Win64 (Windows Enhanced Subsystem x64)
        /// </summary>
        Win64 = 18,

        /// <summary>
        /// Linux 64
        /// </summary>
        Linux64 = 19,

        /// <summary>
        /// MAC Os X
        /// </summary>
        MacOsX64 = 20,

        // The operating systems the remote compiler (325) maps to its code ids; their numbers are not in the
        // tree: each takes the next free value.
        WindowsCommon = 21,
        Linux = 22,
        LinuxRT = 23,
    }

    /// <summary>
    /// Defines the processors supported by LabVIEW targets
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Hand", "0")]
    public enum TargetProcessor : uint
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// MC680X0 (obsolete)
        /// </summary>
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Motorola68000 = 1,

        /// <summary>
        /// PowerPC
        /// </summary>
        PowerPc = 2,

        /// <summary>
        /// X86
        /// </summary>
        X86 = 3,

        /// <summary>
        /// Sparc (obsolete)
        /// </summary>
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Sparc = 4,

        /// <summary>
        /// PARisc (obsolete)
        /// </summary>
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        PaRisc = 5,

        /// <summary>
        /// Mips (obsolete)
        /// </summary>
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Mips = 6,

        /// <summary>
        /// Alpha (obsolete)
        /// </summary>
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Alpha = 7,

        /// <summary>
        /// Arm
        /// </summary>
        Arm = 8,

        /// <summary>
        /// X64
        /// </summary>
        X64 = 9,

        /// <summary>
        /// X32 (named by the remote compiler, 325; its number is not in the tree: the next free value)
        /// </summary>
        X32 = 10,
    }
}
