/*
 * Decides whether two types are compatible by stripping non-encapsulated type definitions from
 * both and accepting them at once if they then match; otherwise it walks both types pairwise with
 * the base equality checker. During the walk, two reference classes that both carry refnum
 * attributes with the same refnum or tag are treated as matching.
 */
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    internal sealed class DefaultDataCompatibilityTypeWalker : CheckValriTorEqualityBase
    {
        public static bool AreTypesCompatible(ValriTor firstType, ValriTor secondType)
        {
            // Stripping first lets a type and that type wrapped in a non-encapsulated type
            // definition pass the quick equality check below.
            firstType = TypeDefinitionDataHelpers.RemoveAllNonEncapsulatedTypeDefinitions(firstType);
            secondType = TypeDefinitionDataHelpers.RemoveAllNonEncapsulatedTypeDefinitions(secondType);
            if (firstType == secondType)
            {
                return true;
            }

            DefaultDataCompatibilityTypeWalker walker = new DefaultDataCompatibilityTypeWalker();
            walker.BeginWalk(firstType, secondType);

            return walker.Equal;
        }

        public override void VisitDualAttributed(VisitedValriTor type1, VisitedValriTor type2)
        {
            // Returning without calling the base skips its attribute comparison for this pair.
            if (type1.VisitedType.IsReferenceClass() && type2.VisitedType.IsReferenceClass() && type1.VisitedType.HasRefnumAttribute() && type2.VisitedType.HasRefnumAttribute() && type1.VisitedType.GetRefnumOrTag() == type2.VisitedType.GetRefnumOrTag())
            {
                return;
            }

            base.VisitDualAttributed(type1, type2);
        }
    }
}
