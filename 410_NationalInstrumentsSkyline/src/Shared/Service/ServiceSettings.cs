// Written new (the service library the salt service names, not in the tree): a service's settings, the keys and
// values of one configuration section.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Skyline.Shared.Service
{
    /// <summary>
    /// Named settings of a configuration section, such as "Mongo.Database" or "Salt.Port".
    /// </summary>
    public interface IServiceSettings
    {
        /// <summary>
        /// The setting converted to <typeparamref name="T"/>; throws <see cref="KeyNotFoundException"/> when the
        /// section lacks it.
        /// </summary>
        T GetSetting<T>(string key);

        /// <summary>
        /// The setting converted to <typeparamref name="T"/>, or the default when the section lacks it.
        /// </summary>
        T GetSettingOrDefault<T>(string key, T defaultValue);
    }

    public class ServiceSettings : IServiceSettings
    {
        private readonly IDictionary<string, string> _settings;

        public ServiceSettings()
            : this(new Dictionary<string, string>())
        {
        }

        public ServiceSettings(IDictionary<string, string> settings)
        {
            _settings = settings ?? throw new ArgumentNullException(nameof(settings));
        }

        public T GetSetting<T>(string key)
        {
            if (!_settings.TryGetValue(key, out var value) || value == null)
            {
                throw new KeyNotFoundException($"The setting '{key}' is missing.");
            }

            return Convert<T>(value);
        }

        public T GetSettingOrDefault<T>(string key, T defaultValue)
        {
            return _settings.TryGetValue(key, out var value) && value != null ? Convert<T>(value) : defaultValue;
        }

        private static T Convert<T>(string value)
        {
            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)(type.IsEnum ? Enum.Parse(type, value, true) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
        }
    }
}
