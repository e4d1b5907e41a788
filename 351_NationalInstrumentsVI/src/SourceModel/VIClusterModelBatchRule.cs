#region Using Directives

using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

#endregion

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Batch rule factory for VI clusters.
    /// </summary>
    [ExportBatchRuleFactory(typeof(VirtualInstrument))]
    public sealed class VIClusterModelBatchRuleFactory : BatchRuleFactory<VIClusterModelBatchRule>
    {

    }

    /// <summary>
    /// Batch rule which help maintain the implicit bundling/unbundling order of pins when typedef templates containing clusters were instantiated.
    /// </summary>
    public class VIClusterModelBatchRule : MocClusterModelBatchRule
    {
    }
}
