using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.ProgressReporting;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A custom <see cref="MasterFilteredRule"/> to compose filtering rules and caching for TrueTarget Service Code Generation.
    /// </summary>
    public class CompositedMasterFilteredRule : MasterFilteredRule
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CompositedMasterFilteredRule"/>
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> that will provide the composition exported dependencies.</param>
        /// <param name="definitionBindingKeyword">The service definition's binding kewords; needed for filtering</param>
        public CompositedMasterFilteredRule(ICompositionHost host, BindingKeyword definitionBindingKeyword)
        : base(host.GetSharedExportedValues<IBucketFilteredRules>())
        {
            // Cache factories are registered before any rule, so they are already present when
            // rules are added.
            foreach (var f in host.GetSharedExportedValues<ICreateFilteredTransactionCaches>())
            {
                RegisterFactory(f);
            }

            // Only rules whose export metadata binds to this definition's keyword are registered;
            // the rest are skipped. If nothing matches, the rule set stays empty while the bucket
            // rules passed to the base constructor remain.
            foreach (var fr in host.GetExports<FilteredRule, IServiceProviderMetadataView>())
            {
                if (BindingKeyword.ShouldBind(definitionBindingKeyword.ToEnumerable(), fr.Metadata))
                {
                    RegisterRule(fr.Value);
                }
            }
        }
    }
}
