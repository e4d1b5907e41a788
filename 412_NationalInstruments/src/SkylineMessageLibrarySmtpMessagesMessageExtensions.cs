/*
 * Turns an untyped GenericMessage from the message bus into one of the typed SMTP message classes,
 * with one extension method per message kind. Every method follows the same two steps: compare the
 * message's MessageName with one exact literal, then either return null or pass the generic
 * message to the matching typed constructor. The methods share no state and need no call order, so
 * a caller can try several in turn and keep the first non-null result.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.SmtpMessages;
using System.Diagnostics.CodeAnalysis;

// ReSharper disable once CheckNamespace; Generated public accessor stubs are expected to be in the global namespace
[SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibrarySmtpMessagesMessageExtensions
    {
    /// <summary>
    /// The literal tested is the same text as the returned type's name, so adding a message kind
    /// means copying this pattern with a new literal and type; a mismatch between the two would
    /// make the method always return null.
    /// </summary>
    public static SmtpSendTemplatedEmailToAddressGroupsRoutedMessage ToSmtpSendTemplatedEmailToAddressGroupsRoutedMessage(
        this GenericMessage generic)
    {
        // The comparison is C# string inequality, which is ordinal and case-sensitive, so a name
        // differing only in case, or with extra whitespace, yields null rather than an exception;
        // a null generic throws here because MessageName is read before any check.
        if (generic.MessageName != "SmtpSendTemplatedEmailToAddressGroupsRoutedMessage") return null;
        // Reached only when the name matches exactly, so the typed constructor never sees a
        // message of another kind through this method.
        return new SmtpSendTemplatedEmailToAddressGroupsRoutedMessage(generic);
    }

    public static SmtpSendEmailToAddressGroupRoutedMessage ToSmtpSendEmailToAddressGroupRoutedMessage(
        this GenericMessage generic)
    {
        // For example, a message named "SmtpSendTemplatedEmailToAddressGroupsRoutedMessage"
        // returns null here even though the name shares its prefix, because only exact equality
        // passes.
        if (generic.MessageName != "SmtpSendEmailToAddressGroupRoutedMessage") return null;
        return new SmtpSendEmailToAddressGroupRoutedMessage(generic);
    }

    /// <summary>
    /// Requests and their responses are separate kinds with distinct names, so a response must be
    /// converted with its own method; calling the request method on it returns null.
    /// </summary>
    public static SmtpSendTestEmailRequest ToSmtpSendTestEmailRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpSendTestEmailRequest") return null;
        return new SmtpSendTestEmailRequest(generic);
    }

    public static SmtpSendTestEmailResponse ToSmtpSendTestEmailResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpSendTestEmailResponse") return null;
        return new SmtpSendTestEmailResponse(generic);
    }

    public static SmtpGetTemplateListItemsRequest ToSmtpGetTemplateListItemsRequest(
        this GenericMessage generic)
    {
        // A null result here means only that the name differed, not that the message content was
        // checked or found invalid.
        if (generic.MessageName != "SmtpGetTemplateListItemsRequest") return null;
        return new SmtpGetTemplateListItemsRequest(generic);
    }

    public static SmtpGetTemplateListItemsResponse ToSmtpGetTemplateListItemsResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetTemplateListItemsResponse") return null;
        return new SmtpGetTemplateListItemsResponse(generic);
    }

    public static SmtpGetTemplateRequest ToSmtpGetTemplateRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetTemplateRequest") return null;
        return new SmtpGetTemplateRequest(generic);
    }

    public static SmtpGetTemplateResponse ToSmtpGetTemplateResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetTemplateResponse") return null;
        return new SmtpGetTemplateResponse(generic);
    }

    public static SmtpUpdateOrCreateTemplateRequest ToSmtpUpdateOrCreateTemplateRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpUpdateOrCreateTemplateRequest") return null;
        return new SmtpUpdateOrCreateTemplateRequest(generic);
    }

    public static SmtpUpdateOrCreateTemplateResponse ToSmtpUpdateOrCreateTemplateResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpUpdateOrCreateTemplateResponse") return null;
        return new SmtpUpdateOrCreateTemplateResponse(generic);
    }

    /// <summary>
    /// Delete, get and update-or-create methods for templates and address groups are identical in
    /// shape; only the literal and the constructed type change.
    /// </summary>
    public static SmtpDeleteTemplateRequest ToSmtpDeleteTemplateRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpDeleteTemplateRequest") return null;
        return new SmtpDeleteTemplateRequest(generic);
    }

    public static SmtpDeleteTemplateResponse ToSmtpDeleteTemplateResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpDeleteTemplateResponse") return null;
        return new SmtpDeleteTemplateResponse(generic);
    }

    public static SmtpGetAddressGroupsRequest ToSmtpGetAddressGroupsRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetAddressGroupsRequest") return null;
        return new SmtpGetAddressGroupsRequest(generic);
    }

    public static SmtpGetAddressGroupsResponse ToSmtpGetAddressGroupsResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetAddressGroupsResponse") return null;
        return new SmtpGetAddressGroupsResponse(generic);
    }

    public static SmtpGetAddressGroupRequest ToSmtpGetAddressGroupRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetAddressGroupRequest") return null;
        return new SmtpGetAddressGroupRequest(generic);
    }

    public static SmtpGetAddressGroupResponse ToSmtpGetAddressGroupResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpGetAddressGroupResponse") return null;
        return new SmtpGetAddressGroupResponse(generic);
    }

    public static SmtpUpdateOrCreateAddressGroupRequest ToSmtpUpdateOrCreateAddressGroupRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpUpdateOrCreateAddressGroupRequest") return null;
        return new SmtpUpdateOrCreateAddressGroupRequest(generic);
    }

    public static SmtpUpdateOrCreateAddressGroupResponse ToSmtpUpdateOrCreateAddressGroupResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpUpdateOrCreateAddressGroupResponse") return null;
        return new SmtpUpdateOrCreateAddressGroupResponse(generic);
    }

    public static SmtpDeleteAddressGroupRequest ToSmtpDeleteAddressGroupRequest(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpDeleteAddressGroupRequest") return null;
        return new SmtpDeleteAddressGroupRequest(generic);
    }

    public static SmtpDeleteAddressGroupResponse ToSmtpDeleteAddressGroupResponse(
        this GenericMessage generic)
    {
        if (generic.MessageName != "SmtpDeleteAddressGroupResponse") return null;
        return new SmtpDeleteAddressGroupResponse(generic);
    }

    /// <summary>
    /// The broadcast kind is handled like the request and response kinds, matched on its exact name
    /// alone.
    /// </summary>
    public static SmtpPublishedEmailBroadcast ToSmtpPublishedEmailBroadcast(
        this GenericMessage generic)
    {
        // Returning null instead of throwing lets callers probe a received message against several
        // conversions without exception handling.
        if (generic.MessageName != "SmtpPublishedEmailBroadcast") return null;
        return new SmtpPublishedEmailBroadcast(generic);
    }
    }
