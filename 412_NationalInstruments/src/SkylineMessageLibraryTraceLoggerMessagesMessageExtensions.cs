#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TraceLoggerMessages;

/// <summary>
/// CA1050 is suppressed for this namespace-less class. The suppression holds only because
/// CODE_ANALYSIS is defined above.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryTraceLoggerMessagesMessageExtensions
{
	/**
	<summary>
	Converts the generic message into a "TraceLoggerStoreEntries" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerStoreEntriesRoutedMessage ToTraceLoggerStoreEntriesRoutedMessage ( this GenericMessage generic )
	{
		// The literal is the full type name with "RoutedMessage". The short summary name would
		// return null.
		if ( generic.MessageName != "TraceLoggerStoreEntriesRoutedMessage" ) return null;
		return new TraceLoggerStoreEntriesRoutedMessage ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLoggerRegisterTracePoint" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerRegisterTracePointRoutedMessage ToTraceLoggerRegisterTracePointRoutedMessage ( this GenericMessage generic )
	{
		// Only the full routed-message name matches.
		if ( generic.MessageName != "TraceLoggerRegisterTracePointRoutedMessage" ) return null;
		return new TraceLoggerRegisterTracePointRoutedMessage ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLogger_TracePointList_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerTracePointListRequest ToTraceLoggerTracePointListRequest ( this GenericMessage generic )
	{
		// The check uses the class name without underscores.
		if ( generic.MessageName != "TraceLoggerTracePointListRequest" ) return null;
		return new TraceLoggerTracePointListRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLogger_TracePointList_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerTracePointListResponse ToTraceLoggerTracePointListResponse ( this GenericMessage generic )
	{
		// Returns null unless the name is exactly this string.
		if ( generic.MessageName != "TraceLoggerTracePointListResponse" ) return null;
		return new TraceLoggerTracePointListResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLogger_Command_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerCommandRequest ToTraceLoggerCommandRequest ( this GenericMessage generic )
	{
		// The command request is matched by its exact, case-sensitive name.
		if ( generic.MessageName != "TraceLoggerCommandRequest" ) return null;
		return new TraceLoggerCommandRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLogger_Command_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerCommandResponse ToTraceLoggerCommandResponse ( this GenericMessage generic )
	{
		// Each match wraps the generic message in a new typed response.
		if ( generic.MessageName != "TraceLoggerCommandResponse" ) return null;
		return new TraceLoggerCommandResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLoggerPublish" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerBroadcastTracePointsRoutedMessage ToTraceLoggerBroadcastTracePointsRoutedMessage ( this GenericMessage generic )
	{
		// The summary's name differs from the string tested. Only
		// "TraceLoggerBroadcastTracePointsRoutedMessage" matches.
		if ( generic.MessageName != "TraceLoggerBroadcastTracePointsRoutedMessage" ) return null;
		return new TraceLoggerBroadcastTracePointsRoutedMessage ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLoggerSnapshotPublish" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerSnapshotBroadcast ToTraceLoggerSnapshotBroadcast ( this GenericMessage generic )
	{
		// Likewise, the match is on "TraceLoggerSnapshotBroadcast", not the name in the summary.
		if ( generic.MessageName != "TraceLoggerSnapshotBroadcast" ) return null;
		return new TraceLoggerSnapshotBroadcast ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLogger_GetIsCeipEnabled_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerGetIsCeipEnabledRequest ToTraceLoggerGetIsCeipEnabledRequest ( this GenericMessage generic )
	{
		// The string is the class name, not the underscored summary form.
		if ( generic.MessageName != "TraceLoggerGetIsCeipEnabledRequest" ) return null;
		return new TraceLoggerGetIsCeipEnabledRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TraceLogger_GetIsCeipEnabled_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TraceLoggerGetIsCeipEnabledResponse ToTraceLoggerGetIsCeipEnabledResponse ( this GenericMessage generic )
	{
		// An exact match is required, otherwise null is returned. A null generic throws.
		if ( generic.MessageName != "TraceLoggerGetIsCeipEnabledResponse" ) return null;
		return new TraceLoggerGetIsCeipEnabledResponse ( generic );
	}
} // SkylineMessageLibraryTraceLoggerMessagesMessageExtensions
