#define CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.User.UserMessages;

/// <summary>
/// Message conversion extension methods for the User message library User Messages.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class UserUserMessageLibraryMessagesMessageExtensions
{
	/// <summary>
	/// Converts a generic message to type UserMessageBroadcast. Returns null if the message name is incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static UserMessageBroadcast ToUserMessageBroadcast(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The match is exact and case-sensitive. Any other name, including one from another
		// message library, returns null.
		if (generic.MessageName == "UserMessageBroadcast")
		{
			// Only messages named "UserMessageBroadcast" reach this constructor.
			return new UserMessageBroadcast(generic);
		}
		return null;
	}
}
