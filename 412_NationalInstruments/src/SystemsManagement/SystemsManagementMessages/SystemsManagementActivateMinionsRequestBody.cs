using System;
using System.Collections.Generic;
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.MessageBus.JsonConverters;
using Newtonsoft.Json;

#pragma warning disable CS1573
// ReSharper disable once CheckNamespace

namespace NationalInstruments.SystemsManagement.SystemsManagementMessages
{
    /// <summary>
    /// Request body with ids and a force flag; if "force" is missing from the JSON it reads as
    /// false.
    /// </summary>
    public class SystemsManagementActivateMinionsRequestBody
    {
        /// <summary>
        /// Gets or sets the message payload parameter ids
        /// </summary>
        [JsonProperty("ids")]
        public List<String> Ids { get; set; }

        /// <summary>
        /// Gets or sets the message payload parameter force
        /// </summary>
        [JsonProperty("force")]
        public Boolean Force { get; set; }
    }
}
