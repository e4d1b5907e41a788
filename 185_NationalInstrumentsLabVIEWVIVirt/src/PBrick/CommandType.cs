using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// PBrick direct or system command type
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "This enum represents command codes that are 1 byte by definition.")]

    public enum CommandType : byte
    {
        /// <summary>Direct command that expects a response.</summary>
        DirectWithReply = 0x00,

        /// <summary>System command that expects a response.</summary>
        SystemWithReply = 0x01,

        /// <summary>Direct command response.</summary>
        DirectCommandResponse = 0x02,

        /// <summary>System command response.</summary>
        SystemCommandResponse = 0x03,

        /// <summary>Direct command response that indicates an error.</summary>
        DirectCommandResponseError = 0x04,

        /// <summary>System command response that indicates an error.</summary>
        SystemCommandResponseError = 0x05,

        /// <summary>Direct command that does not get a response.</summary>
        DirectNoReply = 0x80,

        /// <summary>System command that does not get a response.</summary>
        SystemNoReply = 0x81,
    }
}
