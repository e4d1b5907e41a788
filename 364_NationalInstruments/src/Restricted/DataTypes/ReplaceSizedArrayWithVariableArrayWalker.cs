using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	// Walk a type. Make a copy of the type and replace any sized arrays in the copy
	// with variable arrays. Return the new type. A temporary TypeTableEntry is
	// used to generate the copies.
	internal class ReplaceSizedArrayWithVariableArrayWalker : DeepCopyTypeTableEntryWalker
	{
		/// <summary>
		/// Copies generic definitions, named types and entries already in the table, like a full
		/// deep copy.
		/// </summary>
		private ReplaceSizedArrayWithVariableArrayWalker() : base(true, true, true)
		{
		}

		public override void VisitSizedArray(VisitedValriTor type)
		{
			// Keeps the element type and rank but drops the fixed size. For example, a sized 2-D
			// array becomes a 2-D variable array.
			var variableArrayType = type.VisitedType.GetElementType().MakeArray(type.VisitedType.GetRank());
			// Do not copy the array dimension.
			base.VisitSizedArray(new VisitedValriTor(variableArrayType));
		}

		public static ValriTor DeepCopyForReplaceSizedArrayWithVariableArray(ValriTor type)
		{
			var walker = new ReplaceSizedArrayWithVariableArrayWalker();
			(new ValriTor(type.TypeTableEntry)).AcceptVisitor(walker);
			// The copy is only registered in the factory's table once the whole walk has finished.
			return type.Factory.AddTypeTableEntry(walker.GetCopiedEntry());
		}

	}
}
