using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// User interface read commands understood by the LEGO NXT firmware.
    /// </summary>
    /// <threadsafety static="true" />
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "No.")]
    public enum UIReadCommand
    {
        /// <summary>
        /// Zero value
        /// </summary>
        StyleCopZero = 0x0,

        /// <summary>
        /// Get Vbattery
        /// </summary>
        GetVBattery = 0x01,

        /// <summary>
        /// Get Ibattery
        /// </summary>
        GetIBattery = 0x02,

        /// <summary>
        /// Get OS version
        /// </summary>
        GetOSVersion = 0x03,

        /// <summary>
        /// Get Event
        /// </summary>
        GetEvent = 0x04,

        /// <summary>
        /// Get Tbattery
        /// </summary>
        GetTBattery = 0x06,

        /// <summary>
        /// Get Imotor
        /// </summary>
        GetIMotor = 0x07,

        /// <summary>
        /// Get LV string
        /// </summary>
        GetString = 0x08,

        /// <summary>
        /// Get Hardware version
        /// </summary>
        GetHWVersion = 0x09,

        /// <summary>
        /// Get Firmware version
        /// </summary>
        GetFWVersion = 0x0a,

        /// <summary>
        /// Get Firmware build
        /// </summary>
        GetFWBuild = 0x0b,

        /// <summary>
        /// Get OS build
        /// </summary>
        GetOSBuild = 0x0c,

        /// <summary>
        /// Get Address
        /// </summary>
        GetAddress = 0x0d,

        /// <summary>
        /// Get Code
        /// </summary>
        GetCode = 0x0e,

        /// <summary>
        /// Get key event
        /// </summary>
        Key = 0x0f,

        /// <summary>
        /// Get button 0 event
        /// </summary>
        Button0 = 0x10,

        /// <summary>
        /// Get button 1 event
        /// </summary>
        Button1 = 0x11,

        /// <summary>
        /// Get button 2 event
        /// </summary>
        Button2 = 0x12,

        /// <summary>
        /// Get button 3 event
        /// </summary>
        Button3 = 0x13,

        /// <summary>
        /// Get button 4 event
        /// </summary>
        Button4 = 0x14,

        /// <summary>
        /// Get Textbox value
        /// </summary>
        TextBoxRead = 0x15,

        /// <summary>
        /// Get version
        /// </summary>
        GetVersion = 0x1a,

        /// <summary>
        /// Get power
        /// </summary>
        GetPower = 0x1d,

        /// <summary>
        /// SD Card plugged
        /// </summary>
        GetSDCardPresent = 0x1e,

        /// <summary>
        /// USB stick plugged
        /// </summary>
        GetUsbStickPresent = 0x1f
    }
}
