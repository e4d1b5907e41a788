/*
 * Declares callbacks that report an XmlLoadResult plus a caller-supplied state object.
 */
using NationalInstruments.Internal.Uixml.ObjectModel;

namespace NationalInstruments.Internal.Uixml
{
    public delegate void XmlLoadedCallback(XmlLoadResult result, object state);

    /// <summary>
    /// Also passes the merged ItemDefinition.
    /// </summary>
    public delegate void ItemDefinitionLoadedCallback(XmlLoadResult result, ItemDefinition mergedDefinition, object state);
}
