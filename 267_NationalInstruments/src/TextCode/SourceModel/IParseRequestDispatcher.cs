using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>Defines the ways to route parse requests.</summary>
	public interface IParseRequestDispatcher
	{
        /// <summary> 
        /// Gets the <see cref="Element"/> that is currently undergoing a delayed
        /// parse analysis. 
        /// </summary>
        Element DelayedAnalysisElement { get; }

        /// <summary>
        /// Basically it will new up a text code compile request for the language provider
        /// and has the option to make it delayed.
        /// Will throw ArgumentException if text code content doesn't have any language providers.
        /// </summary>
        /// <param name="textCodeLanguageProvider">language provider that requests the compile</param>        
        void QueueRequestForElement(ITextCodeLanguageProvider textCodeLanguageProvider);
        
        /// <summary>
        /// Allows semantic analysis of the element's text buffer to occur with a delay.
        /// </summary>
        /// <param name="element">The element.</param>
        void EnableDelayedSemanticAnalysisForElement(Element element);

        /// <summary>
        /// Immediately performs a semantic analysis of the element's text buffer and ensures every 
        /// element that has delayed parsing enabled will not be delayed (until delayed parsing is 
        /// explicitly enabled again for the element(s)
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="action">determines the behavior regarding already existing requests</param>
        void DisableDelayedSemanticAnalysisForElement(Element element, ExistingRequestAction action);
    }
}
