using NationalInstruments.DataTypes;

namespace NationalInstruments.Design
{
    // Written new: the four-argument form that part 318's panel commands use for the panel's width and height boxes.
    public partial class NumericTextBoxFactory
    {
        /// <summary>
        /// Makes a factory of numeric text boxes of <paramref name="valueType"/> whose values stay in <paramref name="range"/>.
        /// </summary>
        /// <param name="valueType">The numeric type of the values.</param>
        /// <param name="range">The range of the values (a Range of the value type), or null for the type's own.</param>
        /// <param name="defaultValue">The value of the text boxes when their command gives none.</param>
        /// <param name="showButtons">Whether the text boxes show buttons.</param>
        public NumericTextBoxFactory(ValriTor valueType, object range, object defaultValue, bool showButtons)
            : this(valueType, range)
        {
            DefaultValue = defaultValue;
            ShowButtons = showButtons;
        }

        /// <summary>Gets the value of the text boxes when their command gives none, or null.</summary>
        public object DefaultValue { get; }

        /// <summary>Gets or sets whether the text boxes show buttons.</summary>
        public bool ShowButtons { get; set; }

        /// <summary>Gets or sets the step of the arrow keys (a value of the value type), or null for one.</summary>
        public object Interval { get; set; }
    }
}
