using System.Linq;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Formatting information for values shown as multi-line text.
    /// </summary>
    internal class MultilineFormatInfo : FormatInfo
    {
        /// <summary>
        /// The singleton.
        /// </summary>
        public static readonly MultilineFormatInfo Instance = new MultilineFormatInfo();

        /// <summary>
        /// Prevents a default instance of the <see cref="MultilineFormatInfo" /> class from being created.
        /// </summary>
        private MultilineFormatInfo()
        {
        }

        /// <summary>
        /// Gets a value indicating whether or not the format is a read-only format.
        /// </summary>
        /// <value><c>true</c> if the format is read-only format; otherwise, <c>false</c>.</value>
        public override bool DefinesReadonlyFormat
        {
            // Multi-line values can be edited, so this format never forces a read-only control.
            get { return false; }
        }

        public override string TemplatePrefix
        {
            // Used as the start of the template name when picking the control for this format.
            get { return "Multiline"; }
        }

        public override string FormatValue(object value)
        {
            if (value != null)
            {
                // The value's own ToString is shown as-is; a null value gives an empty string
                // instead of throwing.
                return value.ToString();
            }

            return string.Empty;
        }
    }
}
