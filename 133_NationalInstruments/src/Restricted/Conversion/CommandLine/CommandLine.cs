namespace NationalInstruments.Restricted.Conversion.CommandLine
{
    /// <summary>
    /// Action invoked for an option with a key and a value.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    /// <param name="key">The key.</param>
    /// <param name="value">The value.</param>
    public delegate void OptionAction<TKey, TValue>(TKey key, TValue value);

    /// <summary>
    /// This ValueType indicates whether or not the option take a value.
    /// </summary>
    public enum OptionValueType
    {
        /// <summary>
        /// Do not accept (or need) an option parameter, e.g. /verbose. This is the default.
        /// </summary>
        None,

        /// <summary>
        /// An option parameter is optional, e.g. /diag[nostics] or /diag[nostics]=3.
        /// Long option names may have an equals char followed by the option parameter.
        /// Short option names may have an equals char or no space between the char and parameter value.
        /// </summary>
        Optional,

        /// <summary>
        /// An option parameter is required, e.g. /file=name, /file:name or /file name.
        /// </summary>
        Required,
    }
}
