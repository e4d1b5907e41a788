namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Determines whether a value is valid for a property.
    /// </summary>
    /// <param name="value">The value to validate.</param>
    /// <returns>true if the value is valid; otherwise, false.</returns>
    public delegate bool ValidateValueCallback(object value);
}
