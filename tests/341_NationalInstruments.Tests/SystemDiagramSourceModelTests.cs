/*
 * Reaches internal types of the system diagram assembly by full name and drives them through
 * reflection. It checks that the add-hardware dialog model subscribes its discovery agent again
 * after unsubscribing, and that the opt-out keywords upgrade turns an empty Bindings attribute
 * into exactly two keywords. It also checks that a distribution member accepts a second value for
 * the same symbol and reports one parsable namespace. Because GetType is called with true, a type
 * that is not found fails the test at lookup rather than later with a null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// 341's system diagram source model: the add-hardware dialog's discovery subscription, the opt-out keywords file
    /// upgrade, and the hardware distribution member's saved symbols.
    /// </summary>
    public class SystemDiagramSourceModelTests
    {
        private static readonly Assembly SystemDiagram = typeof(SystemModelCoreNamespaceSchema).Assembly;

        [Fact]
        public void TheAddHardwareDialogSubscribesToItsAgentsAgainAfterUnsubscribing()
        {
            var agent = new CountingDiscoveryAgent();
            var modelType = SystemDiagram.GetType("NationalInstruments.SystemDiagram.SourceModel.AddHardwareDialogModel", true);
            // The nonpublic constructor with seven parameters is picked; only the first, the agent
            // list, is supplied, and the other six are null.
            var constructor = modelType.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance).Single(c => c.GetParameters().Length == 7);
            var model = constructor.Invoke(new object[] { new INetworkHardwareDiscovery[] { agent }, null, null, null, null, null, null });

            modelType.GetMethod("UnsubscribeFromDiscoveryEvents").Invoke(model, null);
            modelType.GetMethod("SubscribeToDiscoveryEvents").Invoke(model, null);

            // The stub's unsubscribe does nothing and only subscribe counts, so 2 means one
            // subscription came during construction and one from the call here.
            Assert.Equal(2, agent.Subscriptions);
        }

        [Fact]
        public void TheOptOutKeywordsUpgradeOfAnEmptyBindingsValueWritesOnlyTheTwoKeywords()
        {
            var mutationType = SystemDiagram.GetType("NationalInstruments.SystemDiagram.SourceModel.AddOptOutKeywordsToSystemDiagramMutation", true);
            // The type is created through Activator because it is not public; it takes a version
            // string and a date.
            var mutation = (IXmlMutation)Activator.CreateInstance(mutationType, "1.0.0.0", new DateTime(2018, 1, 1));
            var reference = new XElement(XName.Get("EmbeddedDefinitionReference", "http://www.ni.com/PlatformFramework"),
                new XAttribute("Name", "SystemDiagram"), new XAttribute("Bindings", string.Empty));
            var root = new XElement("SourceFile", reference);

            // MutateForward takes the root by ref and reports a change as true; the version
            // dictionary it returns is discarded.
            Assert.True(mutation.MutateForward(ref root, out IDictionary<string, Version> _));
            // An empty value must yield just the two keywords joined by one comma, with no leading
            // or trailing separator.
            Assert.Equal("ProjectDefaultDragDropServiceOptOut,ProjectDefaultCopyPasteServiceOptOut", (string)reference.Attribute("Bindings"));
        }

        [Fact]
        public void ADistributionMemberTakesASymbolSetTwiceAndListsItsNamespacesWithoutACatalogItemName()
        {
            var memberType = SystemDiagram.GetType("NationalInstruments.SystemDiagram.SourceModel.SystemModelDistributionMember", true);
            // Passing true lets Activator use the type's nonpublic parameterless constructor.
            var member = (Element)Activator.CreateInstance(memberType, true);

            Assert.True(member.TrySetValue(Symbols.AliasName, "Chassis"));
            // A second set of the same symbol must also succeed and replace the first value, as
            // the read below shows.
            Assert.True(member.TrySetValue(Symbols.AliasName, "Renamed"));

            Assert.True(member.TryGetValue(Symbols.AliasName, out object alias));
            Assert.Equal("Renamed", alias);
            // The property is read through reflection, and exactly one namespace entry is
            // expected.
            var namespaces = (IEnumerable<ParsableNamespaceVersionCompatibility>)memberType.GetProperty("ParsableNamespaceVersionCompatibility").GetValue(member);
            Assert.Single(namespaces);
        }

        private sealed class CountingDiscoveryAgent : INetworkHardwareDiscovery
        {
            /// <summary>
            /// Only SubscribeToDiscoveryEvents changes this count; nothing lowers it.
            /// </summary>
            public int Subscriptions { get; private set; }

            public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware { get; } = new ObservableCollection<AvailableHardwareInfo>();

            public bool SupportsAddToRemoteSystems => false;

            public void SubscribeToDiscoveryEvents() => Subscriptions++;

            public void UnsubscribeFromDiscoveryEvents()
            {
            }

            /// <summary>
            /// The stub's remaining members return empty results or false, so the dialog model
            /// finds no hardware through it.
            /// </summary>
            public Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password) =>
                Task.FromResult(Enumerable.Empty<AvailableHardwareInfo>());

            public Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(string persistentSystemId, IEnumerable<AvailableHardwareInfo> hardware, string userName, string password) =>
                Task.FromResult(Enumerable.Empty<IProcess>());

            public bool CanForgetHardware(AvailableHardwareInfo hardware) => false;

            public Task ForgetHardwareAsync(AvailableHardwareInfo hardware) => Task.CompletedTask;
        }
    }
}
