/*
 * Exports a shared factory that creates HalfWithRightSplitTemplateData through the generic
 * TemplateDataType base.
 */
namespace NationalInstruments.GuidedHelpFramework.Model
{
    using NationalInstruments.Composition;
    using NationalInstruments.GuidedHelpFramework.Interfaces;
    using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Its UniqueID metadata is a plain literal, not a constant on the data class.
    /// </summary>
    [Export(typeof(ITemplateDataType))]
    [ExportMetadata("UniqueID", "HalfWithRightSplit")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class HalfWithRightSplitTemplateType : TemplateDataType<HalfWithRightSplitTemplateData>
    {
    }
}
