namespace NationalInstruments.ContextHelp.HelpDataSource
{
    /// <summary>
    /// Interface having Content Type
    /// </summary>
    public interface IHelpDataSourceMetadata
    {
        /// <summary>
        /// This string  specifies the format of the help content that will be retrieved by the data source using help id. It is HTML, FLASH, XML, Text etc
        /// </summary>
        string ContentType { get; }
    }
}
