namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.Composition;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
    using System.ComponentModel.Composition;

    /// <summary>
    /// MEF export keyed by TemplateDataTypeUniqueID, so the export and the data class share one ID.
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [ExportMetadata("UniqueID", FullTemplateData.TemplateDataTypeUniqueID)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class FullTemplateDataType : TemplateDataType<FullTemplateData>
    {
    }

    // This is the class that holds the template's data. It holds the topic unique identifier. The types of simple data defined in this class compose a topic.
    public class FullTemplateData : TemplateData
    {
        public const string TemplateDataTypeUniqueID = "Full";

        public FullTemplateData()
        {
            UniqueID = TemplateDataTypeUniqueID;
        }

        /// <summary>
        /// One content box. With the title, TemplateParts holds 2 entries.
        /// </summary>
        public override void InitializeParts()
        {
            InitializeParts(1);
        }
    }
}
