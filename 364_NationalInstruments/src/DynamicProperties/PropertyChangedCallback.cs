namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Called when the value of a property changes.
    /// </summary>
    /// <param name="target">The object that owns the property.</param>
    /// <param name="e">Information about the change.</param>
    public delegate void PropertyChangedCallback(object target, PropertySymbolChangedEventArgs e);
}
