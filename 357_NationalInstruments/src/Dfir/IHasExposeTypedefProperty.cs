namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify expose typedef.
    /// </summary>
    public interface IHasExposeTypedefProperty
    {
        /// <summary>
        /// When true, enum typedef will be exposed.
        /// </summary>
        bool ExposeTypedef { get; set; }
    }
}
