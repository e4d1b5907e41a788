namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify match single character.
    /// </summary>
    public interface IHasMatchSingleCharacterProperty
    {
        /// <summary>
        /// Gets or sets a  <see cref="Boolean" />.
        /// </summary>
        bool MatchSingleCharacter { get; set; }
    }
}
