using System;
using NationalInstruments.Controls;

namespace NationalInstruments.Restricted.InteractiveDocumentation.View
{
    /// <summary>
    /// Represents a converter for boolean values to string values.
    /// </summary>
    internal class BooleanToStringConverter : OmniConverter<bool, string>
    {
        /// <summary>
        /// The result to display when the boolean value is true.
        /// </summary>
        public string WhenTrue { get; set; }

        /// <summary>
        /// The result to display when the boolean value is false.
        /// </summary>
        public string WhenFalse { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanToStringConverter"/> class.
        /// </summary>
        public BooleanToStringConverter()
        {
            // The lambda reads the properties at conversion time, so WhenTrue and WhenFalse set
            // after construction, such as from XAML, still take effect.
            Converter = isTrue => isTrue ? this.WhenTrue : this.WhenFalse;
        }
    }
}
