/*
 * Supplies, through composition, one registration strategy that gathers metadata from each
 * exported palette category. The metadata goes into a dictionary builder keyed by the category's
 * expanded item name. The factory keeps the composition host and passes it, together with the
 * helper, to the nested strategy. The strategy uses the host to reach the shared kind registry
 * when a builder has to be created. Errors on an export's metadata are reported with a common
 * heading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using Foundation;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Extension for registering system diagram palette categories
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IMetadataRegistrationStrategyFactory))]
    internal class PaletteCategoryExportRegistrationStrategyFactory : IMetadataRegistrationStrategyFactory
    {
        private readonly ICompositionHost _host;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="host">ICompositionHost for the application</param>
        [ImportingConstructor]
        public PaletteCategoryExportRegistrationStrategyFactory(ICompositionHost host)
        {
            _host = host;
        }

        /// <inheritdoc/>
        public IEnumerable<IRegistrationStrategy> Create(IMetadataRegistrationHelper helper)
        {
            // Create is an iterator, so the strategy is constructed only when the caller
            // enumerates the result.
            yield return new PaletteCategoryExportRegistrationStrategy(_host, helper);
        }

        private sealed class PaletteCategoryExportRegistrationStrategy : MetadataRegistrationStrategy<IPaletteCategoryExport, IMetadataAddendumMetadataView>
        {
            private readonly ICompositionHost _host;

            public PaletteCategoryExportRegistrationStrategy(ICompositionHost host, IMetadataRegistrationHelper helper) : base(host, helper)
            {
                _host = host;
            }

            protected override XNamespace GetNamespace(IMetadataAddendumMetadataView metadataView)
            {
                // ExpandedItemName is parsed as an expanded XML name, so a name of the form
                // {namespace}local yields that namespace.
                return XName.Get(metadataView.ExpandedItemName).Namespace;
            }

            protected override void RegisterExport(IMetadataRegistrationHelper helper, Lazy<IPaletteCategoryExport, IMetadataAddendumMetadataView> export)
            {
                var itemName = (XName)export.Metadata.ExpandedItemName;
                var metadataBuilder = helper.GetOrCreateMetadataDictionaryBuilder(itemName, CreateBuilder);
                foreach (var item in export.Metadata.ToMetadataDictionaryItems())
                {
                    // A key already present in the builder is not overwritten, so earlier values
                    // win over later duplicates registered for the same item name.
                    if (metadataBuilder.Items.Any(x => x.Key == item.Key) == false)
                    {
                        metadataBuilder.Add(item.Key, item.Value);
                    }
                }
            }

            private MetadataDictionary.Builder CreateBuilder(XName name)
            {
                return MetadataDictionary.CreateBuilder(_host.GetSharedExportedValue<IKindRegistry>());
            }

            protected override bool TryGetErrorMessage(IMetadataAddendumMetadataView metadataView, out string errorMessage)
            {
                // Returns true only when the view reports errors, and the combined message is
                // placed after a fixed heading line.
                if (metadataView.TryGetCombinedErrorMessage(out errorMessage))
                {
                    errorMessage = $"There were errors on an exported metadata addendum:\n{errorMessage}";
                    return true;
                }

                return false;
            }
        }
    }
}
