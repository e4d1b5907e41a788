namespace NationalInstruments.Config.Data
{
    /// <summary>
    /// Converter between item controls and lists of values.
    /// </summary>
    /// <remarks>
    /// This class converts values to their matching ChoiceOption, or the option's text, and back again.
    /// Collections of values are converted into the list of matching ChoiceOptions.
    /// </remarks>
    public class ChoiceConverter : global::System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Options are matched against values with Equals, so an option's Value must have the same
        /// boxed type as the bound value.
        /// </summary>
        private global::System.Collections.Generic.List<NationalInstruments.Config.ObjectModel.ChoiceOption> _options;
        /// <summary>
        /// Constructs a new ChoiceConverter
        /// </summary>
        public ChoiceConverter()
            : base()
        {
            _options = new global::System.Collections.Generic.List<NationalInstruments.Config.ObjectModel.ChoiceOption>();
        }
        /// <summary>
        /// Gets or sets the Options contained in the converter.
        /// </summary>
        public global::System.Collections.Generic.List<NationalInstruments.Config.ObjectModel.ChoiceOption> Options
        {
            get
            {
                return _options;
            }
            set
            {
                _options = value;
            }
        }

        /// <summary>
        /// Converts the value into text for the purpose of populating an item control.
        /// </summary>
        /// <param name="value">The value to convert to text.</param>
        /// <param name="targetType">The Type to return. It is always assumed to extend IList</param>
        /// <param name="parameter">Not used. Can be null.</param>
        /// <param name="culture">Not used. Can be null.</param>
        /// <returns>An IList of strings</returns>
        public object Convert(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            // A string is not an ICollection, so text values take the single-value path below.
            global::System.Collections.ICollection valueAsCollection = value as global::System.Collections.ICollection;

            if (valueAsCollection != null)
            {
                //Value is a list. Need to make it fit the serverlist.
                return GetMatchingChoiceOptions(valueAsCollection);
            }

            // A matched option is returned as its text for string targets, or as the option itself
            // where the target accepts a ChoiceOption, such as object. Any other target falls
            // through to the checks below.
            NationalInstruments.Config.ObjectModel.ChoiceOption option = GetMatchingChoiceOption(value);
            if (option != null)
            {
                if (targetType == typeof(string))
                {
                    return option.Text;
                }
                else if (targetType.IsAssignableFrom(typeof(NationalInstruments.Config.ObjectModel.ChoiceOption)))
                {
                    return option;
                }
            }

            // Values without an option still pass through unchanged when the target type can hold
            // them.
            if (targetType.IsAssignableFrom(value.GetType()))
            {
                return value;
            }

            // The message lists every option as "Value: Text" to show which values would have
            // converted.
            global::System.Text.StringBuilder error = new global::System.Text.StringBuilder();
            error.AppendFormat("Could not convert from {0} to {1}. Value={2}\nValid Values:\n", value.GetType(), targetType, value);
            foreach (NationalInstruments.Config.ObjectModel.ChoiceOption option2 in Options)
            {
                error.AppendFormat("{0}: {1}\n", option2.Value, option2.Text);
            }
            throw new global::System.ArgumentOutOfRangeException("value", error.ToString());
        }

        /// <summary>
        /// Converts back to the original string for bindings to update their source.
        /// </summary>
        /// <param name="value">The string to convert</param>
        /// <param name="targetType">Type of the target to convert to. This should always be the type passed to Convert's value parameter.</param>
        /// <param name="parameter">Not Used. Can be null.</param>
        /// <param name="culture">Not Used. Can be null.</param>
        /// <returns>The original string</returns>
        public object ConvertBack(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture)
        {
            NationalInstruments.Config.ObjectModel.ChoiceOption valueAsOption = value as NationalInstruments.Config.ObjectModel.ChoiceOption;
            if (valueAsOption != null)
            {
                if (targetType.IsAssignableFrom(valueAsOption.Value.GetType()))
                {
                    return valueAsOption.Value;
                }
            }
            else if (value is string)
            {
                // Text is matched with case-sensitive string equality, and only the first option
                // with that text is considered.
                foreach (NationalInstruments.Config.ObjectModel.ChoiceOption option in Options)
                {
                    if (option.Text.Equals(value))
                    {
                        if (targetType.IsAssignableFrom(option.Value.GetType()))
                        {
                            return option.Value;
                        }
                        // The search stops at the first text match; if that option's value does
                        // not fit targetType, the exception below is thrown rather than trying
                        // later options.
                        break;
                    }
                }
            }

            throw new global::System.ArgumentOutOfRangeException(string.Format("Could not convert back from {0} to {1}", value == null ? null : value.GetType(), targetType));
        }

        /// <summary>
        /// Keeps the order of sourceList and drops values that have no option, so the result may be
        /// shorter than the input; an empty input gives an empty list.
        /// </summary>
        private global::System.Collections.Generic.List<NationalInstruments.Config.ObjectModel.ChoiceOption> GetMatchingChoiceOptions(global::System.Collections.IEnumerable sourceList)
        {
            global::System.Collections.Generic.List<NationalInstruments.Config.ObjectModel.ChoiceOption> newOptions = new global::System.Collections.Generic.List<NationalInstruments.Config.ObjectModel.ChoiceOption>();
            foreach (object sourceVal in sourceList)
            {
                NationalInstruments.Config.ObjectModel.ChoiceOption option = GetMatchingChoiceOption(sourceVal);
                if (option != null)
                {
                    newOptions.Add(option);
                }
            }
            return newOptions;
        }

        /// <summary>
        /// The first option whose Value equals the value wins, and null is returned when none
        /// matches. Boxed types must agree: an int 1 does not equal a uint 1.
        /// </summary>
        private NationalInstruments.Config.ObjectModel.ChoiceOption GetMatchingChoiceOption(object value)
        {
            foreach (NationalInstruments.Config.ObjectModel.ChoiceOption option in Options)
            {
                if (global::System.Object.Equals(value, option.Value))
                {
                    return option;
                }
            }
            return null;
        }
    }
}
