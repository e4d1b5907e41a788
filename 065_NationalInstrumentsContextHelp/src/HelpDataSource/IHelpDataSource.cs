using NationalInstruments.ContextHelp.HelpContent;

namespace NationalInstruments.ContextHelp.HelpDataSource
{
    /// <summary>
    /// Interface for retrieving document(Help Content) from any source.
    /// </summary>
    public interface IHelpDataSource
    {
        /// <summary>
        /// Retrieves the help corresponding to source info. 
        /// It may retrieve data from any source.
        /// </summary>
        /// <param name="sourceInfo">Location of XML</param>
        /// <param name="optionalParameters">OPtional parameters</param>
        /// <returns>IHelpContent corresponding to given help id and help format</returns>
        IHelpContent RetrieveHelpContent(HelpSourceInfo sourceInfo, params object[] optionalParameters);
    }
}
