namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Provides the default value of a property for a specific object.
    /// </summary>
    /// <param name="target">The object that owns the property.</param>
    /// <returns>The default value.</returns>
    public delegate object GetDefaultValueCallback(object target);
}
