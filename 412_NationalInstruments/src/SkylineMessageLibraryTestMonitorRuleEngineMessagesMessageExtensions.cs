#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorRuleEngineMessages;

/// <summary>
/// The class is in the global namespace, so CA1050 is suppressed. SuppressMessage is compiled in
/// only when CODE_ANALYSIS is defined, which is why the file defines it at the top.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryTestMonitorRuleEngineMessagesMessageExtensions
{
	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_CreateRule_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineCreateRuleRequest ToTestMonitorRuleEngineCreateRuleRequest ( this GenericMessage generic )
	{
		// The literal is the class name, without the underscores shown in the summary. Sending the
		// underscored form returns null.
		if ( generic.MessageName != "TestMonitorRuleEngineCreateRuleRequest" ) return null;
		return new TestMonitorRuleEngineCreateRuleRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_CreateRule_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineCreateRuleResponse ToTestMonitorRuleEngineCreateRuleResponse ( this GenericMessage generic )
	{
		// The check is exact and case-sensitive. A null generic throws when MessageName is read.
		if ( generic.MessageName != "TestMonitorRuleEngineCreateRuleResponse" ) return null;
		return new TestMonitorRuleEngineCreateRuleResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_UpdateRule_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineUpdateRuleRequest ToTestMonitorRuleEngineUpdateRuleRequest ( this GenericMessage generic )
	{
		// A null result means only that the name differs, so callers can chain converters.
		if ( generic.MessageName != "TestMonitorRuleEngineUpdateRuleRequest" ) return null;
		return new TestMonitorRuleEngineUpdateRuleRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_UpdateRule_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineUpdateRuleResponse ToTestMonitorRuleEngineUpdateRuleResponse ( this GenericMessage generic )
	{
		// Each match builds a new typed response around the generic message.
		if ( generic.MessageName != "TestMonitorRuleEngineUpdateRuleResponse" ) return null;
		return new TestMonitorRuleEngineUpdateRuleResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_ToggleRules_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineToggleRulesRequest ToTestMonitorRuleEngineToggleRulesRequest ( this GenericMessage generic )
	{
		// "ToggleRules" is plural, as in the type name. A singular "ToggleRule" would not match.
		if ( generic.MessageName != "TestMonitorRuleEngineToggleRulesRequest" ) return null;
		return new TestMonitorRuleEngineToggleRulesRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_ToggleRules_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineToggleRulesResponse ToTestMonitorRuleEngineToggleRulesResponse ( this GenericMessage generic )
	{
		// The toggle response is matched by its full, exact name.
		if ( generic.MessageName != "TestMonitorRuleEngineToggleRulesResponse" ) return null;
		return new TestMonitorRuleEngineToggleRulesResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_GetRule_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineGetRuleRequest ToTestMonitorRuleEngineGetRuleRequest ( this GenericMessage generic )
	{
		// "GetRule" is singular, unlike the plural query and delete names. The literal must follow
		// the type name exactly.
		if ( generic.MessageName != "TestMonitorRuleEngineGetRuleRequest" ) return null;
		return new TestMonitorRuleEngineGetRuleRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_GetRule_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineGetRuleResponse ToTestMonitorRuleEngineGetRuleResponse ( this GenericMessage generic )
	{
		// Returns null for any name but this one.
		if ( generic.MessageName != "TestMonitorRuleEngineGetRuleResponse" ) return null;
		return new TestMonitorRuleEngineGetRuleResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_QueryRules_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineQueryRulesRequest ToTestMonitorRuleEngineQueryRulesRequest ( this GenericMessage generic )
	{
		// The query name is plural ("QueryRules") and matched exactly.
		if ( generic.MessageName != "TestMonitorRuleEngineQueryRulesRequest" ) return null;
		return new TestMonitorRuleEngineQueryRulesRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_QueryRules_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineQueryRulesResponse ToTestMonitorRuleEngineQueryRulesResponse ( this GenericMessage generic )
	{
		// The name is compared ordinally, so differences in case return null.
		if ( generic.MessageName != "TestMonitorRuleEngineQueryRulesResponse" ) return null;
		return new TestMonitorRuleEngineQueryRulesResponse ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_DeleteRules_Request" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineDeleteRulesRequest ToTestMonitorRuleEngineDeleteRulesRequest ( this GenericMessage generic )
	{
		// The delete request is matched by its exact plural name.
		if ( generic.MessageName != "TestMonitorRuleEngineDeleteRulesRequest" ) return null;
		return new TestMonitorRuleEngineDeleteRulesRequest ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TestMonitorRuleEngine_DeleteRules_Response" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TestMonitorRuleEngineDeleteRulesResponse ToTestMonitorRuleEngineDeleteRulesResponse ( this GenericMessage generic )
	{
		// A mismatch returns null, and a match gives a new typed response.
		if ( generic.MessageName != "TestMonitorRuleEngineDeleteRulesResponse" ) return null;
		return new TestMonitorRuleEngineDeleteRulesResponse ( generic );
	}
} // SkylineMessageLibraryTestMonitorRuleEngineMessagesMessageExtensions
