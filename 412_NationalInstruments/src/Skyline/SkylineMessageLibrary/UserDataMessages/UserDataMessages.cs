using MongoDB.Bson;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages
{
		///<summary>The fields in a user data message.</summary>
		public enum UserDataItemField
		{
			///<summary>Indicates this field stores the user data item id.</summary>
			[EnumMember(Value = "ID")]
			Id = 0,

			///<summary>Indicates this field stores the trace user data item user.</summary>
			[EnumMember(Value = "USER")]
			User = 1,

			///<summary>Indicates this field stores the trace user data item application.</summary>
			[EnumMember(Value = "APPLICATION")]
			Application = 2,

			///<summary>Indicates this field stores the trace user data item category.</summary>
			[EnumMember(Value = "CATEGORY")]
			Category = 3,

			///<summary>Indicates this field stores the trace user data item name.</summary>
			[EnumMember(Value = "NAME")]
			Name = 4,

			///<summary>Indicates this field stores the trace user data item value.</summary>
			[EnumMember(Value = "VALUE")]
			Value = 5,

			///<summary>Indicates this field stores the trace user data item visible to others setting.</summary>
			[EnumMember(Value = "VISIBLE_TO_OTHERS")]
			VisibleToOthers = 6,

			///<summary>Indicates this field stores the trace user data item revision.</summary>
			[EnumMember(Value = "REVISION")]
			Revision = 7,

			///<summary>Indicates this field stores the trace user data item creation time.</summary>
			[EnumMember(Value = "CREATED_AT")]
			CreatedAt = 8,

			///<summary>Indicates this field stores the trace user data item update time.</summary>
			[EnumMember(Value = "UPDATED_AT")]
			UpdatedAt = 9
		}

		///<summary>The comparison to apply with the value in a query.</summary>
		public enum QueryOperation
		{
			///<summary>Indicates that the field should equal the value in the query</summary>
			[EnumMember(Value = "EQUAL")]
			Equal = 0,

			///<summary>Indicates that the field should not equal the value in the query</summary>
			[EnumMember(Value = "NOT_EQUAL")]
			NotEqual = 1,

			///<summary>Indicates that the field should be less than the value in the query</summary>
			[EnumMember(Value = "LESS_THAN")]
			LessThan = 2,

			///<summary>Indicates that the field should be greater than the value in the query</summary>
			[EnumMember(Value = "GREATER_THAN")]
			GreaterThan = 3,

			///<summary>Indicates that the field should be less than or equal to the value in the query</summary>
			[EnumMember(Value = "LESS_THAN_OR_EQUAL")]
			LessThanOrEqual = 4,
			///<summary>Indicates that the field should be greater than or equal to the value in the query</summary>
			[EnumMember(Value = "GREATER_THAN_OR_EQUAL")]
			GreaterThanOrEqual = 5
		}

		///<summary>The fields by which a user data query result could be sorted.</summary>
		public enum UserDataItemSortField
		{
			///<summary>Indicates that the results should be sorted by ID.</summary>
			[EnumMember(Value = "ID")]
			Id = 0,

			///<summary>Indicates that the results should be sorted by User.</summary>
			[EnumMember(Value = "USER")]
			User = 1,

			///<summary>Indicates that the results should be sorted by Application.</summary>
			[EnumMember(Value = "APPLICATION")]
			Application = 2,

			///<summary>Indicates that the results should be sorted by Category.</summary>
			[EnumMember(Value = "CATEGORY")]
			Category = 3,

			///<summary>Indicates that the results should be sorted by Name.</summary>
			[EnumMember(Value = "NAME")]
			Name = 4,

			///<summary>Indicates that the results should be sorted by Visible To Others.</summary>
			[EnumMember(Value = "VISIBLE_TO_OTHERS")]
			VisibleToOthers = 5,

			///<summary>Indicates that the results should be sorted by Revision.</summary>
			[EnumMember(Value = "REVISION")]
			Revision = 6,

			///<summary>Indicates that the results should be sorted by Created at Column.</summary>
			[EnumMember(Value = "CREATED_AT")]
			CreatedAt = 7,

			///<summary>Indicates that the results should be sorted by Updated at column.</summary>
			[EnumMember(Value = "UPDATED_AT")]
			UpdatedAt = 8
		}
	}
