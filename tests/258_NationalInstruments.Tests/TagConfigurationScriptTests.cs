using System.Linq;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.Resources;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The tag owner's deploy script asks the library for a named plug-in only: a resource left at the system model's
    /// "no plug-in" name, or with none, gets no plug-in request.
    /// </summary>
    public class TagConfigurationScriptTests
    {
        [Fact]
        public void ANamedPlugInIsRequestedAndTheNoPlugInNameIsNot()
        {
            var none = Script(LocalizedStrings.DataCommsCatalogConstants_NoPluginDisplayName);
            var named = Script("Custom");

            Assert.Equal(none.Nodes.OfType<MethodCall>().Count(), Script(null).Nodes.OfType<MethodCall>().Count());
            Assert.Equal(none.Nodes.OfType<MethodCall>().Count() + 1, named.Nodes.OfType<MethodCall>().Count());
            Assert.Contains(named.Nodes.OfType<Constant>(), c => c.Value is NIVariant v && "Custom".Equals(v.Data));
        }

        private static Diagram Script(string pluginName)
        {
            var diagram = DfirRoot.Create().BlockDiagram;
            var configuration = new ResourceConfiguration { DataType = PFTypes.Int32, InitialValue = 0, PluginName = pluginName };
            DfirBuilderHelper.ScriptConfigurationAndEndpointCreation(diagram, configuration, "Tag", out _);
            return diagram;
        }
    }
}
