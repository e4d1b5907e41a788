// Stand-in for the data-logging program's core: the DAQmx task's attribute queries. The attribute tables queue the
// (attribute, channel) pairs they want read back; the task proxy sends CompileQueryString to the logging engine and
// hands its answer to TryParseQueryResponseString; the tables then read the answered values. A value the engine
// has not answered is not there: reading it throws.
namespace NationalInstruments.Lumberjack
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class JsonTaskQueryManager
    {
        /// <summary>An attribute read that the engine has not answered (not queried, or the task gone).</summary>
        public class AttributeNotRetrievedException : KeyNotFoundException
        {
            public AttributeNotRetrievedException(string message) : base(message)
            {
            }
        }

        private readonly List<Tuple<long, string>> _requested = new List<Tuple<long, string>>();
        private readonly Dictionary<long, Dictionary<string, JToken>> _answered = new Dictionary<long, Dictionary<string, JToken>>();

        /// <param name="taskProxy">The task proxy whose attributes are queried.</param>
        public JsonTaskQueryManager(object taskProxy)
        {
            TaskProxy = taskProxy;
        }

        public object TaskProxy { get; }

        public void AddQueryAttribute(long attributeId, string channel = "")
        {
            var request = Tuple.Create(attributeId, channel ?? string.Empty);
            if (!_requested.Contains(request))
            {
                _requested.Add(request);
            }
        }

        /// <summary>The same, for an attribute named by the driver's attribute-id enum.</summary>
        public void AddQueryAttribute(Enum attributeId, string channel = "")
        {
            AddQueryAttribute(Convert.ToInt64(attributeId), channel);
        }

        /// <summary>The queued queries as a JSON array of { attribute, channel }.</summary>
        public string CompileQueryString()
        {
            return new JArray(_requested.Select(r => new JObject { ["attribute"] = r.Item1, ["channel"] = r.Item2 }))
                .ToString(Formatting.None);
        }

        /// <summary>Reads the engine's answer: a JSON array of { attribute, channel, value }.</summary>
        public bool TryParseQueryResponseString(string response)
        {
            JArray answers;
            try
            {
                answers = JArray.Parse(response);
            }
            catch (JsonReaderException)
            {
                return false;
            }

            foreach (var answer in answers.OfType<JObject>())
            {
                var attribute = answer["attribute"];
                if (attribute == null)
                {
                    return false;
                }
                long id = attribute.Value<long>();
                if (!_answered.TryGetValue(id, out var values))
                {
                    _answered[id] = values = new Dictionary<string, JToken>();
                }
                values[(string)answer["channel"] ?? string.Empty] = answer["value"];
            }
            return true;
        }

        public T GetAttributeValue<T>(long attributeId, string channel = "")
        {
            if (_answered.TryGetValue(attributeId, out var values) && values.TryGetValue(channel ?? string.Empty, out var value))
            {
                return value.ToObject<T>();
            }
            throw new AttributeNotRetrievedException(string.Format("Attribute {0} of channel '{1}' has not been queried.", attributeId, channel));
        }

        /// <summary>The answered values of an attribute, by channel; a channel not answered is absent.</summary>
        public Dictionary<string, T> GetAttributeValues<T>(long attributeId)
        {
            return _answered.TryGetValue(attributeId, out var values)
                ? values.ToDictionary(v => v.Key, v => v.Value.ToObject<T>())
                : new Dictionary<string, T>();
        }

        public T GetAttributeValue<T>(Enum attributeId, string channel = "")
        {
            return GetAttributeValue<T>(Convert.ToInt64(attributeId), channel);
        }

        public Dictionary<string, T> GetAttributeValues<T>(Enum attributeId)
        {
            return GetAttributeValues<T>(Convert.ToInt64(attributeId));
        }

        /// <summary>Forgets the answered values.</summary>
        public void ClearSavedConfiguration()
        {
            _answered.Clear();
        }

        /// <summary>Forgets the queued queries.</summary>
        public void ClearRequestedAttributes()
        {
            _requested.Clear();
        }
    }
}
