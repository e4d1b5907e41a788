using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for Complex3
    /// </summary>
    public class Complex3TemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Complex3TemplateData()
        {
            // This ID must match the ExportMetadata UniqueID below and Complex3Container's
            // TemplateDataUniqueID, or the template cannot be found.
            UniqueID = "Complex3";
        }

        /// <summary>
        /// Initializes the content objects.
        /// </summary>
        public override void InitializeParts()
        {
            // Three content areas; changing the count changes how many parts every new page of
            // this layout gets.
            InitializeParts(3);
        }
    }

    /// <summary>
    /// Definition class for Complex3
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "Complex3")]
    public sealed class Complex3TemplateType : TemplateDataType<Complex3TemplateData>
    {
    }
}
