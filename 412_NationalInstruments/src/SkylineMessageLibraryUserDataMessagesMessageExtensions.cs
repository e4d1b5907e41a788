#define CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages;

/// <summary>
/// Message conversion extension methods for the Skyline message library user data messages.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryUserDataMessagesMessageExtensions
{
	/// <summary>
	/// Converts a generic message to type UserDataCreateOrUpdateUserDataItemsRequest. Returns null if the message 
	/// name is incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataCreateOrUpdateUserDataItemsRequest ToUserDataCreateOrUpdateUserDataItemsRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The C# string == operator compares ordinally and case-sensitively, so
		// "userDataCreateOrUpdateUserDataItemsRequest" or a name with trailing spaces does not
		// match and the method returns null. A null generic is not checked here, so reading
		// MessageName on it throws NullReferenceException rather than returning null.
		if (generic.MessageName == "UserDataCreateOrUpdateUserDataItemsRequest")
		{
			// The typed message is built from the generic one only after the name check passes, so
			// its constructor can rely on the payload having this message's layout.
			return new UserDataCreateOrUpdateUserDataItemsRequest(generic);
		}
		// Null means the name did not match, so callers can try each conversion in turn and take
		// the first non-null result. A null MessageName also ends up here, because comparing it
		// with a literal is false.
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataCreateOrUpdateUserDataItemsResponse. Returns null if the message 
	/// name is incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataCreateOrUpdateUserDataItemsResponse ToUserDataCreateOrUpdateUserDataItemsResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// This literal must equal the name the response is sent under, character for character.
		// Renaming the type without changing this string would make every such message return
		// null.
		if (generic.MessageName == "UserDataCreateOrUpdateUserDataItemsResponse")
		{
			return new UserDataCreateOrUpdateUserDataItemsResponse(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataUpdateUserDataItemsRequest. Returns null if the message name is 
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataUpdateUserDataItemsRequest ToUserDataUpdateUserDataItemsRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// This request differs from the create-or-update request only in its name, so the two
		// literals must stay distinct. If they were the same, both conversions would accept the
		// same message.
		if (generic.MessageName == "UserDataUpdateUserDataItemsRequest")
		{
			return new UserDataUpdateUserDataItemsRequest(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataUpdateUserDataItemsResponse. Returns null if the message name is 
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataUpdateUserDataItemsResponse ToUserDataUpdateUserDataItemsResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The same ordinal, case-sensitive match applies here. A message carrying the request name
		// returns null here rather than producing a response.
		if (generic.MessageName == "UserDataUpdateUserDataItemsResponse")
		{
			return new UserDataUpdateUserDataItemsResponse(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataDeleteUserDataItemsRequest. Returns null if the message name is 
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataDeleteUserDataItemsRequest ToUserDataDeleteUserDataItemsRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// Only an exact match on the delete request name reaches the constructor, and every other
		// name falls through to null.
		if (generic.MessageName == "UserDataDeleteUserDataItemsRequest")
		{
			return new UserDataDeleteUserDataItemsRequest(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataDeleteUserDataItemsResponse. Returns null if the message name is 
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataDeleteUserDataItemsResponse ToUserDataDeleteUserDataItemsResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// This literal pairs with the delete request above and must stay in step with the name the
		// reply is sent under.
		if (generic.MessageName == "UserDataDeleteUserDataItemsResponse")
		{
			return new UserDataDeleteUserDataItemsResponse(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataQueryUserDataItemsRequest. Returns null if the message name is 
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataQueryUserDataItemsRequest ToUserDataQueryUserDataItemsRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// Query requests are matched by name alone, and the payload is not checked before it is
		// wrapped.
		if (generic.MessageName == "UserDataQueryUserDataItemsRequest")
		{
			return new UserDataQueryUserDataItemsRequest(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type UserDataQueryUserDataItemsResponse. Returns null if the message name is 
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserDataQueryUserDataItemsResponse ToUserDataQueryUserDataItemsResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// A message with an empty name never matches, so this method returns null for it.
		if (generic.MessageName == "UserDataQueryUserDataItemsResponse")
		{
			return new UserDataQueryUserDataItemsResponse(generic);
		}
		return null;
	}
}
