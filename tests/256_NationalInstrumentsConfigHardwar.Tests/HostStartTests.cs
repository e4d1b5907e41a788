using System;
using System.Linq;
using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.MAX.Hosting;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.Uixml.ObjectModel;
using Xunit;

namespace NationalInstruments.Config.Hardware.Tests
{
    /// <summary>
    /// The plug-in started as the configuration host starts it: its assembly registered in the host's
    /// composition, a view factory chosen by view ID, and the view model that factory makes for an item.
    /// The view itself is WPF, which doesn't run under Mono; its model is what these tests run.
    /// </summary>
    public class HostStartTests
    {
        const string LocalViewID = "{FA603C9A-0B40-4F41-9556-214702ABF062}";
        const string RemoteViewID = "{C43DDC69-003E-4169-8513-36F02F8814F0}";

        [Fact]
        public void HostFindsBothFactoriesByViewId_AndTheFactoryMakesTheItemsViewModel()
        {
            // The host uses CompositionHost.Instance; a test takes a fresh host, since the container is built once.
            var host = (CompositionHost)Activator.CreateInstance(typeof(CompositionHost), nonPublic: true);
            Assert.True(host.TryRegisterAssembly(typeof(MainWindow).Assembly.Location, out var dependency, out var details), details);

            var factories = host.GetExports<IViewFactory, IViewFactoryInfo>().ToDictionary(e => e.Metadata.ViewID, e => e.Value);
            Assert.IsType<MainWindow.CategoryProviderFactory>(factories[LocalViewID]);
            Assert.IsType<MainWindow.RemoteProviderFactory>(factories[RemoteViewID]);

            // An item the host's wrapper doesn't expose as a UIXML item is refused as ViewHost expects.
            Assert.Throws<InvalidCastException>(() => factories[LocalViewID].CreateView(new object(), null));

            // The factory's view model for a given item: its description read into groups and commands.
            var item = new TestItem();
            var model = new FoundItem(item);

            var group = Assert.Single(model.Groups, g => g.GroupID == "general");
            Assert.Equal("Driver Settings", group.Caption);
            Assert.Equal(new[] { "about", "general" }, model.Groups.Select(g => g.GroupID));
            Assert.Equal(new[] { "reset" }, group.Commands.Select(c => c.CommandDefinition.ID));
            Assert.Equal("In use", Assert.Single(group.Messages).Message);
            var properties = group.Subgroups.SelectMany(s => s.Properties).Cast<PropertyViewModel>().ToDictionary(p => p.PropertyDefinition.ID, p => p.Model);
            Assert.IsType<ItemStatusPropertyModel>(properties["scs_status"]);
            Assert.IsType<IPAddressPropertyModel>(properties["scs_ipaddr"]);
            Assert.IsType<ChoicePropertyModel>(properties["mode"]);
            Assert.IsType<ContinuousRangePropertyModel>(properties["rate"]);
            Assert.IsType<SingleValuePropertyModel>(properties["name"]);
            Assert.True(model.LoadingDelayed);
        }
    }
}
