using System.Collections.Generic;
using System.ComponentModel;

// Written new (declared in no part): the metadata of an exported view model provider that 405's
// DesignerEditControlViewModelFactory reads.
namespace NationalInstruments.Shell
{
    /// <summary>
    /// The metadata of an exported <see cref="IProvideViewModels"/>.
    /// </summary>
    public interface IProvideViewModelsInfo
    {
        /// <summary>Gets the keywords of the provider's BindsToKeyword attributes; null when it has none.</summary>
        [DefaultValue(null)]
        IEnumerable<string> BindsToKeywords { get; }
    }
}
