// Stand-in for the data-logging program's core: the DAQmx task's configuration as the logging engine reads it.
// The attribute tables of the DAQmx provider (371's LumberjackAttributes) write each task, channel and scale
// attribute here; the task proxy compiles the whole into one JSON text.
namespace NationalInstruments.Lumberjack
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json.Linq;

    public class JsonTaskConfigurationBuilder
    {
        private readonly Dictionary<long, AttributeSetting> _taskAttributes = new Dictionary<long, AttributeSetting>();
        private readonly Dictionary<string, Dictionary<long, AttributeSetting>> _channelAttributes = new Dictionary<string, Dictionary<long, AttributeSetting>>();
        private readonly Dictionary<string, Dictionary<long, AttributeSetting>> _scaleAttributes = new Dictionary<string, Dictionary<long, AttributeSetting>>();
        private readonly List<string> _channels = new List<string>();

        public void AddTaskAttribute<T>(long attributeId, T value, bool isAppToDll = true)
        {
            _taskAttributes[attributeId] = new AttributeSetting(value, isAppToDll);
        }

        public void RemoveTaskAttribute(long attributeId)
        {
            _taskAttributes.Remove(attributeId);
        }

        /// <param name="isValueMutable">The flag the task and scale attributes call isAppToDll.</param>
        public void AddChannelAttribute<T>(long attributeId, T value, bool isValueMutable = true, string channel = "")
        {
            Settings(_channelAttributes, channel)[attributeId] = new AttributeSetting(value, isValueMutable);
        }

        /// <summary>The same, for an attribute named by the driver's attribute-id enum.</summary>
        public void AddChannelAttribute<T>(Enum attributeId, T value, bool isValueMutable = true, string channel = "")
        {
            AddChannelAttribute(Convert.ToInt64(attributeId), value, isValueMutable, channel);
        }

        public void RemoveChannelAttribute(Enum attributeId, string channel)
        {
            RemoveChannelAttribute(Convert.ToInt64(attributeId), channel);
        }

        public void RemoveChannelAttribute(long attributeId, string channel)
        {
            if (_channelAttributes.TryGetValue(channel ?? string.Empty, out var settings))
            {
                settings.Remove(attributeId);
            }
        }

        public void AddScaleAttribute<T>(long attributeId, T value, bool isAppToDll, string scaleName)
        {
            Settings(_scaleAttributes, scaleName)[attributeId] = new AttributeSetting(value, isAppToDll);
        }

        public void RemoveScaleAttribute(long attributeId, string scaleName)
        {
            if (_scaleAttributes.TryGetValue(scaleName ?? string.Empty, out var settings))
            {
                settings.Remove(attributeId);
            }
        }

        public void SetChannels(IEnumerable<string> channels)
        {
            _channels.Clear();
            _channels.AddRange(channels);
        }

        public void ClearConfiguration()
        {
            _taskAttributes.Clear();
            _channelAttributes.Clear();
            _scaleAttributes.Clear();
            _channels.Clear();
        }

        /// <summary>The task as JSON: its channels, then the task, channel and scale attributes by id.</summary>
        public string CompileCreateTaskString()
        {
            var task = new JObject
            {
                ["channels"] = new JArray(_channels),
                ["task"] = ToJson(_taskAttributes),
                ["channel"] = new JObject(_channelAttributes.Select(c => new JProperty(c.Key, ToJson(c.Value)))),
                ["scale"] = new JObject(_scaleAttributes.Select(s => new JProperty(s.Key, ToJson(s.Value)))),
            };
            return task.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static Dictionary<long, AttributeSetting> Settings(Dictionary<string, Dictionary<long, AttributeSetting>> all, string name)
        {
            name = name ?? string.Empty;
            if (!all.TryGetValue(name, out var settings))
            {
                all[name] = settings = new Dictionary<long, AttributeSetting>();
            }
            return settings;
        }

        private static JArray ToJson(Dictionary<long, AttributeSetting> settings)
        {
            return new JArray(settings.Select(s => new JObject
            {
                ["attribute"] = s.Key,
                ["value"] = s.Value.Value == null ? JValue.CreateNull() : JToken.FromObject(s.Value.Value),
                ["isAppToDll"] = s.Value.IsAppToDll,
            }));
        }

        private sealed class AttributeSetting
        {
            public AttributeSetting(object value, bool isAppToDll)
            {
                Value = value;
                IsAppToDll = isAppToDll;
            }

            public object Value { get; }

            public bool IsAppToDll { get; }
        }
    }
}
