/*
 * Registers how each file-moving rule message is translated between its normal JSON body and the
 * LabVIEW JSON form. A static list pairs each message name with a MessageConversion built from
 * that message type's static ToLv and FromLv methods. The class exposes the list through
 * ILvConversion, so any code that imports that interface through MEF composition can find a
 * message's conversion by its name.
 */
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.FileMoving.FileMovingMessages.LvConversion;
using NationalInstruments.Skyline.FileMoving.FileMovingRulesManagementMessages;

namespace NationalInstruments.Skyline.FileMoving.FileMovingMessages.LvConversion
{
    /// <summary>
    /// The Export attribute lets a MEF container supply this class wherever ILvConversion is
    /// imported, so no explicit registration is needed.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class FileMovingLvConversion : ILvConversion
    {
        /// <summary>
        /// Holds nine entries, each keyed by the message type's Name constant; for the create
        /// request that is the same string its Message attribute uses. A message type not listed
        /// here gets no LabVIEW conversion from this class. Because this is a List rather than a
        /// dictionary, it keeps insertion order and does not reject a duplicate key.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList =
            new List<KeyValuePair<string, MessageConversion>>
            {
                new KeyValuePair<string, MessageConversion>(FileMovingRuleCreateRequest.Name, new MessageConversion(FileMovingRuleCreateRequest.ToLv, FileMovingRuleCreateRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleCreateResponse.Name, new MessageConversion(FileMovingRuleCreateResponse.ToLv, FileMovingRuleCreateResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleUpdateRequest.Name, new MessageConversion(FileMovingRuleUpdateRequest.ToLv, FileMovingRuleUpdateRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleUpdateResponse.Name, new MessageConversion(FileMovingRuleUpdateResponse.ToLv, FileMovingRuleUpdateResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleListRulesRequest.Name, new MessageConversion(FileMovingRuleListRulesRequest.ToLv, FileMovingRuleListRulesRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleListRulesResponse.Name, new MessageConversion(FileMovingRuleListRulesResponse.ToLv, FileMovingRuleListRulesResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleDeleteRoutedMessage.Name, new MessageConversion(FileMovingRuleDeleteRoutedMessage.ToLv, FileMovingRuleDeleteRoutedMessage.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleGetAllowedRootDestinationPathsResponse.Name, new MessageConversion(FileMovingRuleGetAllowedRootDestinationPathsResponse.ToLv, FileMovingRuleGetAllowedRootDestinationPathsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(FileMovingRuleSetStatusRoutedMessage.Name, new MessageConversion(FileMovingRuleSetStatusRoutedMessage.ToLv, FileMovingRuleSetStatusRoutedMessage.FromLv)),
            };

        /// <summary>
        /// Returns the shared static list itself rather than a copy, so every instance exposes the
        /// same entries.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
