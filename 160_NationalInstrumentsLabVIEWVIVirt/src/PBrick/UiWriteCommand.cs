namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Codes are sparse and fixed by the device; 0x10 to 0x17 and 0x1C are unused here and must not
    /// be filled by guesswork.
    /// </summary>
    public enum UiWriteCommand
    {
        /// <summary>
        /// Invalid command
        /// </summary>
        Invalid = 0x00,

        /// <summary>
        /// Sets the string buffer of the UI module
        /// </summary>
        PutString = 0x08,

        /// <summary>
        /// Sends 8 bit value to display
        /// </summary>
        Value8 = 0x09,

        /// <summary>
        /// Sends 16 bit value to display
        /// </summary>
        Value16 = 0x0A,

        /// <summary>
        /// Sends 32 bit value to display
        /// </summary>
        Value32 = 0x0B,

        /// <summary>
        /// Sends floating point value to display
        /// </summary>
        ValueF = 0x0C,

        /// <summary>
        /// Command setting an address
        /// </summary>
        Address = 0x0D,

        /// <summary>
        /// Command setting an UI code value
        /// </summary>
        Code = 0x0E,

        /// <summary>
        /// UI Module menu to be renderered
        /// </summary>
        DownloadEnd = 0x0F,

        /// <summary>
        /// Command to set test mode pins
        /// </summary>
        SetTestPin = 0x18,

        /// <summary>
        /// Initializes the UI module ready for a new run
        /// </summary>
        InitRun = 0x19,

        /// <summary>
        /// Command setting the runtime version (EV3 only)
        /// </summary>
        Version = 0x1A,

        /// <summary>
        ///  Set the color of the brick LED's (EV3 only)
        /// </summary>
        Led = 0x1B,

        /// <summary>
        /// Sits at 0x1D, skipping 0x1C, so it is listed by explicit value rather than by position.
        /// </summary>
        Power = 0x1D,

        /// <summary>
        /// Set the graph data (EV3 only)
        /// </summary>
        GraphSample = 0x1E,

        /// <summary>
        /// New string to be shown on Terminal Mode window.
        /// </summary>
        Terminal = 0x1F,
    }
}
