namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// MEF meta data for <see cref="ITemplateDataType"/>.
    /// </summary>
    public interface ITemplateDataTypeMetaData
    {
        /// <summary>
        /// Gets the unique guid that tags what type of data this is.
        /// </summary>
        string UniqueID { get; }
    }
}
