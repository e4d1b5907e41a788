using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.MessageObjects;

namespace NationalInstruments.Skyline.MessageBus.SkylineConfigurationMessages.LvConversion
{
    /// <summary>
    ///     This file contains the code to retrieve conversions that we want on the LabVIEW side.
    ///     This will *eventually* define even the initial name lookup and other metadata
    /// </summary>
    [Export(typeof(ILvConversion))]
    public class MessageBusLvConversion : ILvConversion
    {
        /// <summary>
        /// The list is static and never filled here, so every instance returns the same empty
        /// sequence.
        /// </summary>
        private static readonly List<KeyValuePair<string, MessageConversion>> ConversionList =
            new List<KeyValuePair<string, MessageConversion>>();

        /// <summary>
        ///     Get a list of conversions
        /// </summary>
        public IEnumerable<KeyValuePair<string, MessageConversion>> Conversions => ConversionList;
    }
}
