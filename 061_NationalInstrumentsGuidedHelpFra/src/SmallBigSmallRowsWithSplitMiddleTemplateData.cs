using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for SmallBigSmallRows with Split in Middle.
    /// </summary>
    public class SmallBigSmallRowsWithSplitMiddleTemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SmallBigSmallRowsWithSplitMiddleTemplateData()
        {
            // This ID must match both the ExportMetadata UniqueID on the type below and the
            // container's TemplateDataUniqueID, or the container cannot find this template.
            UniqueID = "SmallBigSmallRowsWithSplitMiddle";
        }

        /// <summary>
        /// Initializes the content objects.
        /// </summary>
        public override void InitializeParts()
        {
            // Four content areas: the top and bottom rows plus the two halves of the split middle
            // row.
            InitializeParts(4);
        }
    }

    /// <summary>
    /// Definition class for SmallBigSmallRows with Split in Middle.
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "SmallBigSmallRowsWithSplitMiddle")]
    public sealed class SmallBigSmallRowsWithSplitMiddleTemplateType : TemplateDataType<SmallBigSmallRowsWithSplitMiddleTemplateData>
    {
    }
}
