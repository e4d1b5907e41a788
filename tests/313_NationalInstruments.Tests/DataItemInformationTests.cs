using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Runtime;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The VI compile's data item table (what the built VI hands the runtime): the connector pane's items come first,
    /// inputs before outputs, the others after them; a buffered item gets buffered storage.
    /// </summary>
    public class DataItemInformationTests
    {
        [Fact]
        public void ConnectorPaneItemsComeFirstInputsBeforeOutputsAndABufferedItemGetsBufferedStorage()
        {
            var root = DfirRoot.Create();
            root.CreateDataItem("history", SolvaNia.Double, null, false, 3, false, new DataItemBindingInfo[0]);
            root.CreateDataItem("result", SolvaNia.Int32, null, NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Required, 0);
            root.CreateDataItem("x", SolvaNia.Double, null, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed, 1);

            var information = root.GetDataItemInformation();
            var indexes = information.Item1;
            var storage = information.Item2;

            Assert.Equal(0, indexes["x"]);
            Assert.Equal(1, indexes["result"]);
            Assert.Equal(2, indexes["history"]);
            Assert.IsType<BufferedNativeDataItemStorage>(storage[2]);
            Assert.Equal(typeof(int), ((BasicNativeDataItemStorage)storage[1]).DataItemType);
        }
    }
}
