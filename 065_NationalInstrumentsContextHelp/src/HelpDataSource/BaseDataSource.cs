using NationalInstruments.ContextHelp.HelpContent;
namespace NationalInstruments.ContextHelp.HelpDataSource
{
    /// <summary>
    /// This class provides basic functionalities of the Data Source class
    /// </summary>
    public abstract class BaseDataSource : IHelpDataSource
    {
        /// <summary>
        /// Retrieves the help corresponding to source info. 
        /// It may retrieve data from any source.
        /// </summary>
        /// <param name="sourceInfo">Location of XML</param>
        /// <param name="optionalParameters">OPtional parameters</param>
        /// <returns>IHelpContent corresponding to given help id and help format</returns>
        public IHelpContent RetrieveHelpContent(HelpSourceInfo sourceInfo, params object[] optionalParameters)
        {
            // Public entry point that forwards unchanged to the derived class's RetrieveHelp. An
            // object array passed as optionalParameters arrives there as that same array, not
            // wrapped. Derived classes decide what a missing or unmatched help id returns.
            return RetrieveHelp(sourceInfo, optionalParameters);
        }
        
        /// <summary>
        /// Retrieves the help content based on help identifier and help format
        /// Default optionalParameters is null
        /// </summary>
        /// <param name="sourceInfo">Contains information about the place from where help is to be retrieved
        /// including HelpLocation, HelpFormat and HelpId</param>
        /// <param name="optionalParameters">Optional parameters</param>
        /// <returns>IHelp content corresponding to given help id and help format</returns>
        protected abstract IHelpContent RetrieveHelp(HelpSourceInfo sourceInfo, params object[] optionalParameters);
    }
}
