#pragma warning disable 1591

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Has no members; any system-call data must live elsewhere.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "RXE", Justification = "TODO")]
    public class RXESysCallCluster
    {
    }
}
