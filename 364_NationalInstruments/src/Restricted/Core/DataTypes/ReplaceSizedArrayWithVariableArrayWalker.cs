/*
 * Deep-copies a type with every copy option on, turning each sized array it meets into a
 * variable-size array of the same element type and rank, then adds the copy to the type table
 * through the original type's factory.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
    internal class ReplaceSizedArrayWithVariableArrayWalker : DeepCopyTypeTableEntryWalker
    {
        private ReplaceSizedArrayWithVariableArrayWalker()
            : base(true, true)
        {
        }

        #region TransformTypeTableEntryWalker overrides
        public override void VisitSizedArray(VisitedValriTor type)
        {
            // The sized array is replaced before base handling, so the copy is made from the
            // variable-size array with the same element type and rank.
            var copiedType = type.VisitedType.GetElementType().MakeArray(type.VisitedType.GetRank());
            base.VisitSizedArray(new VisitedValriTor(copiedType));
        }
        #endregion TransformTypeTableEntryWalker overrides

        public static ValriTor DeepCopyForReplaceSizedArrayWithVariableArray(ValriTor type)
        {
            var walker = new ReplaceSizedArrayWithVariableArrayWalker();
            // A fresh ValriTor over the same entry starts the walk at the entry itself.
            var typeForWalk = new ValriTor(type.TypeTableEntry);
            typeForWalk.AcceptVisitor(walker);
            // Unlike the base deep-copy helpers, the copy is added to the type table here.
            return type.Factory.AddTypeTableEntry(walker.GetCopiedEntry());
        }
    }
}
