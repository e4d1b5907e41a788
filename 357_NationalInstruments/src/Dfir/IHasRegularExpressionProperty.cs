namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify regular expression.
    /// </summary>
    public interface IHasRegularExpressionProperty
    {
        /// <summary>
        /// Gets or sets a  <see cref="Boolean" />.
        /// </summary>
        bool IsRegularExpression { get; set; }
    }
}
