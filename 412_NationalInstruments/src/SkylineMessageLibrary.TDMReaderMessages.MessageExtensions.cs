/*
 * Converts a GenericMessage from the message bus into one typed TDM reader message. Each method
 * checks the message's MessageName against a fixed string and, on a match, passes the whole
 * generic message to the typed class's constructor. Each method pairs one literal with one type
 * and returns null for any other name, so a dispatcher can call several in turn and act on the
 * first non-null result. No state is shared, and the methods can be called in any order.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.TDMReader.TDMReaderMessages;

#pragma warning disable CA1050 // Declare types in namespaces
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class TDMReaderTDMReaderMessagesMessageExtensions
{
    /// <summary>
    /// The string comparison is ordinal and case-sensitive, so a message named
    /// "tdmreadergetgroupsrequest" yields null. A null generic throws NullReferenceException when
    /// MessageName is read; it does not return null.
    /// </summary>
    public static TDMReaderGetGroupsRequest ToTDMReaderGetGroupsRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderGetGroupsRequest"
            ? null
            : new TDMReaderGetGroupsRequest(generic);

    /// <summary>
    /// A request and its response differ only in the suffix. A message named
    /// "TDMReaderGetGroupsResponse" passed to ToTDMReaderGetGroupsRequest gives null, and only this
    /// method converts it.
    /// </summary>
    public static TDMReaderGetGroupsResponse ToTDMReaderGetGroupsResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderGetGroupsResponse"
            ? null
            : new TDMReaderGetGroupsResponse(generic);

    public static TDMReaderGetChannelsRequest ToTDMReaderGetChannelsRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderGetChannelsRequest"
            ? null
            : new TDMReaderGetChannelsRequest(generic);

    public static TDMReaderGetChannelsResponse ToTDMReaderGetChannelsResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderGetChannelsResponse"
            ? null
            : new TDMReaderGetChannelsResponse(generic);

    public static TDMReaderQueryFilesRequest ToTDMReaderQueryFilesRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryFilesRequest"
            ? null
            : new TDMReaderQueryFilesRequest(generic);

    public static TDMReaderQueryFilesResponse ToTDMReaderQueryFilesResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryFilesResponse"
            ? null
            : new TDMReaderQueryFilesResponse(generic);

    public static TDMReaderQueryChannelsRequest ToTDMReaderQueryChannelsRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryChannelsRequest"
            ? null
            : new TDMReaderQueryChannelsRequest(generic);

    public static TDMReaderQueryChannelsResponse ToTDMReaderQueryChannelsResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryChannelsResponse"
            ? null
            : new TDMReaderQueryChannelsResponse(generic);

    public static TDMReaderQueryDataRequest ToTDMReaderQueryDataRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryDataRequest"
            ? null
            : new TDMReaderQueryDataRequest(generic);

    public static TDMReaderQueryDataResponse ToTDMReaderQueryDataResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryDataResponse"
            ? null
            : new TDMReaderQueryDataResponse(generic);

    public static TDMReaderQueryUniqueValuesRequest ToTDMReaderQueryUniqueValuesRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryUniqueValuesRequest"
            ? null
            : new TDMReaderQueryUniqueValuesRequest(generic);

    public static TDMReaderQueryUniqueValuesResponse ToTDMReaderQueryUniqueValuesResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderQueryUniqueValuesResponse"
            ? null
            : new TDMReaderQueryUniqueValuesResponse(generic);

    /// <summary>
    /// The literal is written separately from the type name. If the type is renamed without
    /// updating the string, this method returns null for every message.
    /// </summary>
    public static TDMReaderMessageWrapperRequest ToTDMReaderMessageWrapperRequest(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderMessageWrapperRequest"
            ? null
            : new TDMReaderMessageWrapperRequest(generic);

    public static TDMReaderMessageWrapperResponse ToTDMReaderMessageWrapperResponse(this GenericMessage generic) => 
        generic.MessageName != "TDMReaderMessageWrapperResponse"
            ? null
            : new TDMReaderMessageWrapperResponse(generic);
}
#pragma warning restore CA1050 // Declare types in namespaces
