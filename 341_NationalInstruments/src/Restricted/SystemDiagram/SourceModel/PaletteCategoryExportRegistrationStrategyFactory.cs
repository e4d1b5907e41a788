/*
 * Exports a MEF factory that yields a registration strategy for IPaletteCategoryExport exports.
 * The strategy parses each export's expanded item name as an XName: its namespace selects the
 * registration namespace, and the full name keys a metadata dictionary builder that the helper
 * returns or creates. Export metadata items are added only when their key is not yet in that
 * builder, so values already present win. Metadata view errors are reported with a header line
 * prepended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
#pragma warning disable 618
	[Preserve (AllMembers = true)]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(IMetadataRegistrationStrategyFactory))]
	internal class PaletteCategoryExportRegistrationStrategyFactory : IMetadataRegistrationStrategyFactory
	{
		private ICompositionHost _host;

		[ImportingConstructor]
		public PaletteCategoryExportRegistrationStrategyFactory(ICompositionHost host)
		{
			_host = host;
		}

		public IEnumerable<IRegistrationStrategy> Create(IMetadataRegistrationHelper helper)
		{
			// Being an iterator, the strategy is created only when the result is enumerated, and
			// exactly one is yielded.
			yield return new PaletteCategoryExportRegistrationStrategy(_host, helper);
		}

		private class PaletteCategoryExportRegistrationStrategy : MetadataRegistrationStrategy<IPaletteCategoryExport, IMetadataAddendumMetadataView>
		{
			private ICompositionHost _host;

			public PaletteCategoryExportRegistrationStrategy(ICompositionHost host, IMetadataRegistrationHelper helper) : base(host, helper)
			{
				_host = host;
			}

			protected override XNamespace GetNamespace(IMetadataAddendumMetadataView metadataView)
			{
				// For example, an expanded name of "{urn:a}Item" gives the namespace "urn:a".
				return XName.Get(metadataView.ExpandedItemName).Namespace;
			}

			protected override void RegisterExport(IMetadataRegistrationHelper helper, Lazy<IPaletteCategoryExport, IMetadataAddendumMetadataView> export)
			{
				var name = (XName)export.Metadata.ExpandedItemName;
				// CreateBuilder is passed as the factory for the case where no builder exists yet
				// for this name.
				var builder = helper.GetOrCreateMetadataDictionaryBuilder<MetadataDictionary.Builder>(name, CreateBuilder);

				// Only add export metadata items that have not been set by LVAddendumMetadata attributes.
				foreach (var item in MetadataSerializationUtilities.ToMetadataDictionaryItems(export.Metadata))
				{
					// Keys are checked against the builder's current items, so a key repeated
					// within one export is also added only once.
					if (builder.Items.Any(x => x.Key == item.Key))
					{
						continue;
					}

					builder.Add(item.Key, item.Value);
				}
			}

			private MetadataDictionary.Builder CreateBuilder(XName name)
			{
				// The IKindRegistry is fetched from the host each time a new builder is created.
				return MetadataDictionary.CreateBuilder(_host.GetSharedExportedValue<IKindRegistry>());
			}

			protected override bool TryGetErrorMessage(IMetadataAddendumMetadataView metadataView, out string errorMessage)
			{
				if (MetadataSerializationUtilities.TryGetCombinedErrorMessage(metadataView, out errorMessage))
				{
					// On failure the combined message gets a header line, and true tells the
					// caller an error exists; otherwise false is returned.
					errorMessage = "There were errors on an exported metadata addendum:\n" + errorMessage;
					return true;
				}
				return false;
			}
		}
	}
#pragma warning restore 618
}
