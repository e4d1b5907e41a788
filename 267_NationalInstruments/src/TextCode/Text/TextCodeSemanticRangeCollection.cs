namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Creates a collection of <see cref="TextCodeSemanticRange"/> objects.
    /// </summary>
    public class TextCodeSemanticRangeCollection : TextOffsetRangeCollection<TextCodeSemanticRange>
    {
        /// <summary>
        /// Construct collection.
        /// </summary>
        public TextCodeSemanticRangeCollection()
        {
        }
    }
}
