namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Decides whether a value matches a target value.
    /// </summary>
    public interface IValueMatcher
    {
        /// <summary>Returns whether the value matches the target.</summary>
        bool IsMatch(object value, object target);
    }
}
