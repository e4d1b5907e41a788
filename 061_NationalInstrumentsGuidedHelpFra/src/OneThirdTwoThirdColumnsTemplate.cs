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
    [ExportMetadata("UniqueID", OneThirdTwoThirdColumnsTemplateData.TemplateDataTypeUniqueID)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class OneThirdTwoThirdColumnsTemplateType : TemplateDataType<OneThirdTwoThirdColumnsTemplateData>
    {
    }

    // This is the class that holds the template's data. It holds the topic unique identifier. The types of simple data defined in this class compose a topic.
    public class OneThirdTwoThirdColumnsTemplateData : TemplateData
    {
        public const string TemplateDataTypeUniqueID = "OneThirdTwoThirdColumns";

        public OneThirdTwoThirdColumnsTemplateData()
        {
            UniqueID = TemplateDataTypeUniqueID;
        }

        /// <summary>
        /// Two column boxes, the narrow one first. With the title, TemplateParts holds 3 entries.
        /// </summary>
        public override void InitializeParts()
        {
            InitializeParts(2);
        }
    }
}
