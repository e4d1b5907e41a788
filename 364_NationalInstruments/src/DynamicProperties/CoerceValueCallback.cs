namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Coerces a property value before it is stored.
    /// </summary>
    /// <param name="target">The object that owns the property.</param>
    /// <param name="baseValue">The value before coercion.</param>
    /// <returns>The coerced value.</returns>
    public delegate object CoerceValueCallback(object target, object baseValue);
}
