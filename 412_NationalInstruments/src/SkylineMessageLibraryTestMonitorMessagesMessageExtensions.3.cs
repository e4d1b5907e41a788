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
	Converts the generic message into a "TestMonitor_CreateTestSteps_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorCreateTestStepsRequest ToTestMonitorCreateTestStepsRequest ( this GenericMessage generic )
	{
		// The compare uses the class name, not the underscored summary name. A mismatch returns
		// null.
		if ( generic.MessageName != "TestMonitorCreateTestStepsRequest" ) return null;
		return new TestMonitorCreateTestStepsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_CreateTestSteps_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorCreateTestStepsResponse ToTestMonitorCreateTestStepsResponse ( this GenericMessage generic )
	{
		// Only this exact, case-sensitive string produces the typed response.
		if ( generic.MessageName != "TestMonitorCreateTestStepsResponse" ) return null;
		return new TestMonitorCreateTestStepsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_UpdateTestSteps_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorUpdateTestStepsRequest ToTestMonitorUpdateTestStepsRequest ( this GenericMessage generic )
	{
		// If generic is null, reading MessageName throws instead of returning null.
		if ( generic.MessageName != "TestMonitorUpdateTestStepsRequest" ) return null;
		return new TestMonitorUpdateTestStepsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_UpdateTestSteps_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorUpdateTestStepsResponse ToTestMonitorUpdateTestStepsResponse ( this GenericMessage generic )
	{
		// Each successful call wraps the generic message in a fresh typed instance.
		if ( generic.MessageName != "TestMonitorUpdateTestStepsResponse" ) return null;
		return new TestMonitorUpdateTestStepsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_DeleteSteps_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorDeleteStepsRequest ToTestMonitorDeleteStepsRequest ( this GenericMessage generic )
	{
		// The step delete name drops "Test" ("DeleteSteps"), and the literal must keep that form
		// to match.
		if ( generic.MessageName != "TestMonitorDeleteStepsRequest" ) return null;
		return new TestMonitorDeleteStepsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_DeleteSteps_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorDeleteStepsResponse ToTestMonitorDeleteStepsResponse ( this GenericMessage generic )
	{
		// The delete-steps response is matched by its exact name.
		if ( generic.MessageName != "TestMonitorDeleteStepsResponse" ) return null;
		return new TestMonitorDeleteStepsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QuerySteps_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryStepsRequest ToTestMonitorQueryStepsRequest ( this GenericMessage generic )
	{
		// The unversioned query is checked separately from V2. A V2 name does not match here.
		if ( generic.MessageName != "TestMonitorQueryStepsRequest" ) return null;
		return new TestMonitorQueryStepsRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QuerySteps_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryStepsResponse ToTestMonitorQueryStepsResponse ( this GenericMessage generic )
	{
		// Returns null for any name but this one, including the V2 response.
		if ( generic.MessageName != "TestMonitorQueryStepsResponse" ) return null;
		return new TestMonitorQueryStepsResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QuerySteps_V2_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryStepsV2Request ToTestMonitorQueryStepsV2Request ( this GenericMessage generic )
	{
		// The full versioned name, including "V2", is needed to match.
		if ( generic.MessageName != "TestMonitorQueryStepsV2Request" ) return null;
		return new TestMonitorQueryStepsV2Request ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitor_QuerySteps_V2_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorQueryStepsV2Response ToTestMonitorQueryStepsV2Response ( this GenericMessage generic )
	{
		// An exact match is required, otherwise the result is null.
		if ( generic.MessageName != "TestMonitorQueryStepsV2Response" ) return null;
		return new TestMonitorQueryStepsV2Response ( generic );
	}
} // SkylineMessageLibraryTestMonitorMessagesMessageExtensions
