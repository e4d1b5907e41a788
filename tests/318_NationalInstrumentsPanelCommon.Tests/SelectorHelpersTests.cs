/*
 * Checks SelectorHelpers against an in-memory selector whose items sit in a plain list.
 * RegenerateEnumType builds an enumeration from the items' display names in item order.
 * GetNextUniqueValue picks the value for a new ring item with the numeric operations of the value
 * type. TestSelector implements both the ring and enum selector interfaces, so one stub serves
 * both tests.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The rules of ring and enum selectors over their items: the enum type their items make, and the value a new
    // item of a ring takes.
    public class SelectorHelpersTests
    {
        /// <summary>
        /// A property bag standing in for a selector item; it holds whatever the test assigns and
        /// checks nothing.
        /// </summary>
        private sealed class TestSelectorInfo : ISelectorInfoModel
        {
            public object DisplayValueOverride { get; set; }

            public object DisplayValue { get; set; }

            public object Value { get; set; }

            public ValriTor ValueType { get; set; }
        }

        private sealed class TestSelector : IRingSelectorModel, IEnumSelectorModel
        {
            /// <summary>
            /// Items in insertion order; SelectorInfos exposes this list directly, so item order is
            /// the order the constructor received them in.
            /// </summary>
            private readonly List<ISelectorInfoModel> _infos = new List<ISelectorInfoModel>();

            /// <summary>
            /// Each tuple becomes one item whose display value is the name and whose value type is
            /// the selector's.
            /// </summary>
            public TestSelector(ValriTor valueType, params (string name, object value)[] items)
            {
                ValueType = valueType;
                foreach (var (name, value) in items)
                {
                    _infos.Add(new TestSelectorInfo { DisplayValue = name, Value = value, ValueType = valueType });
                }
            }

            public ValriTor ValueType { get; set; }

            public object Value { get; set; }

            public IEnumerable<ISelectorInfoModel> SelectorInfos => _infos;

            public bool AllowUndefinedValueEntry { get; set; }

            public bool AllowNonSequentialValues { get; set; }

            public double NumericValueWidth { get; set; }

            public bool HasFixedValuesAndNames => false;

            /// <summary>
            /// EnumType just returns ValueType, so UpdateDataType, which replaces ValueType,
            /// changes both.
            /// </summary>
            public ValriTor EnumType => ValueType;

            public void ClearSelectorInfos() => _infos.Clear();

            /// <summary>
            /// ToList snapshots the items first, so removal still works when infosToRemove
            /// enumerates _infos itself.
            /// </summary>
            public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove) => infosToRemove.ToList().ForEach(info => _infos.Remove(info));

            public void AddSelectorInfo(ISelectorInfoModel info) => _infos.Add(info);

            public void RemoveSelectorInfo(ISelectorInfoModel info) => _infos.Remove(info);

            public ISelectorInfoModel CreateInfoModel() => new TestSelectorInfo { ValueType = ValueType };

            public void UpdateDataType(ISelectorModel selectorModel, ValriTor newEnumType) => ValueType = newEnumType;
        }

        [Fact]
        public void AnEnumSelectorsItemsMakeAnEnumOfTheirNamesInTheirOrder()
        {
            var selector = new TestSelector(PFTypes.UInt16, ("Low", (ushort)0), ("High", (ushort)1));

            var enumType = SelectorHelpers.RegenerateEnumType(selector);

            Assert.True(enumType.IsEnumeration());
            // Member names come back in item order, Low before High.
            Assert.Equal(new[] { "Low", "High" }, enumType.GetMembers().Select(member => member.GetName()));
        }

        [Fact]
        public void ARingsNewValueIsTheNextFreeOneWrappingAtTheTypesMaximum()
        {
            // The UInt16 operations supply the comparisons and increments that the search over
            // free values uses.
            var ops = SelectorHelpers.GetSelectorControlOperations(PFTypes.UInt16);
            var ring = new TestSelector(PFTypes.UInt16, ("a", (ushort)0), ("b", (ushort)1), ("c", (ushort)2));
            var full = new TestSelector(PFTypes.UInt16, ("y", (ushort)65534), ("z", (ushort)65535));

            // With 0, 1 and 2 taken, a search starting from 1 steps past the taken 2 and returns
            // 3.
            Assert.Equal((ushort)3, SelectorHelpers.GetNextUniqueValue(ring, (ushort)1, ops));
            // From 65534 the next value, 65535, is taken, so the search wraps past the UInt16
            // maximum to 0, which is free.
            Assert.Equal((ushort)0, SelectorHelpers.GetNextUniqueValue(full, (ushort)65534, ops));
        }
    }
}
