using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A <see cref="BatchRuleFactory{T}"/> for creating <see cref="ImageModelBatchRule"/> instances.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    public sealed class ImageModelBatchRuleFactory : BatchRuleFactory<ImageModelBatchRule>
    {
    }
}
