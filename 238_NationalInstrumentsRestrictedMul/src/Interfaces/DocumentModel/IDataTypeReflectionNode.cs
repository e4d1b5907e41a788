/*
 * Declares a callback for when a node's terminal data types have been reflected.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    public interface IDataTypeReflectionNode
    {
        void TerminalDataTypesReflected();
    }
}
