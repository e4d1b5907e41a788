namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.Composition;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
    using System.ComponentModel.Composition;

    /// <summary>
    /// MEF export keyed by the same constant that the data class uses as its UniqueID.
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [ExportMetadata("UniqueID", TwoThirdOneThirdColumnsTemplateData.TemplateDataTypeUniqueID)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class TwoThirdOneThirdColumnsTemplateType : TemplateDataType<TwoThirdOneThirdColumnsTemplateData>
    {
    }

    // This is the class that holds the template's data. It holds the topic unique identifier. The types of simple data defined in this class compose a topic.
    public class TwoThirdOneThirdColumnsTemplateData : TemplateData
    {
        public const string TemplateDataTypeUniqueID = "TwoThirdOneThirdColumns";

        public TwoThirdOneThirdColumnsTemplateData()
        {
            UniqueID = TemplateDataTypeUniqueID;
        }

        /// <summary>
        /// Two column boxes, the wide one first. With the title, TemplateParts holds 3 entries.
        /// </summary>
        public override void InitializeParts()
        {
            InitializeParts(2);
        }
    }
}
