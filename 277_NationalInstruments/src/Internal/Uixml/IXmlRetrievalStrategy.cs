using System.Collections.Generic;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Indicates whether a given ItemDefinition is complete or requires additional XML pieces to
    /// be fetched before the whole definition may be loaded.
    /// </summary>
    public enum XmlLoadResult
    {
        /// <summary>
        /// Everything has been loaded as planned.
        /// </summary>
        Success,
        /// <summary>
        /// Request failed.
        /// </summary>
        RequestFailed,
        /// <summary>
        /// The request succeeded, but data is incomplete.
        /// </summary>
        IncompleteData,
        /// <summary>
        /// Data does not seem to be valid XML
        /// </summary>
        ParseError,
        /// <summary>
        /// Data is already loaded.
        /// </summary>
        AlreadyLoaded
    }

    /// <summary>
    /// Receives the outcome of an asynchronous retrieval; data is the fetched XML text when the
    /// result allows it, and callers should check result before parsing it.
    /// </summary>
    public delegate void XmlRetrievedCallback(XmlLoadResult result, string data);

    /// <summary>
    /// Supplies the raw XML pieces (bindings, shared templates and item compositions) that are
    /// later merged into item definitions; each method returns immediately and reports through its
    /// callback.
    /// </summary>
    public interface IXmlRetrievalStrategy
    {
        /// <summary>
        /// Asynchronously retrieve the xml data for the shared bindings that associate
        /// property names with their respective types.
        /// </summary>
        /// <param name="callback">Callback that is called when the retrieval completes.</param>
        void BeginGetBindingsXml(XmlRetrievedCallback callback);

        /// <summary>
        /// Asynchronously retrieve the xml data for the shared templates that will be
        /// used to compose property groups, property displays and command groups.
        /// </summary>
        /// <param name="callback">Callback that is called when the retrieval completes.</param>
        void BeginGetSharedTemplatesXml(XmlRetrievedCallback callback);

        /// <summary>
        /// Asynchronously retrieve the xml data for the compositions of the item
        /// definitions for the given names.
        /// </summary>
        /// <param name="itemNamesToFetch">List of item names to fetch</param>
        /// <param name="callback">Callback that is called when the retrieval completes.</param>
        void BeginGetItemDefinitionXml(ICollection<string> itemNamesToFetch, XmlRetrievedCallback callback);
    }
}
