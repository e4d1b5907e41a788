using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A definition that merge scripts (pasted or dropped content) can be merged into.
    /// </summary>
    public abstract partial class MergeableDefinition : Definition, IMergeTarget
    {
        /// <summary>
        /// Merges elements into the definition: they become its components.
        /// </summary>
        /// <param name="resolver">Resolves the names the merged elements take.</param>
        /// <param name="toMerge">The elements to merge.</param>
        /// <returns>The elements added.</returns>
        public virtual MergeResult Merge(MergeScriptResolver resolver, IEnumerable<Element> toMerge)
        {
            var result = new MergeResult { ElementsAdded = new List<Element>() };
            foreach (var element in toMerge)
            {
                AddComponent(element);
                result.ElementsAdded.Add(element);
            }
            return result;
        }
    }
}
