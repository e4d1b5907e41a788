/*
 * Exports through MEF an ILvConversion whose Conversions pair each UserData request and response
 * message name with that class's static ToLv and FromLv methods, each pair wrapped in a
 * MessageConversion.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.UserDataMessages.LvConversion
{
    /// <summary>
    /// The MEF Export attribute publishes this class under the ILvConversion contract.
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// Built once as a static list. The keys are string literals rather than nameof, so
        /// renaming a message class does not update them. A list, unlike a dictionary, accepts a
        /// repeated key without error.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>()
        {
            // ReSharper disable once UseNameofExpression
            new KeyValuePair<string, MessageConversion>("UserDataCreateOrUpdateUserDataItemsRequest", new MessageConversion(UserDataCreateOrUpdateUserDataItemsRequest.ToLv, UserDataCreateOrUpdateUserDataItemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataCreateOrUpdateUserDataItemsResponse", new MessageConversion(UserDataCreateOrUpdateUserDataItemsResponse.ToLv, UserDataCreateOrUpdateUserDataItemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataUpdateUserDataItemsRequest", new MessageConversion(UserDataUpdateUserDataItemsRequest.ToLv, UserDataUpdateUserDataItemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataUpdateUserDataItemsResponse", new MessageConversion(UserDataUpdateUserDataItemsResponse.ToLv, UserDataUpdateUserDataItemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataDeleteUserDataItemsRequest", new MessageConversion(UserDataDeleteUserDataItemsRequest.ToLv, UserDataDeleteUserDataItemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataDeleteUserDataItemsResponse", new MessageConversion(UserDataDeleteUserDataItemsResponse.ToLv, UserDataDeleteUserDataItemsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataQueryUserDataItemsRequest", new MessageConversion(UserDataQueryUserDataItemsRequest.ToLv, UserDataQueryUserDataItemsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>("UserDataQueryUserDataItemsResponse", new MessageConversion(UserDataQueryUserDataItemsResponse.ToLv, UserDataQueryUserDataItemsResponse.FromLv)),
        };

        /// <summary>
        /// Returns the shared static list itself, not a copy, so every caller sees the same
        /// instance.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions { get { return ConversionList; } }
    }
}
