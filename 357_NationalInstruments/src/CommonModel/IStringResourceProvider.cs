using System;
using System.Resources;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// Hands the string tables of one resource dictionary (exported with its "ResourceDictionary" name) to the message
    /// translation: a message's description and attribute titles are looked up in them by the message's key.
    /// </summary>
    public interface IStringResourceProvider
    {
        /// <summary>Gets the table of message descriptions.</summary>
        ResourceManager Descriptions { get; }

        /// <summary>Gets the table of attribute titles, or null when the dictionary has none.</summary>
        ResourceManager AttributeTitles { get; }

        /// <summary>Gets what turns an attribute's name and value into text, or null when the values are shown as they are.</summary>
        Func<string, object, string> AttributeValuesTranslator { get; }
    }
}
