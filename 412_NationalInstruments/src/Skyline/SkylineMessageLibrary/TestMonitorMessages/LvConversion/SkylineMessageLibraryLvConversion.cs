using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Skyline.SkylineMessageLibrary.TestMonitorMessages.LvConversion
{
    /// <summary>
    /// Message LabVIEW conversion export
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {

        /// <summary>
        /// List of messages that require Conversions from C# to LV
        /// </summary>
        static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            new KeyValuePair<string, MessageConversion>(TestMonitorCreateProductsRequest.Name, new MessageConversion(TestMonitorCreateProductsRequest.ToLv, TestMonitorCreateProductsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorCreateProductsResponse.Name, new MessageConversion(TestMonitorCreateProductsResponse.ToLv, TestMonitorCreateProductsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorUpdateProductsRequest.Name, new MessageConversion(TestMonitorUpdateProductsRequest.ToLv, TestMonitorUpdateProductsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorUpdateProductsResponse.Name, new MessageConversion(TestMonitorUpdateProductsResponse.ToLv, TestMonitorUpdateProductsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorDeleteProductsRequest.Name, new MessageConversion(TestMonitorDeleteProductsRequest.ToLv, TestMonitorDeleteProductsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorDeleteProductsResponse.Name, new MessageConversion(TestMonitorDeleteProductsResponse.ToLv, TestMonitorDeleteProductsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryProductsV2Request.Name, new MessageConversion(TestMonitorQueryProductsV2Request.ToLv, TestMonitorQueryProductsV2Request.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryProductsV2Response.Name, new MessageConversion(TestMonitorQueryProductsV2Response.ToLv, TestMonitorQueryProductsV2Response.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorCreateTestResultsRequest.Name, new MessageConversion(TestMonitorCreateTestResultsRequest.ToLv, TestMonitorCreateTestResultsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorCreateTestResultsResponse.Name, new MessageConversion(TestMonitorCreateTestResultsResponse.ToLv, TestMonitorCreateTestResultsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorUpdateTestResultsRequest.Name, new MessageConversion(TestMonitorUpdateTestResultsRequest.ToLv, TestMonitorUpdateTestResultsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorUpdateTestResultsResponse.Name, new MessageConversion(TestMonitorUpdateTestResultsResponse.ToLv, TestMonitorUpdateTestResultsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorDeleteResultsRequest.Name, new MessageConversion(TestMonitorDeleteResultsRequest.ToLv, TestMonitorDeleteResultsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorDeleteResultsResponse.Name, new MessageConversion(TestMonitorDeleteResultsResponse.ToLv, TestMonitorDeleteResultsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryResultsRequest.Name, new MessageConversion(TestMonitorQueryResultsRequest.ToLv, TestMonitorQueryResultsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryResultsResponse.Name, new MessageConversion(TestMonitorQueryResultsResponse.ToLv, TestMonitorQueryResultsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryResultsV2Request.Name, new MessageConversion(TestMonitorQueryResultsV2Request.ToLv, TestMonitorQueryResultsV2Request.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryResultsV2Response.Name, new MessageConversion(TestMonitorQueryResultsV2Response.ToLv, TestMonitorQueryResultsV2Response.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorCreateTestStepsRequest.Name, new MessageConversion(TestMonitorCreateTestStepsRequest.ToLv, TestMonitorCreateTestStepsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorCreateTestStepsResponse.Name, new MessageConversion(TestMonitorCreateTestStepsResponse.ToLv, TestMonitorCreateTestStepsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorUpdateTestStepsRequest.Name, new MessageConversion(TestMonitorUpdateTestStepsRequest.ToLv, TestMonitorUpdateTestStepsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorUpdateTestStepsResponse.Name, new MessageConversion(TestMonitorUpdateTestStepsResponse.ToLv, TestMonitorUpdateTestStepsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorDeleteStepsRequest.Name, new MessageConversion(TestMonitorDeleteStepsRequest.ToLv, TestMonitorDeleteStepsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorDeleteStepsResponse.Name, new MessageConversion(TestMonitorDeleteStepsResponse.ToLv, TestMonitorDeleteStepsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryStepsRequest.Name, new MessageConversion(TestMonitorQueryStepsRequest.ToLv, TestMonitorQueryStepsRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryStepsResponse.Name, new MessageConversion(TestMonitorQueryStepsResponse.ToLv, TestMonitorQueryStepsResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryStepsV2Request.Name, new MessageConversion(TestMonitorQueryStepsV2Request.ToLv, TestMonitorQueryStepsV2Request.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorQueryStepsV2Response.Name, new MessageConversion(TestMonitorQueryStepsV2Response.ToLv, TestMonitorQueryStepsV2Response.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorSendResultEmailRoutedMessage.Name, new MessageConversion(TestMonitorSendResultEmailRoutedMessage.ToLv, TestMonitorSendResultEmailRoutedMessage.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorResultsCreatedBroadcast.Name, new MessageConversion(TestMonitorResultsCreatedBroadcast.ToLv, TestMonitorResultsCreatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorResultsUpdatedBroadcast.Name, new MessageConversion(TestMonitorResultsUpdatedBroadcast.ToLv, TestMonitorResultsUpdatedBroadcast.FromLv)),
            new KeyValuePair<string, MessageConversion>(TestMonitorResultsDeletedBroadcast.Name, new MessageConversion(TestMonitorResultsDeletedBroadcast.ToLv, TestMonitorResultsDeletedBroadcast.FromLv)),

        };

        /// <summary>
        /// Message Conversions
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }

}
