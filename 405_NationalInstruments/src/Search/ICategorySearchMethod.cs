using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Search
{
    /// <summary>
    /// This interface allows for advanced scenarios, where an application wants to search multiple databases.
    /// </summary>
    public interface ICategorySearchMethod
    {
        /// <summary>
        /// The search session. All post processing will point to this session.
        /// </summary>
        ISession Session { get; }

        /// <summary>
        /// Starts a search that will yield progress reports of type IHitListHolder<br/>
        /// This function will be considered done when it returns.<br/>
        /// When executing multiple searches, start doing your slower searches first. 
        /// E.g. If support level (DefaultSupport) is parsed and there's one external search, also used by the browse controller.
        /// Then the results showing up in the browse controller are near identical,
        /// but won't show up in presentation controller before the slow external search is complete.
        /// Improve presentation by finding all matches in the query (and still degrade gracefully while still performing the full match)
        /// E.g. "Time of day" could return "Time" and "Day" highlighted in Time of day  
        /// </summary>
        /// <param name="query">The search query in plain text.</param>
        /// <param name="categories">A list of all categories to search within. Null is accepted if there's no active category.</param>
        /// <param name="activeCategory">Active category. Null is accepted if there's no active category.</param>
        /// <param name="progress">The progress reporter to call when the search has found a few more results.</param>
        /// <param name="cancellationToken">The cancellation token. The token should be observed periodically and the search should abort if the functions returns.</param>
        Task SearchCategoryAsync(string query, IList<string> categories, string activeCategory, IProgress<IHitListHolder> progress, CancellationToken cancellationToken);

        /// <summary>
        /// Determines the support level of an category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns>The SupportLevel.</returns>
        SupportLevel SupportCategory(string category);
    }

    /// <summary>
    /// Constants to be used together with our special characters defined in the SpecialCharacters interface.
    /// </summary>
    public static class SpecialCharacters
    {
        /// <summary>
        /// Use this if you want to separate words from each other.
        /// </summary>
        public const string Seperator = "<>";
    }

    /// <summary>
    /// Defines to what extent a category is supported.
    /// </summary>
    public enum SupportLevel
    {
        /// <summary>
        /// You are the primary search method for the searched category.
        /// </summary>
        BestSupport,

        /// <summary>
        /// This is the default support you get.
        /// </summary>
        DefaultSupport,

        /// <summary>
        /// The category is not supported by this search and should not be executed.
        /// </summary>
        NotSupport,
    }
}
