/*
 * Exports a fixed table through MEF as an ILvConversion. The table maps workflow message names to
 * the static ToLv and FromLv methods that each message class provides. Each key is that class's
 * Name constant; for WorkflowDecisionMadeRequest this matches its Message attribute name.
 * WorkflowDecisionMadeResponse has no entry because it defines no ToLv or FromLv.
 */
namespace NationalInstruments.Skyline.SkylineMessageLibrary.WorkflowMessages.LvConversion
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    using NationalInstruments.Skyline.MessageBus;
    using NationalInstruments.Skyline.MessageBus.Interfaces;

    [Export(typeof(ILvConversion))]
    public class SkylineMessageLibraryLvConversion : ILvConversion
    {
        /// <summary>
        /// Seven entries, built once in the static initializer and shared by every instance: three
        /// request and response pairs, then WorkflowDecisionMadeRequest alone. Each
        /// MessageConversion receives ToLv first and FromLv second, so a new message needs its Name
        /// plus both static methods in that order.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList = new List<KeyValuePair<string, MessageConversion>>
        {
            new KeyValuePair<string, MessageConversion>(
            WorkflowOfferToWorkRequest.Name,
            new MessageConversion(
                WorkflowOfferToWorkRequest.ToLv,
                WorkflowOfferToWorkRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(
            WorkflowOfferToWorkResponse.Name,
            new MessageConversion(
                WorkflowOfferToWorkResponse.ToLv,
                WorkflowOfferToWorkResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(
            WorkflowWorkCompleteRequest.Name,
            new MessageConversion(
                WorkflowWorkCompleteRequest.ToLv,
                WorkflowWorkCompleteRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(
            WorkflowWorkCompleteResponse.Name,
            new MessageConversion(
                WorkflowWorkCompleteResponse.ToLv,
                WorkflowWorkCompleteResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(
            WorkflowOfferToDecideRequest.Name,
            new MessageConversion(
                WorkflowOfferToDecideRequest.ToLv,
                WorkflowOfferToDecideRequest.FromLv)),
            new KeyValuePair<string, MessageConversion>(
            WorkflowOfferToDecideResponse.Name,
            new MessageConversion(
                WorkflowOfferToDecideResponse.ToLv,
                WorkflowOfferToDecideResponse.FromLv)),
            new KeyValuePair<string, MessageConversion>(
            WorkflowDecisionMadeRequest.Name,
            new MessageConversion(
                WorkflowDecisionMadeRequest.ToLv,
                WorkflowDecisionMadeRequest.FromLv)),
        };
        /// <summary>
        /// Returns the same shared static list from every instance, typed as IEnumerable.
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
