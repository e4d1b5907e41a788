namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Interface for template data types to create the data backing objecct.
    /// </summary>
    public interface ITemplateDataType
    {
        /// <summary>
        /// Createss a data class associated with this type of template data..
        /// </summary>
        /// <returns>The new data class.</returns>
        TemplateData CreateData();
    }
}
