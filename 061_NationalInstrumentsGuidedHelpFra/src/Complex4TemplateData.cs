using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for Complex4
    /// </summary>
    public class Complex4TemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Complex4TemplateData()
        {
            // This ID must match the ExportMetadata UniqueID below and Complex4Container's
            // TemplateDataUniqueID, or the template cannot be found.
            UniqueID = "Complex4";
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
    /// Definition class for Complex4
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "Complex4")]
    public sealed class Complex4TemplateType : TemplateDataType<Complex4TemplateData>
    {
    }
}
