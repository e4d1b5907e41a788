/*
 * Describes one key action for a node as a JSON object with id, action, key and workspace fields,
 * which Json.NET fills through the parameterless constructor.
 */
using System;
using Newtonsoft.Json;
using NationalInstruments.Skyline.Salt.SaltMessages;

namespace NationalInstruments.Skyline.Salt.SaltObjects
{
    /// <summary>
    /// ManageKeysRequestData carries a list of these under its key_actions field.
    /// </summary>
    public class MinionKeyAction
    {
        // For deserialization
        [JsonConstructor]
        public MinionKeyAction() { }

        // NodeId
        [JsonProperty("id")]
        public string Id { get; set; }

        // Action
        [JsonProperty("action")]
        public KeyAction Action { get; set; }

        // Public Key
        [JsonProperty("key")]
        public string Key { get; set; }

        // Workspace
        [JsonProperty("workspace")]
        public string Workspace { get; set; }
    }
}
