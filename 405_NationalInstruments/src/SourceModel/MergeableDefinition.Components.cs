using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: the components of a mergeable definition, which Merge adds the merged elements to and the menu
    // definition of part 318 adds its menu to.
    public abstract partial class MergeableDefinition
    {
        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));
    }
}
