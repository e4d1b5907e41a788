using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Implementation of a filtered rule that is populated using
	/// additional rules and bucket filtered rules discovered via composition.
	/// </summary>
	internal sealed class CompositedMasterFilteredRule : MasterFilteredRule
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CompositedMasterFilteredRule"/> class.
		/// </summary>
		/// <param name="host">The shared composition host.</param>
		/// <param name="definitionBindingKeyword">The binding context for the rule.</param>
		public CompositedMasterFilteredRule(ICompositionHost host, BindingKeyword definitionBindingKeyword)
			: base(host.GetSharedExportedValues<IBucketFilteredRules>())
		{
			// The rules are added into the master filtered rule
			foreach (var factory in host.GetSharedExportedValues<ICreateFilteredTransactionCaches>())
			{
				// The transaction cache factories are registered before any rules.
				RegisterFactory(factory);
			}

			foreach (var rule in host.GetExports<FilteredRule, IServiceProviderMetadataView>())
			{
				// Only the rules whose metadata matches the given binding keyword are registered;
				// the others are left out.
				if (BindingKeyword.ShouldBind(definitionBindingKeyword.ToEnumerable(), rule.Metadata))
				{
					RegisterRule(rule.Value);
				}
			}
		}
	}
}
