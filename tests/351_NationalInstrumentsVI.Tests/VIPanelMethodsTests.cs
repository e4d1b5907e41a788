using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The insert and remove VI panel nodes act on one sub panel: a sub panel reference wired into an insert node's
    /// reference in can be wired on to a remove node's, so both take the same reference type.
    /// </summary>
    public class VIPanelMethodsTests
    {
        [Fact]
        public void InsertAndRemoveVIPanelTakeTheSameSubPanelReference()
        {
            var insert = InsertVIPanel.Create(ElementCreateInfo.ForNew);
            var remove = RemoveVIPanel.Create(ElementCreateInfo.ForNew);

            Assert.False(insert.ReferenceInTerminal.DataType.IsUnset());
            Assert.Equal(remove.ReferenceInTerminal.DataType, insert.ReferenceInTerminal.DataType);
            Assert.Equal(insert.ReferenceInTerminal.DataType, insert.ReferenceOutTerminal.DataType);
        }
    }
}
