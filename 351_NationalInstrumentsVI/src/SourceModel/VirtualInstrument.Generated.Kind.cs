using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Written new: the specific kind the generated <see cref="CallParentMethod.SpecificKind"/> returns (no part held its helper).
    /// </summary>
    public partial class CallParentMethod
    {
        /// <summary>
        /// Gets the kind the node's visual behavior and help are looked up by: its domain name and element name, and the type
        /// name of the model facade among its components when it holds one (the form 309's literals give their kinds).
        /// </summary>
        private string GetSpecificKindFromFacadeAndDomainName()
        {
            var specificKind = DomainName + ":" + ElementName;
            var facade = Components.OfType<IModelFacade>().LastOrDefault();
            return facade == null ? specificKind : specificKind + "." + facade.GetType().Name;
        }
    }
}
