using System;
using System.CodeDom.Compiler;

namespace NationalInstruments.RemoteNativeTarget.DataTypes
{
    /// <summary>
    /// The operating system running on a target.
    /// </summary>
    [GeneratedCode("Hand", "0")]
    public enum TargetOperatingSystem : uint
    {
        Unknown = 0,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        MacOs = 1,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Windows3Dot1 = 2,
        Win32 = 3,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Solaris1 = 4,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Solaris2 = 5,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        HpUnix = 6,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        PowerUnix = 7,
        Linux32 = 8,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Irix = 9,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        OpenStep = 10,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        BeOs = 11,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        Aix = 12,
        [Obsolete("This operating system is no longer supported by LabVIEW and should not be used in production code", false)]
        OsF1 = 13,
        VxWorks = 14,
        Pharlap = 15,
        MacOsX32 = 16,
        Rtx = 17,
        Win64 = 18,
        Linux64 = 19,
        MacOsX64 = 20,
    }
}
