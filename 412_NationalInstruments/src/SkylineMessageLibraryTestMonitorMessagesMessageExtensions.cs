#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages;

[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static partial class SkylineMessageLibraryTestMonitorMessagesMessageExtensions
{
	/**
	<summary>
	Converts the generic message into a "TestMonitor_CreateProducts_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorCreateProductsRequest ToTestMonitorCreateProductsRequest ( this GenericMessage generic )
	{
		// The check uses the class name, not the underscored name in the summary above. The string
		// comparison is exact and case-sensitive, so a sender using
		// "TestMonitor_CreateProducts_Request" gets null here. If generic is null, reading
		// MessageName throws rather than returning null.
		if ( generic.MessageName != "TestMonitorCreateProductsRequest" ) return null;
		// Each matching call builds a new typed wrapper around the same generic message. Calling
		// it twice gives two separate objects.
		return new TestMonitorCreateProductsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_CreateProducts_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorCreateProductsResponse ToTestMonitorCreateProductsResponse ( this GenericMessage generic )
	{
		// A null return only means the name differs. Callers can try the next converter in turn
		// without catching anything.
		if ( generic.MessageName != "TestMonitorCreateProductsResponse" ) return null;
		return new TestMonitorCreateProductsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_UpdateProducts_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorUpdateProductsRequest ToTestMonitorUpdateProductsRequest ( this GenericMessage generic )
	{
		// The literal must stay equal to the type name. If the class is renamed, every message
		// fails this test and the method returns null.
		if ( generic.MessageName != "TestMonitorUpdateProductsRequest" ) return null;
		return new TestMonitorUpdateProductsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_UpdateProducts_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorUpdateProductsResponse ToTestMonitorUpdateProductsResponse ( this GenericMessage generic )
	{
		// The compare uses the exact name, so this response never matches the request name checked
		// just above.
		if ( generic.MessageName != "TestMonitorUpdateProductsResponse" ) return null;
		return new TestMonitorUpdateProductsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_DeleteProducts_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorDeleteProductsRequest ToTestMonitorDeleteProductsRequest ( this GenericMessage generic )
	{
		// Delete requests follow the same rule: an exact, case-sensitive match on the class name,
		// otherwise null.
		if ( generic.MessageName != "TestMonitorDeleteProductsRequest" ) return null;
		return new TestMonitorDeleteProductsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_DeleteProducts_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorDeleteProductsResponse ToTestMonitorDeleteProductsResponse ( this GenericMessage generic )
	{
		// A name that differs only by a trailing space or by case also returns null.
		if ( generic.MessageName != "TestMonitorDeleteProductsResponse" ) return null;
		return new TestMonitorDeleteProductsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QueryProducts_V2_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryProductsV2Request ToTestMonitorQueryProductsV2Request ( this GenericMessage generic )
	{
		// The V2 name is a different string from any unversioned query name. A V1 product query
		// would not match here.
		if ( generic.MessageName != "TestMonitorQueryProductsV2Request" ) return null;
		return new TestMonitorQueryProductsV2Request ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QueryProducts_V2_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryProductsV2Response ToTestMonitorQueryProductsV2Response ( this GenericMessage generic )
	{
		// The V2 response is matched only by its full versioned name.
		if ( generic.MessageName != "TestMonitorQueryProductsV2Response" ) return null;
		return new TestMonitorQueryProductsV2Response ( generic );
	}
} // SkylineMessageLibraryTestMonitorMessagesMessageExtensions
