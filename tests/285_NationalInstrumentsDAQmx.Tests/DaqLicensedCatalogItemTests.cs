using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The plug-in's licensed catalog items as the composition set composes them: an item whose licence identifier no
    /// licence gives stays out of the catalog even where the DAQmx licences the tree gives are activated.
    /// </summary>
    public class DaqLicensedCatalogItemTests
    {
        // A filter that includes a licensed part when one of its licences is activated, as the application's feature set does.
        private sealed class ActivatedLicences : ICompositionFilter
        {
            private readonly string[] _activated = { "{CD798038-1278-4673-8EB9-C9AF2BC8807B}", "{D040593E-F184-4AE5-9FEF-C98560B096D8}" };

            public ICompositionFilter Clone() => this;

            public FilterResult FilterCatalog(string licenseIdentifier) => FilterResult.Include;

            public FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier) => FilterResult.Include;

            public FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers) =>
                licenseIdentifiers.Any(_activated.Contains) ? FilterResult.Include : FilterResult.Exclude;

            public void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
            {
            }

            public void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata)
            {
            }
        }

        [Fact]
        public void AnItemWhoseLicenceNoLicenceGivesStaysOutOfTheCatalog()
        {
            var directory = Path.Combine(Path.GetTempPath(), "daqlicence" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            var plugin = typeof(DAQmxSymbols).Assembly.Location;
            File.Copy(plugin, Path.Combine(directory, Path.GetFileName(plugin)));
            using (var host = CompositionHost.InitializeNewHost(new ActivatedLicences(), new[] { new ComponentLocation(directory) }))
            {
                var items = host.GetExports<ICatalogItemExport, IDictionary<string, object>>()
                    .Select(export => export.Metadata["ExpandedItemName"] as string).ToList();
                Assert.Contains(GALTAVO6216OEM_7360CatalogItem.Name.ToString(), items);
                Assert.DoesNotContain(GALTAVO6212OEM_7361CatalogItem.Name.ToString(), items);
                Assert.DoesNotContain(GALTAVO6366128MS_756BCatalogItem.Name.ToString(), items);
            }
        }
    }
}
