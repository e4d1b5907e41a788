using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// A definition read for comparison: the definition and the wrappers of its contents.
    /// </summary>
    public interface IDefinitionContentInformation
    {
        /// <summary>The definition read.</summary>
        Definition Definition { get; }

        /// <summary>The wrappers of the contents the owner holds.</summary>
        IEnumerable<ContentWrapper> GetContentWrappersInOwner(Content owner);
    }
}
