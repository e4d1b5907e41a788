using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's source model: the palette hierarchy id's equality and a data value reference write poser's view off a
    /// structure.
    /// </summary>
    public class Issue107Share4Tests
    {
        [Fact]
        public void HierarchyIdsOfDifferentHintBytesAreNotEqual()
        {
            var high = new HierarchyId(new[] { new byte[] { 1, 200 } });
            var otherHigh = new HierarchyId(new[] { new byte[] { 1, 201 } });
            var joined = new HierarchyId(new[] { new byte[] { 1, 59, 2 } });
            var split = new HierarchyId(new[] { new byte[] { 1 }, new byte[] { 2 } });

            Assert.NotEqual(high, otherHigh);
            Assert.NotEqual(joined, split);
        }

        [Fact]
        public void AWritePoserNotYetOnAStructureTakesAViewUpdate()
        {
            var writePoser = new DataValueReferenceWritePoser();

            writePoser.EnsureView(EnsureViewHints.Template);

            Assert.Null(writePoser.InPlaceElementStructure);
        }
    }
}
