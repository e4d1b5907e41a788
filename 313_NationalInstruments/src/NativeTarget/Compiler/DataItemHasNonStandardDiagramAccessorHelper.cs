using System;

using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler
{
	/// <summary>
	/// Class wrapping up the accessor on the DataItem.
	/// </summary>
	public static class DataItemHasNonStandardDiagramAccessorHelper
	{
		/// <summary>
		/// Attribute descriptor for the flag that tells whether the parent diagram
		/// of a DataItem has a non-standard data accessor.
		/// </summary>
		private static readonly AttributeDescriptor _tokenName = new AttributeDescriptor("NationalInstruments.NativeTarget.Compiler.DataItemHasNonStandardDiagramAccessor", true);

		/// <summary>
		/// Gets whether the parent diagram of the dataItem has a non-standard data accessor.
		/// </summary>
		/// <param name="dataItem">The data item.</param>
		/// <returns>True if the flag has been set on the dataItem, false otherwise.</returns>
		public static bool GetDataItemHasNonStandardDiagramAccessor(this DataItem dataItem)
		{
			// The flag lives in a sparse attribute token on the item's DfirRoot, so items from
			// different roots never share it.
			var targetDfir = dataItem.DfirRoot;
			// The existence check comes first so that reading the flag never creates the token; a
			// root that was never tagged reads as false.
			if(!targetDfir.HasNamedBaseAttributeToken(_tokenName))
			{
				return false;
			} 
			var hasStandardAccessor = targetDfir.GetOrCreateNamedSparseAttributeToken<bool>(_tokenName).GetAttribute(dataItem);

			return hasStandardAccessor;
		}

		/// <summary>
		/// Sets the boolean on the dataItem if the parent diagram has a non-standard data accessor
		/// </summary>
		/// <param name="dataItem">The data item to attach the flag to.</param>
		/// <param name="value">The value of the flag.</param>
		public static void SetDataItemHasNonStandardDiagramAccessor(this DataItem dataItem, bool value)
		{
			// Writing creates the token on first use, and only then can the getter see a stored
			// value.
			dataItem.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(_tokenName).SetAttribute(dataItem, value);
		}
	}
}
