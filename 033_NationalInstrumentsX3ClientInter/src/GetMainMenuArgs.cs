using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Arguments to IClient.OnGetMainMenu
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class GetMainMenuArgs : EventArgs
    {
    }
}
