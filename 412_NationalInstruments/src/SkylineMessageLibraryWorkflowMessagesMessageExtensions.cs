#define CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages;

/// <summary>
/// Message conversion extension methods for the Skyline message library workflow messages.
/// </summary>
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryWorkflowMessagesMessageExtensions
{
	/// <summary>
	/// Converts a generic message to type WorkflowOfferToWorkRequest. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowOfferToWorkRequest ToWorkflowOfferToWorkRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The name must match exactly under ordinal comparison. A null generic throws here,
		// because MessageName is read before any other check.
		if (generic.MessageName == "WorkflowOfferToWorkRequest")
		{
			// The name check comes first, so the constructor only ever receives an offer-to-work
			// request.
			return new WorkflowOfferToWorkRequest(generic);
		}
		// Null signals a name mismatch, and callers should test for it before using the result.
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowOfferToWorkResponse. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowOfferToWorkResponse ToWorkflowOfferToWorkResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The request and response names differ only in their last word, and each conversion
		// accepts only its own.
		if (generic.MessageName == "WorkflowOfferToWorkResponse")
		{
			return new WorkflowOfferToWorkResponse(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowWorkCompleteRequest. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowWorkCompleteRequest ToWorkflowWorkCompleteRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// A work-complete request is accepted only under exactly this name, so renaming it on the
		// sending side breaks this conversion silently with null.
		if (generic.MessageName == "WorkflowWorkCompleteRequest")
		{
			return new WorkflowWorkCompleteRequest(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowWorkCompleteResponse. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowWorkCompleteResponse ToWorkflowWorkCompleteResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The same ordinal, case-sensitive comparison applies. Any mismatch returns null and never
		// throws.
		if (generic.MessageName == "WorkflowWorkCompleteResponse")
		{
			return new WorkflowWorkCompleteResponse(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowOfferToDecideRequest. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowOfferToDecideRequest ToWorkflowOfferToDecideRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The offer-to-decide request is recognised by this literal alone.
		if (generic.MessageName == "WorkflowOfferToDecideRequest")
		{
			return new WorkflowOfferToDecideRequest(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowOfferToDecideResponse. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowOfferToDecideResponse ToWorkflowOfferToDecideResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// This string must stay aligned with the name the decide response is published under.
		if (generic.MessageName == "WorkflowOfferToDecideResponse")
		{
			return new WorkflowOfferToDecideResponse(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowDecisionMadeRequest. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowDecisionMadeRequest ToWorkflowDecisionMadeRequest(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// Only an exact match reaches the typed constructor, and all other names fall through to
		// null.
		if (generic.MessageName == "WorkflowDecisionMadeRequest")
		{
			return new WorkflowDecisionMadeRequest(generic);
		}
		return null;
	}
	/// <summary>
	/// Converts a generic message to type WorkflowDecisionMadeResponse. Returns null if the message name is <br />
	/// incorrect.
	/// </summary>
	/// <param name="generic">The message to be converted.</param>
	/// <returns>The message converted to its native type. Null if the message name is incorrect.</returns>
	public static WorkflowDecisionMadeResponse ToWorkflowDecisionMadeResponse(this NationalInstruments.Skyline.MessageBus.GenericMessage generic)
	{
		// The decision-made response follows the same rule: an exact ordinal name match, otherwise
		// null.
		if (generic.MessageName == "WorkflowDecisionMadeResponse")
		{
			return new WorkflowDecisionMadeResponse(generic);
		}
		return null;
	}
}
