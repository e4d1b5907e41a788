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
    [ExportMetadata("UniqueID", BigSmallRowsTemplateData.TemplateDataTypeUniqueID)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class BigSmallRowsTemplateType : TemplateDataType<BigSmallRowsTemplateData>
    {
    }

    // This is the class that holds the template's data. It holds the topic unique identifier. The types of simple data defined in this class compose a topic.
    public class BigSmallRowsTemplateData : TemplateData
    {
        public const string TemplateDataTypeUniqueID = "BigSmallRows";

        public BigSmallRowsTemplateData()
        {
            UniqueID = TemplateDataTypeUniqueID;
        }

        /// <summary>
        /// Two row boxes, the big one first. With the title, TemplateParts holds 3 entries.
        /// </summary>
        public override void InitializeParts()
        {
            InitializeParts(2);
        }
    }
}
