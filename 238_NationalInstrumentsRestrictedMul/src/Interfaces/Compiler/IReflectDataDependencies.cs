/*
 * Declares a hook that reflects data dependencies for a DFIR root.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectDataDependencies
    {
        void ReflectDataDependencies(DfirRoot dfir);
    }
}
