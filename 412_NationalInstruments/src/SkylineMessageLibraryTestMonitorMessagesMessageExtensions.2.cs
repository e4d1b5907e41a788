#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages;

public static partial class SkylineMessageLibraryTestMonitorMessagesMessageExtensions
{
	/**
	<summary>
	Converts the generic message into a "TestMonitor_CreateTestResults_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorCreateTestResultsRequest ToTestMonitorCreateTestResultsRequest ( this GenericMessage generic )
	{
		// The name check comes first, so the typed constructor only ever sees a message carrying
		// this exact class name.
		if ( generic.MessageName != "TestMonitorCreateTestResultsRequest" ) return null;
		return new TestMonitorCreateTestResultsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_CreateTestResults_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorCreateTestResultsResponse ToTestMonitorCreateTestResultsResponse ( this GenericMessage generic )
	{
		// The name tested is "TestMonitorCreateTestResultsResponse", not the underscored form in
		// the summary.
		if ( generic.MessageName != "TestMonitorCreateTestResultsResponse" ) return null;
		return new TestMonitorCreateTestResultsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_UpdateTestResults_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorUpdateTestResultsRequest ToTestMonitorUpdateTestResultsRequest ( this GenericMessage generic )
	{
		// Every converter here shares the same rule. A null generic throws on MessageName, and a
		// mismatch returns null.
		if ( generic.MessageName != "TestMonitorUpdateTestResultsRequest" ) return null;
		return new TestMonitorUpdateTestResultsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_UpdateTestResults_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorUpdateTestResultsResponse ToTestMonitorUpdateTestResultsResponse ( this GenericMessage generic )
	{
		// Matching is ordinal and case-sensitive against the C# type name.
		if ( generic.MessageName != "TestMonitorUpdateTestResultsResponse" ) return null;
		return new TestMonitorUpdateTestResultsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_DeleteResults_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorDeleteResultsRequest ToTestMonitorDeleteResultsRequest ( this GenericMessage generic )
	{
		// The name drops "Test" ("DeleteResults", not "DeleteTestResults"), and the literal keeps
		// that form. Adding "Test" would stop every match.
		if ( generic.MessageName != "TestMonitorDeleteResultsRequest" ) return null;
		return new TestMonitorDeleteResultsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_DeleteResults_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorDeleteResultsResponse ToTestMonitorDeleteResultsResponse ( this GenericMessage generic )
	{
		// The response keeps the same "DeleteResults" naming as its request, and the match is
		// exact.
		if ( generic.MessageName != "TestMonitorDeleteResultsResponse" ) return null;
		return new TestMonitorDeleteResultsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QueryResults_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryResultsRequest ToTestMonitorQueryResultsRequest ( this GenericMessage generic )
	{
		// The unversioned query name is separate from the V2 name checked further down. Each
		// converter accepts only its own name.
		if ( generic.MessageName != "TestMonitorQueryResultsRequest" ) return null;
		return new TestMonitorQueryResultsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QueryResults_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryResultsResponse ToTestMonitorQueryResultsResponse ( this GenericMessage generic )
	{
		// A V2 response never matches here, because the literal has no "V2".
		if ( generic.MessageName != "TestMonitorQueryResultsResponse" ) return null;
		return new TestMonitorQueryResultsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QueryResults_V2_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryResultsV2Request ToTestMonitorQueryResultsV2Request ( this GenericMessage generic )
	{
		// The V2 request is matched by its full name, including "V2".
		if ( generic.MessageName != "TestMonitorQueryResultsV2Request" ) return null;
		return new TestMonitorQueryResultsV2Request ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QueryResults_V2_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryResultsV2Response ToTestMonitorQueryResultsV2Response ( this GenericMessage generic )
	{
		// The V2 response is matched by its full name and returns null otherwise.
		if ( generic.MessageName != "TestMonitorQueryResultsV2Response" ) return null;
		return new TestMonitorQueryResultsV2Response ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorSendResultEmailRoutedMessage" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorSendResultEmailRoutedMessage ToTestMonitorSendResultEmailRoutedMessage ( this GenericMessage generic )
	{
		// The summary and the literal use the same name here. The check is still an exact string
		// compare.
		if ( generic.MessageName != "TestMonitorSendResultEmailRoutedMessage" ) return null;
		return new TestMonitorSendResultEmailRoutedMessage ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorResultsCreatedBroadcast" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorResultsCreatedBroadcast ToTestMonitorResultsCreatedBroadcast ( this GenericMessage generic )
	{
		// A broadcast converts the same way as a request. A new typed object is made only when the
		// names match exactly.
		if ( generic.MessageName != "TestMonitorResultsCreatedBroadcast" ) return null;
		return new TestMonitorResultsCreatedBroadcast ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorResultsUpdatedBroadcast" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorResultsUpdatedBroadcast ToTestMonitorResultsUpdatedBroadcast ( this GenericMessage generic )
	{
		// The updated broadcast is told apart from the created and deleted ones only by this exact
		// string.
		if ( generic.MessageName != "TestMonitorResultsUpdatedBroadcast" ) return null;
		return new TestMonitorResultsUpdatedBroadcast ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorResultsDeletedBroadcast" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorResultsDeletedBroadcast ToTestMonitorResultsDeletedBroadcast ( this GenericMessage generic )
	{
		if ( generic.MessageName != "TestMonitorResultsDeletedBroadcast" ) return null;
		// A mismatch returns null, so a handler can probe the three result broadcasts one after
		// another.
		return new TestMonitorResultsDeletedBroadcast ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRepairPathsRequest" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRepairPathsRequest ToTestMonitorRepairPathsRequest ( this GenericMessage generic )
	{
		// The name check is exact and case-sensitive, and a null generic throws.
		if ( generic.MessageName != "TestMonitorRepairPathsRequest" ) return null;
		return new TestMonitorRepairPathsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRepairPathsResponse" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRepairPathsResponse ToTestMonitorRepairPathsResponse ( this GenericMessage generic )
	{
		// The repair-paths response is matched by its full class name.
		if ( generic.MessageName != "TestMonitorRepairPathsResponse" ) return null;
		return new TestMonitorRepairPathsResponse ( generic );
	}
} // SkylineMessageLibraryTestMonitorMessagesMessageExtensions
