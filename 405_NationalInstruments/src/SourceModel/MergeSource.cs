using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: what an element brings with it when it is copied or merged (every element is one, see Element.Merge.cs):
    // the elements selected with it, the elements written into the merge script with it (MergeScriptBuilder.AddElement
    // asks), its fused parameters, and its processing once merged. Callers: 309's data items and accessors, 341's system
    // diagram structures and nodes, 351/381's control references, 362's graph elements.

    /// <summary>
    /// An element that takes part in copying and merging.
    /// </summary>
    public interface IMergeSource
    {
        /// <summary>Gets the elements added to the selection along with this one.</summary>
        IEnumerable<Element> ItemsToAddToSelection { get; }

        /// <summary>Gets the elements written into a merge script along with this one.</summary>
        /// <param name="isPrimary">Whether this element is one of those the script was asked for (not one that came along).</param>
        /// <returns>The elements, each with where it goes when merged.</returns>
        IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary);

        /// <summary>Adds the data that travels with this element to a merge script being built.</summary>
        /// <param name="builder">The merge script builder.</param>
        void AddFusedParameters(MergeScriptBuilder builder);

        /// <summary>Processes this element once merged.</summary>
        /// <param name="resolver">The resolver of the merge.</param>
        /// <param name="target">The merge target, or null.</param>
        /// <param name="startingMergeLocation">The element the merge started at.</param>
        void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation);
    }

    /// <summary>
    /// An element written into a merge script along with another one, with the path (relative to the merge location,
    /// such as "./ancestor::SourceFile/=IDataItemOwner") of the owner it is merged into.
    /// </summary>
    public class MergeElement : MergeElementInfo
    {
        /// <summary>Creates the entry of an element merged where the element it comes with is.</summary>
        /// <param name="element">The element.</param>
        public MergeElement(Element element)
            : this(element, null)
        {
        }

        /// <summary>Creates the entry of an element merged into the owner a path names.</summary>
        /// <param name="element">The element.</param>
        /// <param name="matchPath">The path of its owner, or null for the merge location.</param>
        public MergeElement(Element element, string matchPath)
            : base(element)
        {
            Path = matchPath;
        }
    }
}
