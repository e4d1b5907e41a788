namespace NationalInstruments.Core
{
    /// <summary>
    /// Tells whether a value is valid for a platform dependency property.
    /// </summary>
    public delegate bool PlatformValidateValueCallback(object value);
}
