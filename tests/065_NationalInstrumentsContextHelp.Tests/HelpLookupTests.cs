/*
 * Resolves help topics end to end. ContextHelpHost.Compose builds a framework from the chosen
 * brokers and sources, and FetchHelp gets an element's help. The RecordingDataSource title reads
 * "source|location|format|helpId", showing what the configuration picked. The long help shows
 * which broker filled the annotation span. One test instead scans the framework's own assembly
 * through the real composition host.
 */
using System.Collections.Generic;
using System.IO;
using NationalInstruments.Composition;
using NationalInstruments.ContextHelp.ConfigurationSettings;
using NationalInstruments.ContextHelp.HelpBroker;
using Xunit;

namespace NationalInstruments.ContextHelp.Tests
{
    /// <summary>
    /// Topic resolution: from an element's help id and domain, through the brokers' configuration items, to the
    /// broker, data source, location and format that serve its help.
    /// </summary>
    public class HelpLookupTests
    {
        [Fact]
        public void TheCompositionHostOffersTheFrameworkAndTheDefaultBrokerToItsImporters()
        {
            // The component directory is freshly created and empty, so the host scans nothing from
            // it. The non-recursive Delete after composition succeeds only because it stays empty.
            var components = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(components, true, false)) });
            host.AddToComposition(typeof(ContextHelpFramework).Assembly);
            Directory.Delete(components);

            Assert.Single(host.CompositionContainer.GetExports<ContextHelpFramework>());
            Assert.Single(host.CompositionContainer.GetExports<ContextHelpConfigurationManager>());
            // Single requires exactly one broker export in the assembly, and its metadata names it
            // DefaultHelpBroker.
            var broker = Assert.Single(host.CompositionContainer.GetExports<IHelpBroker, IHelpBrokerMetadata>());
            Assert.Equal("DefaultHelpBroker", broker.Metadata.Name);
        }

        [Fact]
        public void ElementHelpIsFetchedFromItsDomainsBrokerAndSourceAndAnnotated()
        {
            // LegoBroker's item "Lego.*, richtext,blocks" splits on commas into namespace, format
            // and location.
            var framework = ContextHelpHost.Compose(typeof(LegoBroker), typeof(DefaultHelpBroker), typeof(HtmlSource), typeof(RichTextSource));

            var help = framework.FetchHelp(ContextHelpHost.Element("Lego.Blocks.Move", "Lego"));

            // The format " richtext" (the space after the comma stays) still picks the RichText source.
            Assert.Equal("RichTextSource|blocks| richtext|Lego.Blocks.Move", help.Title());
            // The broker's value replaces only the opening span tag, so the closing "</span>" is
            // kept.
            Assert.Equal("Wire LegoBroker:Port=A>port</span> to the motor.", help.LongHelp());
        }

        [Fact]
        public void TheMostSpecificNamespaceWinsInEveryDomainAndKeepsFieldsItLeavesOpen()
        {
            // The Lego domain's brokers come before the default domain's, so its items are not in namespace order.
            var framework = ContextHelpHost.Compose(typeof(MotorBroker), typeof(LegoBroker), typeof(DefaultHelpBroker), typeof(HtmlSource), typeof(RichTextSource));

            // Small matches only MotorBroker's "Lego.Blocks.Motor.*", which gives no format or
            // location. Those two fields are therefore taken from LegoBroker's "Lego.*" item.
            var small = framework.FetchHelp(ContextHelpHost.Element("Lego.Blocks.Motor.Small", "Lego"));
            Assert.Equal("RichTextSource|blocks| richtext|Lego.Blocks.Motor.Small", small.Title());
            Assert.StartsWith("Wire MotorBroker:", small.LongHelp());

            // The exact id matches MotorBroker's second item, whose own format and location win.
            var large = framework.FetchHelp(ContextHelpHost.Element("Lego.Blocks.Motor.Large", "Lego"));
            Assert.Equal("HtmlSource|large|Html|Lego.Blocks.Motor.Large", large.Title());

            // Only "Lego.*" covers this id, so LegoBroker serves it.
            var sensor = framework.FetchHelp(ContextHelpHost.Element("Lego.Sensor", "Lego"));
            Assert.StartsWith("Wire LegoBroker:", sensor.LongHelp());
        }

        [Fact]
        public void IdsADomainDoesNotCoverFallBackToTheDefaultDomain()
        {
            var framework = ContextHelpHost.Compose(typeof(LegoBroker), typeof(DefaultHelpBroker), typeof(HtmlSource), typeof(RichTextSource));

            // "*,Html": every id, no location; the default broker fills annotations with nothing.
            foreach (var domain in new[] { "Lego", "Unknown", null })
            {
                // The Lego domain covers no Docs id, and an unknown or null domain has no items at
                // all. All three fall through to the default broker.
                var help = framework.FetchHelp(ContextHelpHost.Element("Docs.Page", domain));
                Assert.Equal("HtmlSource||Html|Docs.Page", help.Title());
                Assert.Equal("Wire port</span> to the motor.", help.LongHelp());
            }

            // Without the default broker nothing covers Docs.Page, so GetHelpBroker gives null and
            // FetchHelp returns null.
            var withoutDefault = ContextHelpHost.Compose(typeof(LegoBroker), typeof(RichTextSource));
            Assert.Null(withoutDefault.FetchHelp(ContextHelpHost.Element("Docs.Page", "Lego")));
        }

        [Fact]
        public void ElementsNeedAHelpIdOrTheHasHelpMarkAndMarkedOnesAreHelpedUnderTheirTypeName()
        {
            var framework = ContextHelpHost.Compose(typeof(DefaultHelpBroker), typeof(HtmlSource));
            var marked = ContextHelpHost.Element(null);
            AttachedProperties.SetHasHelp(marked, true);

            Assert.True(framework.ElementHasHelp.CanShowContextHelp(marked));
            Assert.True(framework.ElementHasHelp.CanShowContextHelp(ContextHelpHost.Element("Lego.Sensor")));
            Assert.False(framework.ElementHasHelp.CanShowContextHelp(ContextHelpHost.Element(null)));
            Assert.False(framework.ElementHasHelp.CanShowContextHelp(null));

            // A marked element with no help id is looked up under its type's full name.
            Assert.Equal("HtmlSource||Html|System.Windows.DependencyObject", framework.FetchHelp(marked).Title());
        }

        [Fact]
        public void AddedConfigurationJoinsTheDomainAndCannotReplaceANamespaceItHas()
        {
            var framework = ContextHelpHost.Compose(typeof(DefaultHelpBroker), typeof(HtmlSource), typeof(RichTextSource));

            // A null domain adds the items to the default domain.
            framework.AddConfiguration(null, new List<ContextHelpConfigurationItem>
            {
                new ContextHelpConfigurationItem { HelpIdNamespace = "*", Broker = "DefaultHelpBroker", ContentType = "RichText" },
                new ContextHelpConfigurationItem { HelpIdNamespace = "Docs.*", Broker = "DefaultHelpBroker", ContentType = "RichText", Location = "docs" },
            });

            // The new "Docs.*" namespace is more specific than "*", so it wins for Docs.Page.
            Assert.Equal("RichTextSource|docs|RichText|Docs.Page", framework.FetchHelp(ContextHelpHost.Element("Docs.Page")).Title());
            // The added "*" item does not replace the existing "*,Html" one, so other ids keep the
            // Html source.
            Assert.Equal("HtmlSource||Html|Lego.Sensor", framework.FetchHelp(ContextHelpHost.Element("Lego.Sensor")).Title());
        }
    }
}
