using System;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// User interface write commands understood by the LEGO NXT firmware.
    /// </summary>
    /// <threadsafety static="true" />
    public enum UiWriteCommand
    {
        /// <summary>
        /// Invalid command
        /// </summary>
        Invalid = 0,

        /// <summary>
        /// Put LV string
        /// </summary>
        PutString = 8,

        /// <summary>
        /// Put 8 value
        /// </summary>
        Value8 = 9,

        /// <summary>
        /// Put 16 value
        /// </summary>
        Value16 = 10,

        /// <summary>
        /// Put 32 value
        /// </summary>
        Value32 = 11,

        /// <summary>
        /// Put F value
        /// </summary>
        ValueF = 12,

        /// <summary>
        /// Put address
        /// </summary>
        Address = 13,

        /// <summary>
        /// Put code
        /// </summary>
        Code = 14,

        /// <summary>
        /// Put download end
        /// </summary>
        DownloadEnd = 15,

        /// <summary>
        /// Set test pin
        /// </summary>
        SetTestPin = 24,

        /// <summary>
        /// Init run
        /// </summary>
        InitRun = 25,

        /// <summary>
        /// Version
        /// </summary>
        Version = 26,

        /// <summary>
        /// Set Led
        /// </summary>
        Led = 27,

        /// <summary>
        /// Power
        /// </summary>
        Power = 29,

        /// <summary>
        ///  Graph sample
        /// </summary>
        GraphSample = 30,

        /// <summary>
        /// Get Terminal
        /// </summary>
        Terminal = 31,
    }
}
