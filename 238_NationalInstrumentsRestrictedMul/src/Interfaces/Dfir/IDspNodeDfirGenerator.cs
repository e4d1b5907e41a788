#region Using Directives

using NationalInstruments.Dfir;

#endregion

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Creation information for creating a particular DSPD DFIR node
    /// </summary>
    public interface IDspNodeDfirGenerator
    {
        /// <summary>
        /// create a new instance of the DFIR node
        /// </summary>
        /// <param name="owningDiagram">The owning DFIR diagram.</param>
        /// <returns>A new DFIR Node</returns>
        Node CreateDfir(Diagram owningDiagram);
    }
}
