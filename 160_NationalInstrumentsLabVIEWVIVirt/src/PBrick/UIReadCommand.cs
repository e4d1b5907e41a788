namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Values are fixed by the device protocol, so members must keep their numbers; gaps such as 5
    /// and 22 to 25 are left unused.
    /// </summary>
    public enum UIReadCommand
    {
        /// <summary>
        /// Placeholder for zero so the enum has a zero member; it names no read command.
        /// </summary>
        StyleCopZero = 0,

        /// <summary>
        /// Reply requesting the battery voltage level in mV
        /// </summary>
        GetVBattery = 1,

        /// <summary>
        /// Reply requesting the battery current level in mA
        /// </summary>
        GetIBattery = 2,

        /// <summary>
        /// Reply requesting the operating system version
        /// </summary>
        GetOSVersion = 3,

        /// <summary>
        /// Reply requesting the last UI event
        /// </summary>
        GetEvent = 4,

        /// <summary>
        /// Reply requesting battery current in mA
        /// </summary>
        GetTBattery = 6,

        /// <summary>
        /// Reply requesting motor current in mA
        /// </summary>
        GetIMotor = 7,

        /// <summary>
        /// Reply requesting the last string typed by the user in Terminal Mode and Text Edit Mode
        /// </summary>
        GetString = 8,

        /// <summary>
        /// Reply requesting the hardware version of the device
        /// </summary>
        GetHWVersion = 9,

        /// <summary>
        /// Reply requesting the firmware version
        /// </summary>
        GetFWVersion = 10,

        /// <summary>
        /// Reply requesting the firmware build
        /// </summary>
        GetFWBuild = 11,

        /// <summary>
        /// Reply requesting the operating system build
        /// </summary>
        GetOSBuild = 12,

        /// <summary>
        /// Reply requesting an address
        /// </summary>
        GetAddress = 13,

        /// <summary>
        /// Command requesting a UI code value
        /// </summary>
        GetCode = 14,

        /// <summary>
        /// Command requesting messages from the keyboard
        /// </summary>
        Key = 15,

        /// <summary>
        /// Command requesting the value of the 'ENTER' button and it's timer
        /// </summary>
        Button0 = 16,

        /// <summary>
        /// Command requesting the value of the 'RIGHT' button and it's timer
        /// </summary>
        Button1 = 17,

        /// <summary>
        /// Command requesting the value of the 'LEFT' button and it's timer
        /// </summary>
        Button2 = 18,

        /// <summary>
        /// Command requesting the value of the 'BACK' button and it's timer
        /// </summary>
        Button3 = 19,

        /// <summary>
        /// Command requesting the value of the 'EXIT' button and it's timer
        /// </summary>
        Button4 = 20,

        /// <summary>
        /// Command that request the current input box data (from last Text edit mode)
        /// </summary>
        TextBoxRead = 21,

        /// <summary>
        /// Command requesting the runtime version (EV3 only)
        /// </summary>
        GetVersion = 26,

        /// <summary>
        /// Command requesting the power status (AC power, EXT power, Wake Up)
        /// </summary>
        GetPower = 29,

        /// <summary>
        /// Added after GetPower with the next free codes; the numbers, not the order, are what the
        /// device reads.
        /// </summary>
        GetSDCardPresent = 30,

        /// <summary>
        /// Any later command must take a code not already used here, since the device tells
        /// commands apart by value alone.
        /// </summary>
        GetUsbStickPresent = 31,
    }
}
