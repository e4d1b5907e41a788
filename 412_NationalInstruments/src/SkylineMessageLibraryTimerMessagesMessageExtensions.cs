#define CODE_ANALYSIS

using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using MongoDB.Bson.Serialization.Attributes;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.TimerMessages;

/// <summary>
/// SuppressMessage for CA1050 takes effect only with CODE_ANALYSIS defined, which is done at the
/// top of this file, because the class sits in no namespace.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryTimerMessagesMessageExtensions
{
	/**
	<summary>
	Converts the generic message into a "TimerRegisterCallback" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TimerRegisterCallbackRoutedMessage ToTimerRegisterCallbackRoutedMessage ( this GenericMessage generic )
	{
		// The tested string ends in "RoutedMessage", unlike the shorter name in the summary. Only
		// the full class name matches.
		if ( generic.MessageName != "TimerRegisterCallbackRoutedMessage" ) return null;
		return new TimerRegisterCallbackRoutedMessage ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TimerUnregisterCallback" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TimerUnregisterCallbackRoutedMessage ToTimerUnregisterCallbackRoutedMessage ( this GenericMessage generic )
	{
		// The unregister message is matched by its full name, including the "RoutedMessage"
		// suffix.
		if ( generic.MessageName != "TimerUnregisterCallbackRoutedMessage" ) return null;
		return new TimerUnregisterCallbackRoutedMessage ( generic );
	}

	/**
	<summary>
	Converts the generic message into a "TimerCallbackResponse" message.
	If the generic message is not of this type, returns null.
	</summary>
	*/
	public static TimerCallbackResponseRoutedMessage ToTimerCallbackResponseRoutedMessage ( this GenericMessage generic )
	{
		// An exact, case-sensitive compare is used. A null generic throws instead of returning
		// null.
		if ( generic.MessageName != "TimerCallbackResponseRoutedMessage" ) return null;
		return new TimerCallbackResponseRoutedMessage ( generic );
	}
} // SkylineMessageLibraryTimerMessagesMessageExtensions
