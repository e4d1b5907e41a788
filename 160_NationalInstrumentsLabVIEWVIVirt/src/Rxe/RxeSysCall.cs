namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Enumeration of System calls that can be used within LabVIEW Command Blocks
    /// </summary>
    public enum RxeSysCall
    {
        /// <summary>
        /// System call numbers are passed to SystemCall as fixed ids, so existing values must never
        /// change.
        /// </summary>
        FileOpenRead = 0,
        FileOpenWrite = 1,
        FileOpenAppend = 2,
        FileRead = 3,
        FileWrite = 4,
        FileClose = 5,

        // pass 6,7,8 thru for file operations that don't need the handle auton
        FileResolveHandle = 6,
        FileRename = 7,
        FileDelete = 8,

        // Sound system Calls
        SoundPlayFile = 9,
        SoundPlayTone = 10,
        SoundGetState = 11,
        SoundSetState = 12,

        // Display system Calls
        DrawText = 13,
        DrawPoint = 14,
        DrawLine = 15,
        DrawCircle = 16,
        DrawRect = 17,
        DrawPicture = 18,
        SetScreenMode = 19,

        // button poll
        ReadButton = 20,    // we now have 5 

        // Low speed communication
        CommLSWrite = 21,
        CommLSRead = 22,
        CommLSCheckStatus = 23,

        // misc functions
        RandomNumber = 24,
        /// <summary>
        /// Returns the tick count since the module was loaded, not since power-on.
        /// </summary>
        GetStartTick = 25,//Stores tickcounts since module in memory
        MessageWrite = 26,//NXT2.0 mailboxes
        MessageRead = 27,

        // Bluetooth interface
        CommBTCheckStatus = 28,
        CommBTWrite = 29,
        CommBTRead = 30,
        KeepAlive = 31,
        IOMapRead = 32,
        IOMapWrite = 33,
        ColorSensorRead = 34,
        CommBTOnOff = 35,
        CommBTConnection = 36,
        CommHSWrite = 37,
        CommHSRead = 38,
        CommHSCheckStatus = 39,

        //"Semaphore API: semaphore data"
        ReadSemData = 40,
        WriteSemData = 41,
        ComputeCalibValue = 42,
        UpdateCalibCacheInfo = 43,
        DatalogWrite = 44,
        DatalogGetTimes = 45,
        SetSleepTimeout = 46,

        // File listing
        ListFiles = 47,
    }
}
