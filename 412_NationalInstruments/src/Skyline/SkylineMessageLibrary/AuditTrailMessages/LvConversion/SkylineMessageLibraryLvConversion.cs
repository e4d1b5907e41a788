/*
 * Supplies the audit trail message types' LabVIEW conversion pairs as one list of
 * name-to-MessageConversion entries. Each entry pairs a message name with that type's static ToLv
 * and FromLv methods.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.AuditTrailMessages.LvConversion
{
    /// <summary>
    /// MEF export, so a composition container that imports ILvConversion finds this class without
    /// it being registered in code.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// For the message types shown here, each key equals that type's Name constant, so a new
        /// audit message needs its own entry here to get LabVIEW conversion.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            new KeyValuePair<string, MessageConversion>("AuditTypeListResponse", new MessageConversion(AuditTypeListResponse.ToLv, AuditTypeListResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>("AuditTypeAddRoutedMessage", new MessageConversion(AuditTypeAddRoutedMessage.ToLv, AuditTypeAddRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>("AuditTypeDeleteRequest", new MessageConversion(AuditTypeDeleteRequest.ToLv, AuditTypeDeleteRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>("AuditQueryRequest", new MessageConversion(AuditQueryRequest.ToLv, AuditQueryRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>("AuditQueryResponse", new MessageConversion(AuditQueryResponse.ToLv, AuditQueryResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>("AuditAddRoutedMessage", new MessageConversion(AuditAddRoutedMessage.ToLv, AuditAddRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>("AuditDeleteRoutedMessage", new MessageConversion(AuditDeleteRoutedMessage.ToLv, AuditDeleteRoutedMessage.FromLv)),
        };

        /// <summary>
        /// Returns the shared static list itself, not a copy, so every caller sees the same
        /// entries.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions
        {
            get { return ConversionList; }
        }
    }
}
