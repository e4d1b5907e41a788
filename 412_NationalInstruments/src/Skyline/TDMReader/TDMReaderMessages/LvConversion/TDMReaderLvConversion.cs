/*
 * Supplies a fixed table that pairs each TDM Reader message name with the two static methods that
 * rewrite that message's body between standard JSON and LabVIEW-encoded JSON. The table is a
 * static list built once when the type initializes and is shared by every instance. Each entry is
 * keyed by the message class's Name constant, so a message name leads to its pair of converters.
 */
using System.ComponentModel.Composition;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;

namespace NationalInstruments.Skyline.TDMReader.TDMReaderMessages.LvConversion
{
    /// <summary>
    /// The MEF export makes composition treat this class as an ILvConversion; without the
    /// attribute, no container importing that contract would find these conversions.
    /// </summary>
    [Export(typeof(NationalInstruments.Skyline.MessageBus.Interfaces.ILvConversion))]
    public class TDMReaderLvConversion : NationalInstruments.Skyline.MessageBus.Interfaces.ILvConversion
    {
        /// <summary>
        /// Twelve entries cover a request and a response for each of six queries: GetGroups,
        /// GetChannels, QueryFiles, QueryChannels, QueryData and QueryUniqueValues. The
        /// MessageConversion arguments go ToLv first and then FromLv, so swapping them reverses the
        /// direction. A new TDM Reader message needs an entry here. Because this is a list and not
        /// a dictionary, a repeated name is not rejected.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList =
            new List<KeyValuePair<string, MessageConversion>>
            {
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderGetGroupsRequest.Name, new MessageConversion(TDMReaderGetGroupsRequest.ToLv, TDMReaderGetGroupsRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderGetGroupsResponse.Name, new MessageConversion(TDMReaderGetGroupsResponse.ToLv, TDMReaderGetGroupsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderGetChannelsRequest.Name, new MessageConversion(TDMReaderGetChannelsRequest.ToLv, TDMReaderGetChannelsRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderGetChannelsResponse.Name, new MessageConversion(TDMReaderGetChannelsResponse.ToLv, TDMReaderGetChannelsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryFilesRequest.Name, new MessageConversion(TDMReaderQueryFilesRequest.ToLv, TDMReaderQueryFilesRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryFilesResponse.Name, new MessageConversion(TDMReaderQueryFilesResponse.ToLv, TDMReaderQueryFilesResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryChannelsRequest.Name, new MessageConversion(TDMReaderQueryChannelsRequest.ToLv, TDMReaderQueryChannelsRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryChannelsResponse.Name, new MessageConversion(TDMReaderQueryChannelsResponse.ToLv, TDMReaderQueryChannelsResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryDataRequest.Name, new MessageConversion(TDMReaderQueryDataRequest.ToLv, TDMReaderQueryDataRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryDataResponse.Name, new MessageConversion(TDMReaderQueryDataResponse.ToLv, TDMReaderQueryDataResponse.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryUniqueValuesRequest.Name, new MessageConversion(TDMReaderQueryUniqueValuesRequest.ToLv, TDMReaderQueryUniqueValuesRequest.FromLv)),
                new KeyValuePair<string, MessageConversion>(
                    TDMReaderQueryUniqueValuesResponse.Name, new MessageConversion(TDMReaderQueryUniqueValuesResponse.ToLv, TDMReaderQueryUniqueValuesResponse.FromLv))            };
        
        /// <summary>
        /// Returns the static list itself, typed as IEnumerable, so no copy is made and every
        /// instance exposes the same entries in their declared order.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
