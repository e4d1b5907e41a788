using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Port ids for I/O operations on the LEGO NXT PBrick.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum PortId
    {
        /// <summary>
        /// Invalid or no port value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Mask to verify that it is an output port.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        OutputFlag = 256,

        /// <summary>
        /// Robot output port index A.
        /// </summary>
        OutputA = 272,

        /// <summary>
        /// Robot output port index B.
        /// </summary>
        OutputB,

        /// <summary>
        /// Robot output port index C.
        /// </summary>
        OutputC,

        /// <summary>
        /// Robot output port index D.
        /// </summary>
        OutputD,

        /// <summary>
        /// All four output motors.
        /// </summary>
        AllOutputs = 287,

        /// <summary>
        /// Mask to verify that it is an input port.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag", Justification = "TODO")]
        InputFlag = 512,

        /// <summary>
        /// Robot input port index 1.
        /// </summary>
        InputOne = 512,

        /// <summary>
        /// Robot input port index 2.
        /// </summary>
        InputTwo,

        /// <summary>
        /// Robot input port index 3.
        /// </summary>
        InputThree,

        /// <summary>
        /// Robot input port index 4.
        /// </summary>
        InputFour,

        /// <summary>
        /// This value is used with the LCDPort class to map the object (sensor, motor, battery) value to sensor 3 port port.
        /// </summary>
        LayerMask = 0x00ff0000,
    };
}
