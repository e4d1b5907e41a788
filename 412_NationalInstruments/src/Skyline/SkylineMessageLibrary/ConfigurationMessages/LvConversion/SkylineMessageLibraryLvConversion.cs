/*
 * Publishes, through MEF, the pairs of LabVIEW conversion functions for a set of configuration
 * messages. Each pair is keyed by the message's Name constant. Every pair holds that message
 * class's static ToLv and FromLv methods, wrapped in a MessageConversion. The list is built once
 * when the type is initialized, and every Conversions read returns that same static list.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
#pragma warning disable 1591

namespace NationalInstruments.Skyline.SkylineMessageLibrary.ConfigurationMessages.LvConversion
{
    /// <summary>
    /// The Export attribute lets a MEF container that imports ILvConversion find this class without
    /// a direct reference to it.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// Keys are the message Name constants, which are the same strings used in each class's
        /// Message attribute. A message class gets LabVIEW conversion here only if it has an entry
        /// in this list. List does not reject a second entry with the same key.
        /// </summary>
        static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>()
        {
            new KeyValuePair<string, MessageConversion>(ConfigurationGetKeysRequest.Name, new MessageConversion(ConfigurationGetKeysRequest.ToLv, ConfigurationGetKeysRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationGetKeysResponse.Name, new MessageConversion(ConfigurationGetKeysResponse.ToLv, ConfigurationGetKeysResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationSetKeysRequest.Name, new MessageConversion(ConfigurationSetKeysRequest.ToLv, ConfigurationSetKeysRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationGetValueRequest.Name, new MessageConversion(ConfigurationGetValueRequest.ToLv, ConfigurationGetValueRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationGetValueResponse.Name, new MessageConversion(ConfigurationGetValueResponse.ToLv, ConfigurationGetValueResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationSetValueRequest.Name, new MessageConversion(ConfigurationSetValueRequest.ToLv, ConfigurationSetValueRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationGetSectionsResponse.Name, new MessageConversion(ConfigurationGetSectionsResponse.ToLv, ConfigurationGetSectionsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationGetSectionKeyValuesRequest.Name, new MessageConversion(ConfigurationGetSectionKeyValuesRequest.ToLv, ConfigurationGetSectionKeyValuesRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(ConfigurationGetSectionKeyValuesResponse.Name, new MessageConversion(ConfigurationGetSectionKeyValuesResponse.ToLv, ConfigurationGetSectionKeyValuesResponse.FromLv)),
        };

        /// <summary>
        /// Returns the shared static list typed as IEnumerable, so every instance exposes the same
        /// entries.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions
        { get { return ConversionList; } }
    }
}
