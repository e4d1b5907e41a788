/*
 * Names each kind of packed value by a one-byte code from 0 to 21; the byte backing type caps any
 * added code at 255.
 */
namespace NationalInstruments.PackedData
{
	/// <summary>
	/// Kinds of packed values.
	/// </summary>
	public enum AnyValue : byte
	{
		/// <summary>
		/// Zero means no value, and it is also the default of an unset AnyValue.
		/// </summary>
		NONE = 0,
		PackedBooleanValue = 1,
		PackedInt8Value = 2,
		PackedUInt8Value = 3,
		PackedInt16Value = 4,
		PackedUInt16Value = 5,
		PackedInt32Value = 6,
		PackedUInt32Value = 7,
		PackedInt64Value = 8,
		PackedUInt64Value = 9,
		PackedFloat32Value = 10,
		PackedFloat64Value = 11,
		PackedStringValue = 12,
		PackedComplexFloat32Value = 13,
		PackedComplexFloat64Value = 14,
		PackedPathValue = 15,
		PackedTimestampValue = 16,
		PackedBlittableArrayValue = 17,
		PackedArrayValue = 18,
		PackedClusterValue = 19,
		PackedVariantValue = 20,
		PackedWaveformValue = 21,
	}
}
