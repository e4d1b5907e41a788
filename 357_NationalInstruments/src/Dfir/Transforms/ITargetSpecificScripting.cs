/*
 * Target-specific scripting hooks: add an add/subtract node to a diagram and return a terminal,
 * supply the subroutine for that node, and script overflow detection for CORDIC data.
 */
using System.Collections.Generic;

namespace NationalInstruments.Dfir.Transforms
{
    public interface ITargetSpecificScripting
    {
        Terminal ScriptAddSubNode(Diagram diagram, Terminal left, Terminal right, Terminal subtractOrAdd);

        DfirRoot AddSubNodeSubroutine(DfirRoot callingDfirRoot);

        Terminal ScriptCordicOverflowDetection(Diagram diagram, Terminal data, short inputWidth, short bitsToDiscard, ICollection<Node> newNodeList);
    }
}
