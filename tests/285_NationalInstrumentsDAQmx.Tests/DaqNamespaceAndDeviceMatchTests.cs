/*
 * Holds two independent checks. The first runs MutationUtility.UpdateParseableNamespaces on a tree
 * that declares the older namespace twice, once at the top and once nested under an Envoy element.
 * It expects every declaration renamed and the new namespace reported exactly once with the
 * version passed in. The second builds two instances of one catalog item whose hardware aliases
 * differ only in letter case. It expects DaqProductMatchComparer to match them while the thread
 * culture is Turkish, and it restores the culture afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// A file that declares the plug-in's older namespace twice, and the matching of a planned device against the
    /// hardware under a locale with its own casing rules.
    /// </summary>
    public class DaqNamespaceAndDeviceMatchTests
    {
        [Fact]
        public void EveryDeclarationOfTheOlderNamespaceIsRenamedOnce()
        {
            const string OldNamespace = "http://www.ni.com/DAQmx.SystemDesigner/SystemModel";
            const string NewNamespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
            XNamespace platform = "http://www.ni.com/PlatformFramework";
            // The second declaration is nested one level down, so a rename that looked only at
            // direct children would leave it in the old namespace.
            var root = new XElement(platform + "SourceFile",
                new XElement(platform + "ParsableNamespace", new XAttribute("Name", OldNamespace)),
                new XElement(platform + "Envoy", new XElement(platform + "ParsableNamespace", new XAttribute("Name", OldNamespace))));
            // The dictionary starts as null and is passed by ref, so the method has to create it
            // for the later Single to find an entry.
            IDictionary<string, Version> added = null;
            var version = new Version(4, 0, 0, 1);

            Assert.True(MutationUtility.UpdateParseableNamespaces(ref root, new Dictionary<string, string> { { OldNamespace, NewNamespace } }, version, ref added));

            // Descendants reaches the nested declaration as well as the top-level one.
            Assert.All(root.Descendants(platform + "ParsableNamespace"), element => Assert.Equal(NewNamespace, (string)element.Attribute("Name")));
            // The predicate form of Single fails unless exactly one entry is keyed by the new
            // namespace, so a declaration counted twice would show up here.
            Assert.Equal(version, Assert.Single(added, entry => entry.Key == NewNamespace).Value);
        }

        [Fact]
        public void APlannedDeviceMatchesItsHardwareWhoseAliasDiffersOnlyInCaseUnderATurkishLocale()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess planned, found;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                planned = facade.Instantiate(GALTAVO6225_732FCatalogItem.Name);
                found = facade.Instantiate(GALTAVO6225_732FCatalogItem.Name);
                planned.SetValue(DiscoverySymbols.HardwareAlias, "Mio1");
                // The two aliases differ only in case. Under tr-TR, culture-sensitive upper-casing
                // maps "i" to a dotted capital, so "Mio1" becomes "MİO1", not "MIO1", and a
                // culture-aware comparison would reject the pair.
                found.SetValue(DiscoverySymbols.HardwareAlias, "MIO1");
                transaction.Commit();
            }

            // The culture is saved and restored in finally so that later tests on this thread do
            // not run under the Turkish culture.
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                Assert.True(new DaqProductMatchComparer().MeetsBasicMatchCriteria(planned, found));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
