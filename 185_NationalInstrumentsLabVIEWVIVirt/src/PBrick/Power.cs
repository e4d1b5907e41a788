using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Power level for output.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    public enum Power : byte
    {
        /// <summary>
        /// Maximum power level.
        /// </summary>
        Max = 100,

        /// <summary>
        /// No power
        /// </summary>
        ZeroPower = 0
    };
}
