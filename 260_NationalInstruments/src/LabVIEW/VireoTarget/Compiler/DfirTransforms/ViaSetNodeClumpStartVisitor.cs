/*
 * Recomputes NodeShouldStartClumpAttribute for a structure after base processing. It visits each
 * border node and then each diagram. The structure is marked if it was already marked or if any
 * child is marked.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.LabVIEW.VireoTarget.Compiler.DfirTransforms;

internal class ViaSetNodeClumpStartVisitor : global::NationalInstruments.Vireo.Compiler.Transforms.SetNodeClumpStartVisitor
{
    protected override void VisitStructure(Structure structure)
    {
        Verifier.VerifyArgumentIsNotNull(structure, "structure");
        base.VisitStructure(structure);
        bool shouldStartClump = ((Node)structure).GetAttribute<bool>(NodeShouldStartClumpAttribute);
        foreach (var borderNode in structure.BorderNodes)
        {
            ((Node)(object)borderNode).AcceptVisitor(this);
            if (((Node)(object)borderNode).GetAttribute<bool>(NodeShouldStartClumpAttribute))
            {
                shouldStartClump = true;
            }
        }
        foreach (var diagram in structure.Diagrams)
        {
            ((Node)(object)diagram).AcceptVisitor(this);
            if (((Node)(object)diagram).GetAttribute<bool>(NodeShouldStartClumpAttribute))
            {
                shouldStartClump = true;
            }
        }
        ((Node)structure).SetAttribute<bool>(NodeShouldStartClumpAttribute, shouldStartClump);
    }
}
