/*
 * Declares two request and response message pairs. The shutdown request carries four settable
 * values, three flags and a string, and neither response adds any member of its own.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    public class ReceiveServerMessagesOnConnectionRequest : ClientRequest { }
    public class ReceiveServerMessagesOnConnectionResponse : ClientResponse { }

    public class AppShutdownRequest : ClientRequest
    {
        public bool KillApp { get; set; }
        public bool CrashAppUIThread { get; set; }
        public bool CrashAppOtherThread { get; set; }
        public string CrashAppExceptionString { get; set; }
    }
    public class AppShutdownResponse : ClientResponse { }
}
