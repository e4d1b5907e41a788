namespace NationalInstruments.Dfir
{
	/// <summary>
    /// Property to specify convert40.
	/// </summary>
    public interface IHasConvert40Property
	{
        /// <summary>
        /// Gets or sets the  <see cref="Boolean" />.
        /// </summary>
        bool Convert40 { get; set; }
	}
}
