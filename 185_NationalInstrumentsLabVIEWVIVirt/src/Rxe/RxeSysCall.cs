/*
 * Lists the system calls of the LEGO NXT platform as an int-backed enum with no explicit values,
 * so each member's value is its zero-based position. FileOpenRead is 0 and ListFiles, the last of
 * 48 members, is 47. The blank-line groups for file, sound, drawing, comm and other calls only aid
 * reading and reserve no value ranges. Inserting, removing or reordering a member renumbers every
 * member after it, and the SuppressMessage attributes have no effect on the numbering.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// System calls on the LEGO NXT platform.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum RxeSysCall
    {
        /// <summary>
        /// FileOpenRead takes 0, which is also the enum's default value, so an RxeSysCall that is
        /// never assigned reads as FileOpenRead.
        /// </summary>
        FileOpenRead,
        FileOpenWrite,
        FileOpenAppend,
        FileRead,
        FileWrite,
        FileClose,
        FileResolveHandle,
        FileRename,
        FileDelete,

        SoundPlayFile,
        SoundPlayTone,
        SoundGetState,
        SoundSetState,

        /// <summary>
        /// DrawText is 13 because it comes after the nine file calls (0 to 8) and the four sound
        /// calls (9 to 12).
        /// </summary>
        DrawText,
        DrawPoint,
        DrawLine,
        DrawCircle,
        DrawRect,
        DrawPicture,
        SetScreenMode,

        /// <summary>
        /// ReadButton comes after SetScreenMode at 19, so its value is 20.
        /// </summary>
        ReadButton,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommLSWrite,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommLSRead,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommLSCheckStatus,

        RandomNumber,

        GetStartTick,

        MessageWrite,
        MessageRead,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommBTCheckStatus,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommBTWrite,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommBTRead,

        KeepAlive,

        IOMapRead,
        IOMapWrite,

        /// <summary>
        /// ColorSensorRead is 34, and the comm calls after it continue at 35 instead of sitting
        /// next to the earlier Bluetooth calls at 28 to 30.
        /// </summary>
        ColorSensorRead,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommBTOnOff,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommBTConnection,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommHSWrite,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommHSRead,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Comm", Justification = "TODO")]
        CommHSCheckStatus,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sem", Justification = "TODO")]
        ReadSemData,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sem", Justification = "TODO")]
        WriteSemData,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Calib", Justification = "TODO")]
        ComputeCalibValue,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Calib", Justification = "TODO")]
        UpdateCalibCacheInfo,

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "TODO")]
        DatalogWrite,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalog", Justification = "TODO")]
        DatalogGetTimes,

        SetSleepTimeout,

        /// <summary>
        /// ListFiles ends the list at 47, so a member appended after it would take 48 and shift no
        /// existing value.
        /// </summary>
        ListFiles,
    }
}
