namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify LV7x style.
    /// </summary>
    public interface IHasLV7xStyleProperty
    {
        /// <summary>
        /// Gets or sets a  <see cref="Boolean" />.
        /// </summary>
        bool LV7xStyle { get; set; }
    }
}
