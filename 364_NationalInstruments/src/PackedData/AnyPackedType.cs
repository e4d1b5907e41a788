namespace NationalInstruments.PackedData
{
	/// <summary>
	/// Kinds of packed types.
	/// </summary>
	public enum AnyPackedType : byte
	{
		/// <summary>
		/// Zero is the FlatBuffers union tag for no type.
		/// </summary>
		NONE = 0,
		PackedScalarType = 1,
		PackedArrayType = 2,
		PackedClusterType = 3,
	}
}
