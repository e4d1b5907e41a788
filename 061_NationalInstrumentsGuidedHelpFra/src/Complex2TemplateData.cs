using System.ComponentModel.Composition;

namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// The Content object for Complex2
    /// </summary>
    public class Complex2TemplateData : TemplateData
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Complex2TemplateData()
        {
            // This ID must match the ExportMetadata UniqueID below and Complex2Container's
            // TemplateDataUniqueID, or the template cannot be found.
            UniqueID = "Complex2";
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
    /// Definition class for Complex2
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("UniqueID", "Complex2")]
    public sealed class Complex2TemplateType : TemplateDataType<Complex2TemplateData>
    {
    }
}
