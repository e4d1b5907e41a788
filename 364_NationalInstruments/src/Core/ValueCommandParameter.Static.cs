namespace NationalInstruments.Core
{
    public partial class ValueCommandParameter
    {
        /// <summary>
        /// Sets the <see cref="Value" /> of a parameter that is a <see cref="ValueCommandParameter" />; any other parameter, and
        /// one whose command is executing (its update must not replace the value being executed), is left as it is.
        /// </summary>
        public static void SetValue(ICommandParameter parameter, object value)
        {
            var valueParameter = parameter as ValueCommandParameter;
            if (valueParameter != null && !valueParameter.Executing)
            {
                valueParameter.Value = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="Value" /> of a parameter that is a <see cref="ValueCommandParameter" />, otherwise null.
        /// </summary>
        public static object GetValue(ICommandParameter parameter)
        {
            var valueParameter = parameter as ValueCommandParameter;
            return valueParameter != null ? valueParameter.Value : null;
        }
    }
}
