namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Writes one value of a sequence as text.
    /// </summary>
    /// <typeparam name="T">The value type.</typeparam>
    /// <param name="value">The value.</param>
    /// <returns>The text.</returns>
    public delegate string SerializeFunction<T>(T value);

    /// <summary>
    /// Reads one value of a sequence from text.
    /// </summary>
    /// <typeparam name="T">The value type.</typeparam>
    /// <param name="text">The text.</param>
    /// <param name="value">The value read.</param>
    /// <returns>Whether the text held a value.</returns>
    public delegate bool TryDeserializeFunction<T>(string text, out T value);
}
