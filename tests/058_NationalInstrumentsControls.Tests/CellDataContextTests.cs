/*
 * Each context wraps a Part with NameProperty as its value descriptor and two cell properties.
 * "Upper" is an indexed descriptor over element 2 of Limits, and "Tint" is a delegating descriptor
 * given only a getter. Writes go through Value and the string indexer, and changes are observed
 * through PropertyChanged. Key is compared across contexts that differ in only one of value,
 * selection, read-only state or style.
 */
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives.Tables;
using Xunit;

namespace NationalInstruments.Controls.Tests
{
    /// <summary>
    /// The data context of a data grid cell: its value and extra properties read and written through the column's
    /// descriptors, writes refused for a read-only cell, and the render key that tells cells that look alike.
    /// </summary>
    public class CellDataContextTests
    {
        private sealed class Part
        {
            public string Name { get; set; }
            /// <summary>
            /// Starts as 1.0, 2.0, 3.0, so "Upper" reads 3.0 until it is written.
            /// </summary>
            public List<object> Limits { get; } = new List<object> { 1.0, 2.0, 3.0 };
        }

        private static readonly PropertyDescriptor NameProperty = PropertyDescriptorHelpers.CreateDelegatingDescriptor<Part>(
            "Name", part => part.Name, (part, value) => part.Name = (string)value);

        /// <summary>
        /// style stays null unless a test passes one. The cell-properties dictionary is built fresh
        /// for each context.
        /// </summary>
        private static PropertyDescriptorDataContext Context(Part part, bool selected, bool readOnly, PropertyBag style = null)
        {
            var cellProperties = new Dictionary<string, PropertyDescriptor>
            {
                ["Upper"] = PropertyDescriptorHelpers.CreateIndexedDescriptor<Part>("Upper", p => p.Limits, 2),
                ["Tint"] = PropertyDescriptorHelpers.CreateDelegatingDescriptor<Part>("Tint", p => "from the cell"),
            };
            return new PropertyDescriptorDataContext(NameProperty, part, cellProperties, style, selected, readOnly);
        }

        [Fact]
        public void AWritableCellWritesThroughTheColumnsDescriptorsAndNotifies()
        {
            var part = new Part { Name = "valve" };
            var cell = Context(part, selected: false, readOnly: false);
            var changed = new List<string>();
            cell.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            Assert.Equal("valve", cell.Value);
            cell.Value = "pump";
            cell["Upper"] = 4.5;

            Assert.Equal("pump", part.Name);
            Assert.Equal(new object[] { 1.0, 2.0, 4.5 }, part.Limits);
            Assert.Equal(4.5, cell["Upper"]);
            // One notification per write, in write order: "Value" for the value and "Item[]", the
            // name WPF bindings watch for indexer changes, for the indexer.
            Assert.Equal(new[] { "Value", "Item[]" }, changed);
        }

        [Fact]
        public void AReadOnlyCellOrOneWithoutAnItemDropsWrites()
        {
            var part = new Part { Name = "valve" };
            var cell = Context(part, selected: false, readOnly: true);
            var changes = 0;
            cell.PropertyChanged += (sender, e) => changes++;
            cell.Value = "pump";
            cell["Upper"] = 9.0;

            // With a null item, both Value and the indexer read null, and the write has no object
            // to land on.
            var empty = Context(null, selected: false, readOnly: false);
            empty.Value = "pump";

            Assert.Equal("valve", part.Name);
            Assert.Equal(3.0, part.Limits[2]);
            // Refused writes raise no PropertyChanged either.
            Assert.Equal(0, changes);
            Assert.Null(empty.Value);
            Assert.Null(empty["Upper"]);
        }

        [Fact]
        public void AWriteToAPropertyMadeWithoutASetterIsIgnored()
        {
            var cell = Context(new Part { Name = "valve" }, selected: false, readOnly: false);
            // "Tint" has no setter, so the getter's text still comes back after the write.
            cell["Tint"] = "red";
            Assert.Equal("from the cell", cell["Tint"]);
        }

        [Fact]
        public void CellsThatShowTheSameValueInTheSameStateShareARenderKey()
        {
            // The compared contexts share one PropertyBag, so only the argument being varied
            // differs between them.
            var style = new PropertyBag { ["Tint"] = "from the column" };
            var first = Context(new Part { Name = "valve" }, selected: false, readOnly: false, style: style);
            var second = Context(new Part { Name = "valve" }, selected: false, readOnly: false, style: style);

            Assert.Equal(first.Key, second.Key);
            // Selection, read-only state and the shown value each change the key on their own.
            Assert.NotEqual(first.Key, Context(new Part { Name = "valve" }, selected: true, readOnly: false, style: style).Key);
            Assert.NotEqual(first.Key, Context(new Part { Name = "valve" }, selected: false, readOnly: true, style: style).Key);
            Assert.NotEqual(first.Key, Context(new Part { Name = "pump" }, selected: false, readOnly: false, style: style).Key);

            // A column style wins over a cell property of the same name, so the cell's own value is not part of the key.
            var unstyled = Context(new Part { Name = "valve" }, selected: false, readOnly: false);
            Assert.NotEqual(first.Key, unstyled.Key);
        }
    }
}
