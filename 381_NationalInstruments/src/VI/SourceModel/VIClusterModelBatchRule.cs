/*
 * Exports a VI-specific cluster batch rule factory; the rule only inherits
 * MocClusterModelBatchRule without changes.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    [ExportBatchRuleFactory(typeof(VirtualInstrument))]
    public sealed class VIClusterModelBatchRuleFactory : BatchRuleFactory<VIClusterModelBatchRule>
    {
    }

    public class VIClusterModelBatchRule : MocClusterModelBatchRule
    {
    }
}
