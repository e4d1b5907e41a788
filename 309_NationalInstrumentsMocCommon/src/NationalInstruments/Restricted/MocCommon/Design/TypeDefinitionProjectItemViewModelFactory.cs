/*
 * An exported factory for project item view models bound to the type definition keyword.
 * CreateViewModel returns a new TypeDefinitionProjectItemViewModel when that keyword is among the
 * given bindings, and null otherwise.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Determines the correct Type Definition building block view model based
    /// on the envoy's keywords.
    /// </summary>
    [Export(typeof(IViewModelFactory))]
    [RequiredKeyword("ProjectItem")]
    [BindsToKeyword("NationalInstruments.MocCommon.Modeling.TypeDefinition")]
    public class TypeDefinitionProjectItemViewModelFactory : IViewModelFactory
    {
        /// <inheritdoc />
        public IViewModel CreateViewModel(IEnumerable<BindingKeyword> bindingKeywords)
        {
            // The keyword text must match the BindsToKeyword value exactly. Any other set of
            // keywords, including an empty one, leads to the null return.
            if (bindingKeywords.Contains((BindingKeyword)"NationalInstruments.MocCommon.Modeling.TypeDefinition"))
            {
                return new TypeDefinitionProjectItemViewModel();
            }
            return null;
        }
    }
}
