using System;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Reads the item XML (UIXML) that describes configuration pages.
    /// </summary>
    public class XmlItemManager
    {
        /// <summary>
        /// Parses a message severity by name, in any case. Text that names none gives Information.
        /// </summary>
        public static MessageSeverity ParseSeverity(string value)
        {
            MessageSeverity severity;
            return Enum.TryParse(value, true, out severity) ? severity : MessageSeverity.Information;
        }

        /// <summary>
        /// Parses a property visibility by name, in any case. Text that names none gives Visible.
        /// </summary>
        public static PropertyVisibility ParseVisibility(string value)
        {
            PropertyVisibility visibility;
            return Enum.TryParse(value, true, out visibility) ? visibility : PropertyVisibility.Visible;
        }
    }
}
