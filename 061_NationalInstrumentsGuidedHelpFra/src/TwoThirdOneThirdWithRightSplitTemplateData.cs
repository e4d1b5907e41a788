using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for Two Third One Third with right split.
    /// </summary>
    public class TwoThirdOneThirdWithRightSplitTemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TwoThirdOneThirdWithRightSplitTemplateData()
        {
            // This ID must match both the ExportMetadata UniqueID on the type below and the
            // container's TemplateDataUniqueID, or the container cannot find this template.
            UniqueID = "TwoThirdOneThirdWithRightSplit";
        }

        /// <summary>
        /// Initializes the content objects.
        /// </summary>
        public override void InitializeParts()
        {
            // Three content areas: the two-thirds column plus the two halves of the split right
            // column.
            InitializeParts(3);
        }
    }

    /// <summary>
    /// Definition class for Two Third One Third With Right Split.
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "TwoThirdOneThirdWithRightSplit")]
    public sealed class TwoThirdOneThirdWithRightSplitTemplateType : TemplateDataType<TwoThirdOneThirdWithRightSplitTemplateData>
    {
    }
}
