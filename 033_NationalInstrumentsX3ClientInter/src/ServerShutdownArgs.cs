using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Arguments to IClient.OnServerShutdown
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class ServerShutdownArgs: EventArgs
    {
    }
}
