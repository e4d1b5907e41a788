using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface implemented by a class that has slave sequence terminals
    /// </summary>
    public interface ISlaveSequenceTerminals
    {
        /// <summary>
        /// Return the master sequence terminal of the constant or scale it
        /// belongs to. 
        /// </summary>
        /// <param name="n">Object's scale</param>
        /// <returns>Master sequence terminal</returns>
        NodeTerminal GetMasterSequenceTerminal(Node n);
    }
}
