using MongoDB.Bson;
using Newtonsoft.Json;
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
	/// <summary>
	/// Defines what kind of aggregation a tag wants
	/// </summary>
	public enum Aggregation
	{
		/// <summary>
		/// Do not aggregate tag
		/// </summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// Enable aggregation to be collected from tag
		/// </summary>
		[EnumMember(Value = "ENABLE")]
		Enable = 1,

		/// <summary>
		/// Disable aggregation to be collected from tag
		/// </summary>
		[EnumMember(Value = "DISABLE")]
		Disable = 2
	}

	/// <summary>
	/// The data type of the tag.
	/// </summary>
	public enum DataType
	{
		/// <summary>
		/// Not being used at the moment
		/// </summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// CTS will return this object as float
		/// </summary>
		[EnumMember(Value = "DOUBLE")]
		Double = 1,

		/// <summary>
		/// CTS will return this object as int32
		/// </summary>
		[EnumMember(Value = "INT")]
		Int = 2,

		/// <summary>
		/// CTS will return this object as string
		/// </summary>
		[EnumMember(Value = "STRING")]
		String = 3,

		/// <summary>
		/// CTS will return this object as bool
		/// </summary>
		[EnumMember(Value = "BOOLEAN")]
		Boolean = 4,

		/// <summary>
		/// CTS will return this object as uint64
		/// </summary>
		[EnumMember(Value = "U_INT64")]
		UInt64 = 5,

		/// <summary>
		/// CTS will return this object as DateTime
		/// </summary>
		[EnumMember(Value = "DATE_TIME")]
		DateTime = 6,
	}

	/// <summary>
	/// The type of retention the tag has.
	/// </summary>
	public enum RetentionType
	{
		/// <summary>
		/// This tags customized retention policy has not been set yet.  Uses the system wide default
		/// retention policies
		/// </summary>
		[EnumMember(Value = "NONE")]
		None = 0,

		/// <summary>
		/// The retention policy will be defined by the duration field
		/// </summary>
		[EnumMember(Value = "DURATION")]
		Duration = 1,

		/// <summary>
		/// The retention policy will be defined by the count field
		/// </summary>
		[EnumMember(Value = "COUNT")]
		Count = 2,

		/// <summary>
		/// The retention policy will be defined by the system wide permanent setting
		/// </summary>
		[EnumMember(Value = "PERMANENT")]
		Permanent = 3,
	}

	/// <summary>
	/// The sort order of tags.
	/// </summary>
	public enum SortOrder
	{
		/// <summary>
		/// Tags will be sorted in ascending order.
		/// </summary>
		[EnumMember(Value = "ASCENDING")]
		Ascending = 0,

		/// <summary>
		/// Tags will be sorted in descending order.
		/// </summary>
		[EnumMember(Value = "DESCENDING")]
		Descending = 1,
	}

	///<summary>Tag Fields that a ReadTags message can specify to include in the response.</summary>
	[Flags]
	public enum TagFields
	{
		///<summary>Indicates that the Keywords of the Tag should be included in the response.</summary>
		[EnumMember(Value = "KEYWORDS")]
		Keywords = 1,

		///<summary>Indicates that the Properties of the Tag should be included in the response.</summary>
		[EnumMember(Value = "PROPERTIES")]
		Properties = 2,

		///<summary>Indicates that the CollectAggregates property of the Tag should be included in the response (as part of the Properties)</summary>
		[EnumMember(Value = "COLLECT_AGGREGATES")]
		CollectAggregates = 4
	}
}
