using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages
{
	/// <summary>
	/// The data type of a channel.
	/// </summary>
	public enum DataType
	{
		/// <summary>
		/// No data type.
		/// </summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// The measurements are floating point numbers.
		/// </summary>
		[EnumMember(Value = "DOUBLE")]
		Double = 1,

		/// <summary>
		/// The measurements are 32 bit integers.
		/// </summary>
		[EnumMember(Value = "INT")]
		Int = 2,

		/// <summary>
		/// The measurements are strings.
		/// </summary>
		[EnumMember(Value = "STRING")]
		String = 3,

		/// <summary>
		/// The measurements are boolean values.
		/// </summary>
		[EnumMember(Value = "BOOLEAN")]
		Boolean = 4,

		/// <summary>
		/// The measurements are unsigned 64 bit integers
		/// </summary>
		[EnumMember(Value = "U_INT64")]
		UInt64 = 5,

		/// <summary>
		/// The measurements are timestamps represented as unix time in milliseconds.
		/// </summary>
		[EnumMember(Value = "DATE_TIME")]
		DateTime = 6,
	}

	///<summary>Describes the data type of TDM channel, also known as TDMS property type. These values can be found in the TDM file under the channel properties.</summary>
	public enum TDMDataType
	{
		/// <summary>
		/// The measurements are whatever the default is that TDM reader uses.
		/// </summary>
		None = 0,

		/// <summary>
		/// The measurements are 8 bit integers.
		/// </summary>
		Int8 = 1,

		/// <summary>
		/// The measurements are 16 bit integers.
		/// </summary>
		Int16 = 2,

		/// <summary>
		/// The measurements are 32 bit integers.
		/// </summary>
		Int32 = 3,

		/// <summary>
		/// The measurements are 64 bit integers.
		/// </summary>
		Int64 = 4,

		/// <summary>
		/// The measurements are unsigned 8 bit integers.
		/// </summary>
		[EnumMember(Value = "UInt8")]
		Uint8 = 5,

		/// <summary>
		/// The measurements are unsigned 16 bit integers.
		/// </summary>
		[EnumMember(Value = "UInt16")]
		Uint16 = 6,

		/// <summary>
		/// The measurements are unsigned 32 bit integers.
		/// </summary>
		[EnumMember(Value = "UInt32")]
		Uint32 = 7,

		/// <summary>
		/// The measurements are unsigned 64 bit integers.
		/// </summary>
		[EnumMember(Value = "UInt64")]
		Uint64 = 8,

		/// <summary>
		/// The measurements are floating point numbers
		/// </summary>
		Float = 9,

		/// <summary>
		/// The measurements are floating point numbers
		/// </summary>
		Double = 10,

		/// <summary>
		/// The measurements are strings
		/// </summary>
		String = 32,

		/// <summary>
		/// The measurements are booleans
		/// </summary>
		Boolean = 33,

		/// <summary>
		/// The measurements are timestamps represented as unix time in milliseconds.
		/// </summary>
		DateTime = 68
	}
}
