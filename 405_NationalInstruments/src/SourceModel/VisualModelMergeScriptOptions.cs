namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A property symbol's service that tells how a merge script treats the property of a visual model.
    /// </summary>
    public class VisualModelMergeScriptOptions
    {
        /// <summary>
        /// Creates the options.
        /// </summary>
        /// <param name="extendsLookInto">Whether the merge script's look into the model extends to the property.</param>
        public VisualModelMergeScriptOptions(bool extendsLookInto)
        {
            ExtendsLookInto = extendsLookInto;
        }

        /// <summary>Gets a value indicating whether the merge script's look into the model extends to the property.</summary>
        public bool ExtendsLookInto { get; }
    }
}
