/*
 * Declares a hook that reflects actor MOCs onto a given DFIR root.
 */
using NationalInstruments.Dfir;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectActorMocs
    {
        void ReflectActorMocs(DfirRoot dfir);
    }
}
