using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemModel.Envoys
{
    /// <summary>
    /// Gives each project the builders' envoy rules: <see cref="SoftwareProcessRule"/> and
    /// <see cref="BuildSpecificationCleanupRule"/> act on the project's envoy changes (new, moved, renamed and removed files,
    /// user-created envoys), so they run in one master rule over the project's transactions, with the exported buckets and
    /// transaction caches, as a system diagram runs its filtered rules over its own.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Project))]
    internal sealed class SoftwareProcessRuleFactory : BatchRuleFactory
    {
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        public SoftwareProcessRuleFactory(ICompositionHost host)
        {
            _host = host;
        }

        /// <inheritdoc />
        public override ModelBatchRule CreateRule()
        {
            var rule = new MasterFilteredRule(_host.GetSharedExportedValues<IBucketFilteredRules>());
            foreach (var factory in _host.GetSharedExportedValues<ICreateFilteredTransactionCaches>())
            {
                rule.RegisterFactory(factory);
            }
            rule.RegisterRule(new SoftwareProcessRule());
            rule.RegisterRule(new BuildSpecificationCleanupRule());
            return rule;
        }
    }
}
