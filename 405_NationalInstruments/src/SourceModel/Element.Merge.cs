namespace NationalInstruments.SourceModel
{
    // Written new: an element's part in copying and merging: it adds what must travel with it to the merge script
    // being built (MergeScriptBuilder.AddElement calls it for each element and descendant), and processes itself once
    // merged into a target (MergeScriptResolver.Merge); 309's literals carry their value so.
    public abstract partial class Element
    {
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
