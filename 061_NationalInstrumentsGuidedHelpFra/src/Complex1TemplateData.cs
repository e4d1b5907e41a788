using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for Complex1
    /// </summary>
    public class Complex1TemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Complex1TemplateData()
        {
            // This ID must match the ExportMetadata UniqueID below and Complex1Container's
            // TemplateDataUniqueID, or the template cannot be found.
            UniqueID = "Complex1";
        }

        /// <summary>
        /// Initializes the content objects.
        /// </summary>
        public override void InitializeParts()
        {
            // Four content areas; changing the count changes how many parts every new page of this
            // layout gets.
            InitializeParts(4);
        }
    }

    /// <summary>
    /// Definition class for Complex1
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "Complex1")]
    public sealed class Complex1TemplateType : TemplateDataType<Complex1TemplateData>
    {
    }
}
