using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.VI.SourceModel
{
	/// <summary>
	/// Provides scope for analysis with UdrClass associated with the envoy with the UdrEvent service
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
	
	[Foundation.Preserve(AllMembers = true)]
	
	[BindsToModelDefinitionType("NationalInstruments.VI.SourceModel.UdrClass")]
	[BindOnTargeted]
	[ProvidedInterface(typeof(IProvideDataType))]
	[ProvidedInterface(typeof(IProvideMessageScope))]
	[ProvidedInterface(typeof(IDependencyTargetExport))]
	internal sealed class UdrClassCacheServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// The cache service that wraps an instance of a <see cref="UdrClassCache"/>.
		/// </summary>
		private sealed class UdrClassCacheService : NationalInstruments.MocCommon.SourceModel.TypeDefinitionCacheService, IProvideMessageScope
		{
			protected override NationalInstruments.SourceModel.BasicModelCache CreateBasicModelCache()
			{
				return UdrClassCache.Create(ElementCreateInfo.ForNew);
			}

			/// <summary>
			/// Reports export changes only when some transaction in the batch touches this
			/// UdrClass, its definition or its UdrDefinition. Otherwise it returns nothing, so
			/// unrelated edits do not invalidate this envoy.
			/// </summary>
			protected override IEnumerable<string> GetExportChangesFromTransaction(TransactionEventArgs e)
			{
				foreach (var trans in e.Transactions)
				{
					// Just inspect the target element to make sure we inspect all of the transactions in this scope.
					// If that is insufficient, then some registration mechanism will be needed.
					// This way, the envoy is only invalidated when transactions impact this scope, not all MMI scopes.
					var targetElement = trans.TargetElement;

					// Need to look at old owner because this might be a removal of this cache,
					// in which case we want to invalidate the owner's scope
					if (targetElement.Owner == null && trans is OwnerComponentTransactionItem)
					{
						// A removed element has no owner, so the old owner stands in. Removing
						// this cache then still invalidates its owner's scope.
						var ownerItem = trans as OwnerComponentTransactionItem;
						if (ownerItem?.OldOwner != null)
							targetElement = ownerItem.OldOwner;
					}

					// The referenced definition must be a UdrClass. Any other type makes this cast
					// throw.
					UdrClass udrClass = (UdrClass)AssociatedEnvoy.ReferenceDefinition;
					bool affectsScope = (targetElement == udrClass
						|| targetElement.Definition == udrClass
						|| targetElement == udrClass.UdrDefinition);

					// Return the changes once we find out this scope is affected
					if (affectsScope)
						return base.GetExportChangesFromTransaction(e);
				}

				// Reached when nothing in the batch touched this scope, including an empty
				// transaction list.
				return Enumerable.Empty<string>();
			}
		}

		protected override EnvoyService CreateService()
		{
			return new UdrClassCacheService();
		}
	}
}
