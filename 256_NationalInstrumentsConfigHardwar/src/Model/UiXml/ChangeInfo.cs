using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This class keeps track of the default state of a given instance of an element that might be modified given some 
    /// view based on parameters that we know don't hold when instantiating the object.
    /// </summary>
    internal abstract class ChangeInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeInfo"/> class.
        /// </summary>
        public ChangeInfo()
        {
            // Starts empty so every getter falls back to its default until an action adds
            // overrides.
            Overrides = new Dictionary<ChangeType, string>();
        }

        /// <summary>
        /// Gets the change overrides.  If a key is in here, it should be
        /// used instead of the default value.
        /// </summary>
        /// <value>The overrides.</value>
        public Dictionary<ChangeType, string> Overrides { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [default values set].
        /// </summary>
        /// <value><c>true</c> if [default values set]; otherwise, <c>false</c>.</value>
        protected bool DefaultValuesSet { get; set; }

        /// <summary>
        /// Gets the value for some string derived directly from Overrides.  Does NOT call
        /// SaveDefaultsIfNeeded.
        /// </summary>
        /// <param name="changeType">Changetype</param>
        /// <param name="defaultValue">The default value of the element.</param>
        /// <returns>The value of the override if supplied.  Otherwise, the defaultValue parameter.</returns>
        protected string GetValue(ChangeType changeType, string defaultValue)
        {
            string value;
            // A key present in Overrides always replaces the default, even when its text is empty.
            if (Overrides.TryGetValue(changeType, out value))
            {
                return value;
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets the value for some bool derived directly from Overrides.  Does NOT call
        /// SaveDefaultsIfNeeded.
        /// </summary>
        /// <param name="changeType">Changetype</param>
        /// <param name="defaultValue">The default value of the element.</param>
        /// <returns>
        /// The value of the override if supplied.  Otherwise, the defaultValue parameter.
        /// </returns>
        protected bool GetValue(ChangeType changeType, bool defaultValue)
        {
            string value;
            if (Overrides.TryGetValue(changeType, out value))
            {
                // Only the exact lowercase text "true" counts as true, so "True" or "1" reads as
                // false.
                return value == "true"; //We know this is not null since expression.EvaluateToBool verifies this
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets the severity value for the item.
        /// </summary>
        /// <param name="changeType">Changetype</param>
        /// <param name="defaultValue">Default Severity value.</param>
        /// <returns>The value of the override if supplied.  Otherwise, the defaultValue parameter.</returns>
        protected MessageSeverity GetValue(ChangeType changeType, MessageSeverity defaultValue)
        {
            string value;
            if (Overrides.TryGetValue(changeType, out value))
            {
                // Severity and visibility overrides are stored as text and parsed on every read.
                return XmlItemManager.ParseSeverity(value);
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="changeType">Type of the change.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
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
