using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A base classs for the contains information on any change to an ObjectViewModel.
    /// </summary>
    internal abstract class ChangeInfo
    {
        /// <summary>
        /// Creates a new instance of the ChangeInfo class.
        /// </summary>
        public ChangeInfo()
        {
            // The dictionary starts empty, and an empty Overrides is what RulesEngine takes to
            // mean "no rule applies now".
            Overrides = new Dictionary<ChangeType, string>();
        }

        /// <summary>
        /// Gets or sets any override values that have been set.
        /// </summary>
        public Dictionary<ChangeType, string> Overrides { get; set; }

        /// <summary>
        /// Gets whether or not the default values are saved.
        /// </summary>
        protected bool DefaultValuesSet { get; set; }

        /// <summary>
        /// Returns the value associated with changeType, or the specified default if not set.
        /// </summary>
        /// <param name="changeType">The change type.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value associated with changeType, or the specified default if not set.</returns>
        protected string GetValue(ChangeType changeType, string defaultValue)
        {
            string value;
            // An override wins even over a saved default. The defaults are used only when no rule
            // set this change type.
            if (Overrides.TryGetValue(changeType, out value))
            {
                return value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns the value associated with changeType, or the specified default if not set.
        /// </summary>
        /// <param name="changeType">The change type.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value associated with changeType, or the specified default if not set.</returns>
        protected bool GetValue(ChangeType changeType, bool defaultValue)
        {
            string value;
            if (Overrides.TryGetValue(changeType, out value))
            {
                // Only the exact lowercase text "true" counts as true. "True" or "1" read as
                // false.
                return value == "true";
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns the value associated with changeType, or the specified default if not set.
        /// </summary>
        /// <param name="changeType">The change type.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value associated with changeType, or the specified default if not set.</returns>
        protected MessageSeverity GetValue(ChangeType changeType, MessageSeverity defaultValue)
        {
            string value;
            if (Overrides.TryGetValue(changeType, out value))
            {
                // Severity and visibility text are parsed by XmlItemManager. What happens on text
                // it does not recognise is decided there.
                return XmlItemManager.ParseSeverity(value);
            }

            return defaultValue;
        }

        /// <summary>
        /// Returns the value associated with changeType, or the specified default if not set.
        /// </summary>
        /// <param name="changeType">The change type.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The value associated with changeType, or the specified default if not set.</returns>
        protected PropertyVisibility GetValue(ChangeType changeType, PropertyVisibility defaultValue)
        {
            string value;
            if (Overrides.TryGetValue(changeType, out value))
            {
                return XmlItemManager.ParseVisibility(value);
            }

            return defaultValue;
        }
    }
}
