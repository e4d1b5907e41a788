/*
 * Declares a hook that receives a DFIR root and its validity result, with nodes as actors and
 * wires as channels.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectConsistency
    {
        void ReflectConsistency(DfirRoot dfirRoot, IModelValidityResult<Node, Wire> consistencyResult);
    }
}
