/*
 * Two test classes check the name control's handling of several resources. The first sends text
 * through NameControlMultipleResourceHelper in both directions against one fixed resource list,
 * choosing the selection mode and the undefined-names flag on each call. The second builds
 * NameControlProviderProxy from hand-written providers, or from a Lazy carrying metadata, and
 * tells which provider answered a request by the text that provider returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Tests
{
    /// <summary>
    /// The name control's text of several resources: a run of consecutively numbered names is written as a range
    /// ("port1:3"), other names as a list ("port1:3,port5"); read back, a range stands for every resource between its
    /// ends, and a name no resource holds is kept only when undefined names are allowed.
    /// </summary>
    public class NameControlSelectionTests
    {
        /// <summary>
        /// The known resources: with no "port4", port1 to port3 form one run and port5 stands
        /// alone, and "dev::a" holds the range separator twice.
        /// </summary>
        private static readonly IList<string> Ports = new List<string> { "port1", "port2", "port3", "port5", "dev::a" };

        /// <summary>
        /// Both flags are set, so the text may join names with commas and write ranges with colons.
        /// </summary>
        private const MultipleSelectionModes ListAndRange = MultipleSelectionModes.List | MultipleSelectionModes.Range;

        [Fact]
        public void RunsOfNumberedNamesAreWrittenAsRangesAndReadBackAsEveryResourceBetweenTheEnds()
        {
            // Four known names in order, so the round trip below can compare the items read back
            // with those written.
            var selected = new List<string> { "port1", "port2", "port3", "port5" };
            string text = NameControlMultipleResourceHelper.ConvertItemsToSelectionString(selected, ListAndRange);
            Assert.Equal("port1:3,port5", text);
            Assert.Equal(selected, NameControlMultipleResourceHelper.ConvertSelectionStringToItems(text, Ports, false, ListAndRange));

            // With only Range allowed, two consecutive names still fit in one range and need no
            // list.
            Assert.Equal("port2:3", NameControlMultipleResourceHelper.ConvertItemsToSelectionString(new List<string> { "port2", "port3" }, MultipleSelectionModes.Range));
            // The end of a range may be written as a full name, not only as a bare number.
            Assert.Equal(new[] { "port1", "port2", "port3" }, NameControlMultipleResourceHelper.ConvertSelectionStringToItems("port1:port3", Ports, false, ListAndRange));

            // Two separate names can't be written without a list.
            Assert.ThrowsAny<ArgumentException>(() => NameControlMultipleResourceHelper.ConvertItemsToSelectionString(new List<string> { "port1", "port5" }, MultipleSelectionModes.Range));
        }

        [Fact]
        public void ARunIsClosedBeforeANameWithoutANumber()
        {
            // "dev" has no number to continue the run, so port1 to port2 is written as a range and
            // dev follows after a comma.
            Assert.Equal("port1:2,dev", NameControlMultipleResourceHelper.ConvertItemsToSelectionString(new List<string> { "port1", "port2", "dev" }, ListAndRange));
        }

        [Fact]
        public void UnknownNamesAndBackwardRangesAreKeptOnlyAsTheModeAndTheUndefinedNamesSettingAllow()
        {
            // With no multiple selection and undefined names refused, an unknown name yields an
            // empty result.
            Assert.Empty(NameControlMultipleResourceHelper.ConvertSelectionStringToItems("port9", Ports, false, MultipleSelectionModes.None));
            Assert.Equal(new[] { "port9" }, NameControlMultipleResourceHelper.ConvertSelectionStringToItems("port9", Ports, true, MultipleSelectionModes.None));

            // In a list, an unknown name that is refused leaves a null in its place rather than
            // being removed.
            Assert.Equal(new[] { "port1", null }, NameControlMultipleResourceHelper.ConvertSelectionStringToItems("port1,port9", Ports, false, ListAndRange));
            Assert.Equal(new[] { "port1", "port9" }, NameControlMultipleResourceHelper.ConvertSelectionStringToItems("port1,port9", Ports, true, ListAndRange));

            // A range whose end comes before its start stands for nothing.
            Assert.Equal(new string[] { null }, NameControlMultipleResourceHelper.ConvertSelectionStringToItems("port3:1", Ports, true, ListAndRange));

            // Without multiple selection a separator is part of the one name.
            Assert.Equal(new[] { "dev::a" }, NameControlMultipleResourceHelper.ConvertSelectionStringToItems("dev::a", Ports, false, MultipleSelectionModes.None));
        }
    }

    /// <summary>
    /// The name control's provider proxy: each request goes to the provider of the instance data's user-defined-refnum
    /// namespace (the last one registered for a namespace), a provider exported lazily is made only when a request
    /// for its namespace comes and then once, and without a provider the resources are an empty list.
    /// </summary>
    public class NameControlProviderProxyTests
    {
        /// <summary>
        /// A test provider whose returned text starts with its own name, so each assertion shows
        /// which provider the proxy chose.
        /// </summary>
        private sealed class Provider : INameControlProvider
        {
            private readonly string _name;

            public Provider(string name, params string[] namespaces)
            {
                _name = name;
                SupportedUdrNamespaces = namespaces;
            }

            /// <summary>
            /// Counts Refresh calls, since Refresh returns nothing the test could compare.
            /// </summary>
            public int Refreshes { get; private set; }

            public IEnumerable<string> SupportedUdrNamespaces { get; }

            public IEnumerable<string> SupportedUdrClasses => Enumerable.Empty<string>();

            /// <summary>
            /// Returns the provider's name and the instance data's class, e.g. "visa:Session".
            /// </summary>
            public string Browse(InstanceDataDictionary instanceData, INameControlTarget target) => _name + ":" + instanceData.UdrClass;

            public string CreateNew(InstanceDataDictionary instanceData, INameControlTarget target) => _name + ":new";

            public void Refresh(InstanceDataDictionary instanceData, INameControlTarget target) => Refreshes++;

            public void ValueUpdated(InstanceDataDictionary instanceData, string selectedResource, INameControlTarget target)
            {
            }

            /// <summary>
            /// Always true, so a false from the proxy means no provider was asked.
            /// </summary>
            public bool HaveResourcesChanged(InstanceDataDictionary instanceData, INameControlTarget target) => true;

            public Task<IEnumerable<IONameControlResource>> GetResourcesAsync(InstanceDataDictionary instanceData, INameControlTarget target)
                => Task.FromResult<IEnumerable<IONameControlResource>>(new[] { new IONameControlResource(_name) });

            public NineGridData GetIcon(InstanceDataDictionary instanceData, string selectedResource, NameControlIconSize iconSize, INameControlTarget target) => null;

            public NineGridData GetGlyphIcon(InstanceDataDictionary instanceData, INameControlTarget target) => null;
        }

        /// <summary>
        /// Lets a lazily exported provider declare its namespaces without being constructed.
        /// </summary>
        private sealed class Metadata : INameControlProviderMetadata
        {
            public Metadata(params string[] namespaces)
            {
                UdrNamespace = namespaces;
            }

            public string[] UdrNamespace { get; }

            public string Identifier => null;
        }

        /// <summary>
        /// Every request uses the class "Session", so only the namespace decides the provider.
        /// </summary>
        private static InstanceDataDictionary Data(string udrNamespace) => new InstanceDataDictionary { UdrNamespace = udrNamespace, UdrClass = "Session" };

        [Fact]
        public void RequestsGoToTheProviderOfTheNamespaceAndTheLastProviderOfANamespaceWins()
        {
            var visa = new Provider("visa", "Visa");
            var first = new Provider("first", "Tags");
            var last = new Provider("last", "Tags");
            // The providers are passed directly, with a null first argument.
            var proxy = new NameControlProviderProxy(null, new[] { visa, first, last });

            // The proxy lists each provider's namespaces in registration order and keeps the
            // duplicate "Tags".
            Assert.Equal(new[] { "Visa", "Tags", "Tags" }, proxy.SupportedUdrNamespaces);
            Assert.Equal("visa:Session", proxy.Browse(Data("Visa")));
            // "last:new" shows that the later of the two "Tags" providers overrides the first.
            Assert.Equal("last:new", proxy.CreateNew(Data("Tags")));
            proxy.Refresh(Data("Visa"));
            Assert.Equal(1, visa.Refreshes);
            Assert.Equal("visa", proxy.GetResourcesAsync(Data("Visa")).Result.Single().Text);
        }

        [Fact]
        public void ALazyProviderIsMadeOnlyForItsNamespaceAndOnce()
        {
            int made = 0;
            // The factory counts its runs, so the test can see when the provider is built.
            var lazy = new Lazy<INameControlProvider, INameControlProviderMetadata>(() => { made++; return new Provider("lazy", "Streams"); }, new Metadata("Streams"));
            var proxy = new NameControlProviderProxy(null, new[] { lazy });

            // The namespace is read from the metadata alone; the provider is still unbuilt here.
            Assert.Equal(new[] { "Streams" }, proxy.SupportedUdrNamespaces);
            // No provider serves "Visa", so Browse gives null and the lazy provider is not built.
            Assert.Null(proxy.Browse(Data("Visa")));
            Assert.Equal(0, made);

            Assert.Equal("lazy:Session", proxy.Browse(Data("Streams")));
            Assert.Equal("lazy:new", proxy.CreateNew(Data("Streams")));
            // Two requests for "Streams" built the provider once.
            Assert.Equal(1, made);
        }

        [Fact]
        public void WithoutAProviderNothingIsChosenAndTheResourcesAreEmpty()
        {
            var proxy = new NameControlProviderProxy(null, new[] { new Provider("visa", "Visa") });

            // A null namespace matches no provider.
            Assert.Null(proxy.Browse(Data(null)));
            // False although the test provider always answers true, so no provider was consulted.
            Assert.False(proxy.HaveResourcesChanged(Data("Other")));
            Task<IEnumerable<IONameControlResource>> resources = proxy.GetResourcesAsync(Data("Other"));
            // The empty resource list comes back as an already completed task.
            Assert.True(resources.IsCompleted);
            Assert.Empty(resources.Result);
        }
    }
}
