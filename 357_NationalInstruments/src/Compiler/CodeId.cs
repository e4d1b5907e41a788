using System.CodeDom.Compiler;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The prefix code (version of the format which specifies where ObjFiles are part of a file)
    /// for a component file.
    /// </summary>
    [GeneratedCode("Code IDs", "1.0")]
    public enum CodeId : uint
    {
        /// <summary>
        /// Not a code id.
        /// </summary>
        kNotACodeID = 0,

        /// <summary>
        /// Windows 32 (kTargetWin in TargetIds.h).
        /// </summary>
        kx86WinCodeID = 909652841,

        /// <summary>
        /// Windows 64 (kTargetWin64 in TargetIds.h).
        /// </summary>
        kx86Win64CodeID = 875985015,

        /// <summary>
        /// Mac 64 (kTargetMac in TargetIds.h).
        /// </summary>
        kx86MacCodeID = 909652845,

        /// <summary>
        /// Linux 64 (kTargetLinux64 in TargetIds.h).
        /// </summary>
        kx86Linux64CodeID = 875985013,

        /// <summary>
        /// ARM Linux RT (kTargetARMRT in TargetIds.h).
        /// </summary>
        kArmCodeID = 541938241,

        // The remote native target's code ids (325's remote compiler names the x64 ones, and its VI compile handler and
        // ELF application builder accept them; the builder also names an ARM one); their numbers are not in the tree: each takes the next free value.
        Target_X64_Windows = 909652846,
        Target_X64_Linux = 909652847,
        Target_X64_Linux_RealTime = 909652848,
        LinuxArm = 909652849,
    }
}
