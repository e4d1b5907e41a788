namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// MEF meta data for <see cref="ITemplateLayoutControlType"/>.
    /// </summary>
    public interface ITemplateLayoutControlTypeMetaData
    {
        /// <summary>
        /// Gets the unique guid that tags what type of data this is.
        /// </summary>
        string UniqueID { get; }
    }
}
