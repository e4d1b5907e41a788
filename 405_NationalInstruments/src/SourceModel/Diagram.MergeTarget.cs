using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: a diagram takes merged elements (a paste, a palette item dropped, 309's literal builder diagram that
    // a literal's merge script is merged into): they become its components, as a mergeable definition's do.
    public abstract partial class Diagram : IMergeTarget
    {
        /// <summary>Merges elements (those a merge script made) into this diagram as its components.</summary>
        /// <param name="resolver">The resolver of the merge.</param>
        /// <param name="toMerge">The elements to merge.</param>
        /// <returns>What was added.</returns>
        public virtual MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var result = new MergeResult { ElementsAdded = new List<Element>() };
            foreach (var element in toMerge)
            {
                AddComponent(element);
                result.ElementsAdded.Add(element);
                result.PrimaryElementsAdded.Add(element);
            }
            return result;
        }
    }
}
