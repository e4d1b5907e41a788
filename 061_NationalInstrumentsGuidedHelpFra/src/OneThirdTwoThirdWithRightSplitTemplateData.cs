using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for One Third Two Third with right split.
    /// </summary>
    public class OneThirdTwoThirdWithRightSplitTemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OneThirdTwoThirdWithRightSplitTemplateData()
        {
            // This ID must match both the ExportMetadata UniqueID on the type below and the
            // container's TemplateDataUniqueID, or the container cannot find this template.
            UniqueID = "OneThirdTwoThirdWithRightSplit";
        }

        /// <summary>
        /// Initializes the content objects.
        /// </summary>
        public override void InitializeParts()
        {
            // Three content areas: the one-third column plus the two halves of the split right
            // column.
            InitializeParts(3);
        }
    }

    /// <summary>
    /// Definition class for One Third Two Third With Right Split.
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "OneThirdTwoThirdWithRightSplit")]
    public sealed class OneThirdTwoThirdWithRightSplitTemplateType : TemplateDataType<OneThirdTwoThirdWithRightSplitTemplateData>
    {
    }
}
