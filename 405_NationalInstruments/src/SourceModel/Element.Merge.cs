using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: an element's part in copying and merging: it adds what must travel with it to the merge script
    // being built (MergeScriptBuilder.AddElement calls it for each element and descendant), and processes itself once
    // merged into a target (MergeScriptResolver.Merge); 309's literals carry their value so.
    public abstract partial class Element : IMergeSource
    {
        /// <summary>Gets the elements added to the selection along with this one; by default none.</summary>
        public virtual IEnumerable<Element> ItemsToAddToSelection => Enumerable.Empty<Element>();

        /// <summary>Gets the elements written into a merge script along with this one; by default none.</summary>
        /// <param name="isPrimary">Whether this element is one of those the script was asked for.</param>
        /// <returns>The elements.</returns>
        public virtual IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            return Enumerable.Empty<MergeElement>();
        }

        /// <summary>Adds the data that travels with this element to a merge script being built; by default none.</summary>
        /// <param name="builder">The merge script builder.</param>
        public virtual void AddFusedParameters(MergeScriptBuilder builder)
        {
        }

        /// <summary>Processes this element once merged; by default nothing.</summary>
        /// <param name="resolver">The resolver of the merge.</param>
        /// <param name="target">The merge target, or null.</param>
        /// <param name="startingMergeLocation">The element the merge started at.</param>
        public virtual void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
        }
    }
}
