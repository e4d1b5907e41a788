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
        /// <param name="ignoreWhenGeneratingFromControl">Whether the property is left out of a control generated from another
        /// (a type definition's control made from the original control).</param>
        /// <param name="preserveDuringReplacement">Whether a control replaced by its control definition's control keeps its
        /// value of the property.</param>
        public VisualModelMergeScriptOptions(bool extendsLookInto, bool ignoreWhenGeneratingFromControl = false, bool preserveDuringReplacement = false)
        {
            ExtendsLookInto = extendsLookInto;
            IgnoreWhenGeneratingFromControl = ignoreWhenGeneratingFromControl;
            PreserveDuringReplacement = preserveDuringReplacement;
        }

        /// <summary>Gets a value indicating whether a control replaced by its control definition's control keeps its value of
        /// the property.</summary>
        public bool PreserveDuringReplacement { get; }

        /// <summary>Gets a value indicating whether the merge script's look into the model extends to the property.</summary>
        public bool ExtendsLookInto { get; }

        /// <summary>Gets a value indicating whether the property is left out of a control generated from another.</summary>
        public bool IgnoreWhenGeneratingFromControl { get; }
    }
}
