namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Property to specify sign extension.
    /// </summary>
    public interface IHasSignExtensionProperty
    {
        /// <summary>
        /// Gets or sets the integer value to indicate sign extension.
        /// </summary>
        /// <value> 0 = no flag, 1 = zero extended, 2 = sign extended.</value>
        int SignExtension { get; set; }
    }
}
