using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new: makes the palette items of a <see cref="CreateNewDocumentAndMethodCallPaletteElementLeaf"/> (keyword: its
    /// type name): the docked palette's and the context palette's items that create the new document as the drag starts.
    /// Other kinds of palette ask the default factory.
    /// </summary>
    [Export(typeof(IViewModelFactory))]
    [BindsToKeyword(nameof(CreateNewDocumentAndMethodCallPaletteElementLeaf))]
    public sealed class CreateNewDocumentAndMethodCallPaletteItemViewModelFactory : IViewModelFactory
    {
        /// <inheritdoc />
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
        {
            var keywords = bindingKeywords.Select(keyword => keyword.ToString()).ToList();
            if (keywords.Contains(new BindingKeyword(DockedPaletteViewModel.DockedPaletteItemKeyword).ToString()))
            {
                return new CreateNewDocumentAndMethodCallDockedPaletteItemViewModel();
            }
            if (keywords.Contains(new BindingKeyword(ContextPaletteItemViewModel.ContextPaletteItemKeyword).ToString()))
            {
                return new CreateNewDocumentAndMethodCallContextPaletteItemViewModel();
            }
            return null;
        }
    }
}
