using System;
using System.CodeDom.Compiler;

namespace NationalInstruments.RemoteNativeTarget.DataTypes
{
    /// <summary>
    /// The processor architecture of a target.
    /// </summary>
    [GeneratedCode("Hand", "0")]
    public enum TargetProcessor : uint
    {
        Unknown = 0,
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Motorola68000 = 1,
        PowerPc = 2,
        X86 = 3,
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Sparc = 4,
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        PaRisc = 5,
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Mips = 6,
        [Obsolete("This processor is no longer supported by LabVIEW and should not be used in production code", false)]
        Alpha = 7,
        Arm = 8,
        X64 = 9,
    }
}
