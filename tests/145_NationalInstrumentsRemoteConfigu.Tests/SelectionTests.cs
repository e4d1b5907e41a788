/*
 * Checks the selection building blocks without the dialog: how PackageVersion orders and validates
 * version strings, how SelectableComponentViewModel's three factory methods pick versions and
 * starting selection, and how NaturalStringComparer orders names with numbers.
 */
using System;
using System.Linq;
using NationalInstruments.RemoteConfiguration.Wpf.Software;
using NationalInstruments.SystemConfiguration;
using Xunit;

namespace NationalInstruments.RemoteConfiguration.Wpf.Tests
{
    public class SelectionTests
    {
        private static SoftwareComponent Component(string id, string version, ComponentType type = ComponentType.Standard) =>
            new SoftwareComponent(id, version, null, type, null);

        [Fact]
        public void PackageVersionsOrderAsDebianVersionsAndRejectOthers()
        {
            // 1.10 sorts after 1.9 because numeric parts compare by value, and the revision -2
            // puts 1.10-2 after 1.10. The epoch in 1:0.1 puts it after all the others despite its
            // small version.
            var ordered = new[] { "1.9", "1.10", "1:0.1", "1.10-2" }.Select(v => new PackageVersion(v)).OrderBy(v => v).Select(v => v.ToString()).ToArray();
            Assert.Equal(new[] { "1.9", "1.10", "1.10-2", "1:0.1" }, ordered);
            Assert.False(PackageVersion.IsValid("v1"));
            Assert.Throws<ArgumentException>(() => new PackageVersion("v1"));
            Assert.Equal(new PackageVersion("1.0-1").GetHashCode(), new PackageVersion("1.0-1").GetHashCode());
        }

        [Fact]
        public void UpdatesOfferOnlyNewerVersionsAndRequiredPackagesCantBeRemoved()
        {
            var installed = Component("daq", "20.0");
            // No version newer than the installed 20.0 means no update entry, so CreateForUpdate
            // returns null.
            Assert.Null(SelectableComponentViewModel.CreateForUpdate(installed, new[] { Component("daq", "19.5"), Component("daq", "20.0") }));
            // 19.5 is dropped, the newer versions are listed newest first, and an update is not
            // preselected.
            var update = SelectableComponentViewModel.CreateForUpdate(installed, new[] { Component("daq", "19.5"), Component("daq", "21.0"), Component("daq", "20.1") });
            Assert.Equal(new[] { "21.0", "20.1" }, update.AllVersionComponents.Select(v => v.FullVersion).ToArray());
            Assert.Equal("daq", update.Title);
            Assert.False(update.IsSelected);

            // A component whose name is in the second argument starts selected, and clearing its
            // selected version unselects it. An empty component list throws.
            var add = SelectableComponentViewModel.CreateForAdd(new[] { Component("visa", "3.0") }, new[] { "visa" });
            Assert.True(add.IsSelected);
            add.SelectedVersionComponent = null;
            Assert.False(add.IsSelected);
            Assert.Throws<ArgumentException>(() => SelectableComponentViewModel.CreateForAdd(new SoftwareComponent[0]));

            // Setting IsSelected on an Essential component leaves it false but still raises
            // SelectionUpdated once; a Standard component stays selectable.
            var core = SelectableComponentViewModel.CreateForRemove(Component("core", "1.0", ComponentType.Essential));
            var raised = 0;
            core.SelectionUpdated += (sender, e) => raised++;
            core.IsSelected = true;
            Assert.False(core.IsSelected);
            Assert.Equal(1, raised);
            Assert.True(SelectableComponentViewModel.CreateForRemove(Component("tool", "1.0")).CanSelect);
        }

        [Fact]
        public void NumbersInNamesCompareByValue()
        {
            // Digit runs compare by value and letters ignore case: 9.0, then 9.00.1, then 10.0,
            // and names starting with digits come before names starting with letters, so feed9
            // precedes Feed10.
            var names = new[] { "Feed10", "feed9", "10.0", "9.0", "9.00.1" };
            Assert.Equal(new[] { "9.0", "9.00.1", "10.0", "feed9", "Feed10" }, names.OrderBy(n => n, NaturalStringComparer.Instance).ToArray());
        }
    }
}
