using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: the keywords an envoy binds by, as 223, 258, 259/390 and 309 read them (a component's type keyword,
    // a shared resource collection's model definition type, ...): those of FullBindingKeywords.
    public abstract partial class Envoy
    {
        /// <summary>Gets the keywords the services bound to the envoy are found by (<see cref="FullBindingKeywords"/>).</summary>
        public IEnumerable<BindingKeyword> BindingKeywords => FullBindingKeywords;
    }
}
