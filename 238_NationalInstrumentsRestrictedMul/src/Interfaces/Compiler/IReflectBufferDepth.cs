/*
 * Declares a hook that receives a DFIR root and its buffer depth result, with wires as the
 * channels.
 */
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Compiler
{
    public interface IReflectBufferDepth
    {
        void ReflectBufferDepth(DfirRoot dfirRoot, IBufferDepthResult<Wire> bufferDepthResult);
    }
}
