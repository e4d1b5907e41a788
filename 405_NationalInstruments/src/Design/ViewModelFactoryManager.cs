using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

// Written new (declared in no part): the shared export that 206's cache lists as NationalInstruments.Design.ViewModelFactoryManager
// (importing the composition host); its users are the docked palette and palette control view models and 309's breakpoints.
namespace NationalInstruments.Design
{
    /// <summary>
    /// Finds the exported <see cref="IViewModelFactory"/> that makes the view model for a set of binding keywords.
    /// </summary>
    [Export(typeof(ViewModelFactoryManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ViewModelFactoryManager
    {
        private const string BindsToKeywordsKey = "BindsToKeywords";
        private const string RequiredKeywordsKey = "RequiredKeywords";

        /// <summary>Gets or sets the composition host whose factories are asked.</summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Makes the view model for the keywords. The keywords are tried in the order given (the most specific first,
        /// e.g. a palette element's type before the kind of palette): the factories bound to a keyword are asked in
        /// turn (those that require more keywords, the more specific, first), and the first view model one makes is
        /// returned. A factory is asked only when the keywords hold all its required keywords, and never twice.
        /// </summary>
        /// <param name="keywords">The keywords, the most specific first.</param>
        /// <returns>The view model, or null when no factory makes one.</returns>
        public IViewModel CreateViewModelForKeywords(params BindingKeyword[] keywords)
        {
            return CreateViewModelForKeywords((IEnumerable<BindingKeyword>)keywords);
        }

        /// <summary>Makes the view model for the keywords (see <see cref="CreateViewModelForKeywords(BindingKeyword[])"/>).</summary>
        /// <param name="keywords">The keywords, the most specific first.</param>
        /// <returns>The view model, or null when no factory makes one.</returns>
        public IViewModel CreateViewModelForKeywords(IEnumerable<BindingKeyword> keywords)
        {
            var keywordList = keywords?.Where(keyword => !keyword.IsEmpty()).ToList() ?? new List<BindingKeyword>();
            if (Host == null || Host.IsDisposed || keywordList.Count == 0)
            {
                return null;
            }
            var names = new HashSet<string>(keywordList.Select(keyword => keyword.ToString()));
            var exports = Host.GetExports<IViewModelFactory, IDictionary<string, object>>()
                .Where(export => EnvoyServiceFactories.MetadataStrings(export.Metadata, RequiredKeywordsKey)
                    .All(required => names.Contains(BindingKeyword.Parse(required).ToString())))
                .OrderByDescending(export => EnvoyServiceFactories.MetadataStrings(export.Metadata, RequiredKeywordsKey).Count())
                .ToList();
            var asked = new HashSet<object>();
            foreach (var keyword in keywordList)
            {
                var name = keyword.ToString();
                foreach (var export in exports)
                {
                    if (asked.Contains(export)
                        || !EnvoyServiceFactories.MetadataStrings(export.Metadata, BindsToKeywordsKey).Any(bound => BindingKeyword.Parse(bound).ToString() == name))
                    {
                        continue;
                    }
                    asked.Add(export);
                    var viewModel = export.Value.CreateViewModel(keywordList);
                    if (viewModel != null)
                    {
                        return viewModel;
                    }
                }
            }
            return null;
        }
    }
}
