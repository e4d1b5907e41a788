/*
 * Creates a legacy "This Application Reference" node on a diagram, sets its "isThisVIRef"
 * attribute to false, and returns its single terminal as an output typed as an application refnum.
 */
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.VI;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.NativeTarget.VI.Dfir
{
    public static class ThisApplicationReferenceConstantLegacyHelper
    {
        public static Terminal CreateThisApplicationReferenceGet(Diagram parentDiagram)
        {
            LegacyNode thisAppRefNode = LegacyNode.Create(parentDiagram, "This Application Reference", "fpRefConst", true, false, 1);
            Terminal refTerminal = thisAppRefNode.Terminals[0];
            refTerminal.Direction = Direction.Output;
            refTerminal.DataType = VITypes.ApplicationRefnum;
            thisAppRefNode.Attributes.Add("isThisVIRef", false);
            return refTerminal;
        }
    }
}
