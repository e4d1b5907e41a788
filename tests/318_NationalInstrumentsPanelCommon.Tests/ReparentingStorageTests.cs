/*
 * Tests, inside one open transaction, that reparenting storage is keyed by control. A second add
 * for the same control replaces its earlier values rather than adding another tag. Value storage
 * and data item property storage are looked up separately, so a control can have one kind without
 * the other.
 */
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // What a transaction keeps of a control it takes out of its container and puts back (a control moved into or
    // out of a cluster): one storage tag a control, the latest values winning.
    public class ReparentingStorageTests
    {
        [Fact]
        public void ATransactionKeepsOneValueStorageAControlWithTheLatestValues()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var first = new PanelTestControl();
            var second = new PanelTestControl();
            using (var transaction = file.TransactionManager.BeginTransaction("Reparent", TransactionPurpose.User))
            {
                // Before anything is added, the lookup for a control returns null, not an empty
                // storage.
                Assert.Null(transaction.GetReparentingValueStorage(first));

                transaction.AddToReparentingValueStorage(first, 0.0, 1.5);
                transaction.AddToReparentingValueStorage(second, 0.0, 7.0);
                // This is the second add for first: three adds still leave two tags, so first's
                // 0.0 and 1.5 are replaced by 2.0 and 3.5 instead of a tag being added.
                transaction.AddToReparentingValueStorage(first, 2.0, 3.5);

                var stored = transaction.GetReparentingValueStorage(first);
                Assert.Equal(2.0, stored.DefaultValue);
                Assert.Equal(3.5, stored.CurrentValue);
                Assert.Equal(7.0, transaction.GetReparentingValueStorage(second).CurrentValue);
                Assert.Equal(2, transaction.Tags.OfType<ReparentingValueStorageTag>().Count());

                // The later call's Int32 type, latch flag and buffer size of 8 are the ones read
                // back, so the latest data item properties win here too.
                transaction.AddToReparentingDataItemPropertyStorageTag(first, PFTypes.Double, false, 1, false);
                transaction.AddToReparentingDataItemPropertyStorageTag(first, PFTypes.Int32, true, 8, true);
                var dataItem = transaction.GetReparentingDataItemPropertyStorageTag(first);
                Assert.Equal(PFTypes.Int32, dataItem.DataType);
                Assert.True(dataItem.ShouldBeLatched);
                Assert.Equal(8, dataItem.BufferSize);
                // second only has value storage, so it has no data item tag.
                Assert.Null(transaction.GetReparentingDataItemPropertyStorageTag(second));
                transaction.Commit();
            }
        }
    }
}
