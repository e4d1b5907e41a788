/*
 * Base for per-element change records. It holds override strings keyed by change type and gives
 * typed lookups that fall back to a caller-supplied default when no override exists.
 */
using System.Collections.Generic;

namespace NationalInstruments.Internal.Uixml
{
    abstract class ChangeInfo
    {
        public ChangeInfo()
        {
            this.Overrides = new Dictionary<ChangeType, string>();
        }

        public Dictionary<ChangeType, string> Overrides { get; set; }

        /// <summary>
        /// Lets subclasses capture their defaults only once (see
        /// CommandChangeInfo.SaveDefaultsIfNeeded).
        /// </summary>
        protected bool DefaultValuesSet { get; set; }

        protected string GetValue(ChangeType changeType, string defaultValue)
        {
            string value;
            if (this.Overrides.TryGetValue(changeType, out value))
            {
                return value;
            }
            return defaultValue;
        }

        protected bool GetValue(ChangeType changeType, bool defaultValue)
        {
            string value;
            if (this.Overrides.TryGetValue(changeType, out value))
            {
                // Only the exact lowercase "true" maps to true. "True", "1" or any other present
                // text gives false, not the default.
                return value == "true";
            }
            return defaultValue;
        }

        protected MessageSeverity GetValue(ChangeType changeType, MessageSeverity defaultValue)
        {
            string value;
            if (this.Overrides.TryGetValue(changeType, out value))
            {
                // Severity and visibility overrides are parsed by XmlItemManager. Whenever the key
                // is present, the parsed value is used instead of the default.
                return XmlItemManager.ParseSeverity(value);
            }
            return defaultValue;
        }

        protected PropertyVisibility GetValue(ChangeType changeType, PropertyVisibility defaultValue)
        {
            string value;
            if (this.Overrides.TryGetValue(changeType, out value))
            {
                return XmlItemManager.ParseVisibility(value);
            }
            return defaultValue;
        }
    }
}
