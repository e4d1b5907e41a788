/*
 * Tests of the NationalInstruments.Internal.SystemApi value types. AttributeTag holds an integer
 * code that also carries an index and a PropertyType. SysProperty holds a typed value with
 * converting equality and casts. PropertyBag stores values in a SysPropertyBag it wraps and tracks
 * which tags changed. It raises events for additions, changes and removals, including those made
 * directly on the wrapped bag. Its copy methods move values between bags, controlled by flags and
 * tag lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.SystemApi;
using Xunit;
using InternalSysProperty = NationalInstruments.Internal.SystemApi.SysProperty;
using InternalSysApiException = NationalInstruments.Internal.SystemApi.SysApiException;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// The NationalInstruments.Internal.SystemApi types the configuration parts use: tags, typed
    /// values and the PropertyBag that wraps a SysPropertyBag.
    /// </summary>
    public class InternalSystemApiTests
    {
        [Fact]
        public void AttributeTagsAndAttributeTagIDs_NameTheSameCodes()
        {
            // Walks every public static field of AttributeTag. Fields whose names also parse as an
            // AttributeTagID must hold the same integer, and the explicit conversion must yield
            // that ID. Fields with no matching ID are skipped.
            foreach (FieldInfo field in typeof(AttributeTag).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                AttributeTagID id;
                if (Enum.TryParse(field.Name, out id))
                {
                    var tag = (AttributeTag)field.GetValue(null);
                    Assert.True((int)id == (int)tag, field.Name);
                    Assert.Equal(id, (AttributeTagID)tag);
                }
            }
        }

        [Fact]
        public void IndexedTags_StayWithinTheLow12BitsOfTheirBase()
        {
            // Adding an int to a base tag puts the index in the low 12 bits, so index 2 gives
            // 0x0102C002 and BaseTag recovers the base. An index of 0x1000 or a negative index
            // throws ArgumentOutOfRangeException.
            AttributeTag third = AttributeTag.TcpAddrIP0 + 2;

            Assert.Equal(0x0102C002, (int)third);
            Assert.Equal(AttributeTag.TcpAddrIP0, third.BaseTag);
            Assert.Throws<ArgumentOutOfRangeException>(() => AttributeTag.TcpAddrIP0 + 0x1000);
            Assert.Throws<ArgumentOutOfRangeException>(() => AttributeTag.TcpAddrIP0 + -1);
        }

        [Fact]
        public void TagIdentity_IsTheCodeAloneAndOrderIsSigned()
        {
#pragma warning disable 618
            // One of these two names is obsolete, which is why warning 618 is silenced, and both
            // give the same tag.
            Assert.Equal(AttributeTag.ProvidesNumSlots, AttributeTag.NumberOfSlots);
#pragma warning restore 618
            // Equality ignores PropertyType, and a tag cast from a bare int has PropertyType
            // Unknown.
            Assert.Equal(new AttributeTag(0x0100B000, PropertyType.Int), new AttributeTag(0x0100B000));
            Assert.Equal(PropertyType.Unknown, ((AttributeTag)(int)AttributeTag.SlotNumber).PropertyType);
            var tags = new List<AttributeTag> { AttributeTag.SlotNumber, (AttributeTag)0x80000000u, AttributeTag.ItemURI };
            tags.Sort();
            // Sorting compares the codes as signed ints, so 0x80000000, which is negative, comes
            // first, and ItemURI's code is lower than SlotNumber's.
            Assert.Equal(new[] { (AttributeTag)0x80000000u, AttributeTag.ItemURI, AttributeTag.SlotNumber }, tags);
            // Comparing with an object that is not a tag, here a string, gives 1 instead of
            // throwing.
            Assert.Equal(1, AttributeTag.ItemURI.CompareTo("ItemURI"));
            // ToString prints the code as eight hex digits after "Tag = 0x".
            Assert.Equal("Tag = 0x0100B000", AttributeTag.SlotNumber.ToString());
        }

        [Fact]
        public void SysPropertyEquality_ConvertsNumbersToTheLeftHandType()
        {
            // The right operand is converted to the left operand's type, so an int 3 equals 3.0
            // but not 3.7.
            Assert.True(new InternalSysProperty(3) == new InternalSysProperty(3.0));
            Assert.False(new InternalSysProperty(3) == new InternalSysProperty(3.7));
            Assert.True(new InternalSysProperty(5u).Equals(5));
            // An int and a bool do not compare equal, and two null strings do.
            Assert.False(new InternalSysProperty(1) == new InternalSysProperty(true));
            Assert.True(new InternalSysProperty((string)null) == new InternalSysProperty((string)null));
            Assert.False(new InternalSysProperty("a") == null);
        }

        [Fact]
        public void SysPropertyCasts_ConvertNumbersAndReportOtherTypesAsMismatches()
        {
            // Casts between numeric types convert the value and round it, so 2.6 gives 3.
            Assert.Equal(3, (int)new InternalSysProperty(2.6));
            Assert.Equal(7.0, (double)new InternalSysProperty(7u));

            // A cast to a non-numeric type throws PropertyMismatchException. ExistingType names
            // the stored type, RequestedType names the cast's target, and the code is
            // E_SYSAPI_PROP_MISMATCH.
            var e = Assert.Throws<PropertyMismatchException>(() => (string)new InternalSysProperty(1));
            Assert.Equal(PropertyType.Int, e.ExistingType);
            Assert.Equal(PropertyType.UnicodeString, e.RequestedType);
            Assert.Equal(InternalSysApiException.E_SYSAPI_PROP_MISMATCH, e.ErrorCode);
            // A cast to long reports Int as the requested type.
            Assert.Equal(PropertyType.Int, Assert.Throws<PropertyMismatchException>(() => (long)new InternalSysProperty("x")).RequestedType);
            // The string "true" is not parsed into a bool, and a double is not turned into a
            // DateTime.
            Assert.Throws<PropertyMismatchException>(() => (bool)new InternalSysProperty("true"));
            Assert.Throws<PropertyMismatchException>(() => (DateTime)new InternalSysProperty(1.0));
        }

        [Fact]
        public void PropertyBag_StoresEachTypeInTheWrappedBagAndRefusesTagZero()
        {
            var bag = new PropertyBag();
            DateTime now = DateTime.UtcNow;
            Guid id = Guid.NewGuid();
            // Seven tags, one for each value type tested: bool, int, uint, double, Guid, string
            // and DateTime.
            bag[AttributeTag.IsProductNI] = true;
            bag[AttributeTag.SlotNumber] = 4;
            bag[AttributeTag.VendorNumber] = 0x1093u;
            bag[AttributeTag.CalIntLastTempC] = 30.5;
            bag[AttributeTag.DriverUniqueID0] = id;
            bag[AttributeTag.ModelName] = "PXIe-4139";
            bag[AttributeTag.CalIntLastTime] = now;

            // ToSysPropertyBag exposes the wrapped bag, where values set through the wrapper are
            // read back by AttributeTagID with the same types.
            SysPropertyBag inner = bag.ToSysPropertyBag();
            Assert.True(inner.GetProperty<bool>(AttributeTagID.IsProductNI));
            Assert.Equal(4, inner.GetProperty<int>(AttributeTagID.SlotNumber));
            Assert.Equal(0x1093u, inner.GetProperty<uint>(AttributeTagID.VendorNumber));
            Assert.Equal(30.5, inner.GetProperty<double>(AttributeTagID.CalIntLastTempC));
            Assert.Equal(id, inner.GetProperty<Guid>(AttributeTagID.DriverUniqueID0));
            Assert.Equal("PXIe-4139", (string)bag[AttributeTag.ModelName]);
            Assert.Equal(now, (DateTime)bag[AttributeTag.CalIntLastTime]);
            // The uint keeps its UnsignedInt type instead of being widened to Int.
            Assert.Equal(PropertyType.UnsignedInt, bag.GetProperty(AttributeTag.VendorNumber).Type);
            // Every indexer set marks its tag as changed, so all seven tags count.
            Assert.Equal(7, bag.ChangedTags.Count());

            // AttributeTag.None is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => bag.SetProperty(AttributeTag.None, 1));
            // The false argument stores the value without marking it as changed.
            bag.SetProperty(AttributeTag.SerialNumber, "0A1B", false);
            Assert.False(bag.IsPropertyChanged(AttributeTag.SerialNumber));
        }

        [Fact]
        public void PropertyBag_MissingTagsThrowWithTheTagOrGiveTheDefaultOfTheOverload()
        {
            var bag = new PropertyBag();

            // A missing tag throws PropertyNotExistException, which carries the tag and
            // E_SYSAPI_PROP_NOT_EXIST. The indexer throws the same way.
            var e = Assert.Throws<PropertyNotExistException>(() => bag.GetProperty(AttributeTag.ModelName));
            Assert.Equal(AttributeTag.ModelName, e.TagID);
            Assert.Equal(InternalSysApiException.E_SYSAPI_PROP_NOT_EXIST, e.ErrorCode);
            Assert.Throws<PropertyNotExistException>(() => bag[AttributeTag.ModelName]);
            Assert.False(bag.ContainsProperty(AttributeTag.ModelName));

            // GetPropertyOrDefault returns the default, typed as the default, when the tag is
            // missing. Once the tag is stored it returns the stored property with its own type,
            // Int 2 and not UnsignedInt.
            Assert.Equal(PropertyType.UnsignedInt, bag.GetPropertyOrDefault(AttributeTag.SlotNumber, 1u).Type);
            bag.SetProperty(AttributeTag.SlotNumber, 2);
            InternalSysProperty stored = bag.GetPropertyOrDefault(AttributeTag.SlotNumber, 1u);
            Assert.Equal(PropertyType.Int, stored.Type);
            Assert.Equal(2, (int)stored);
        }

        [Fact]
        public void PropertyBagEvents_CarryOldAndNewValuesAlsoForChangesMadeOnTheWrappedBag()
        {
            var inner = new SysPropertyBag();
            // The wrapper is built around an existing SysPropertyBag, and its events also fire for
            // changes made directly on that bag, as the second log entry shows.
            var bag = new PropertyBag(inner);
            var log = new List<string>();
            // Added carries a null OldValue, Removed carries a null NewValue, and Changed carries
            // both values.
            bag.PropertyAdded += (s, e) => log.Add("added " + e.TagID + " " + (e.OldValue == null) + " " + e.NewValue.Value);
            bag.PropertyChanged += (s, e) => log.Add("changed " + e.OldValue.Value + " -> " + e.NewValue.Value);
            bag.PropertyRemoved += (s, e) => log.Add("removed " + e.OldValue.Value + " " + (e.NewValue == null));
            bag.AllPropertiesRemoved += (s, e) => log.Add("all removed");

            bag[AttributeTag.ModelName] = "cRIO-9045";
            inner.SetProperty(AttributeTagID.ModelName, "cRIO-9049");
            bag.DeleteProperty(AttributeTag.ModelName);
            bag[AttributeTag.SlotNumber] = 1;
            // Clear raises a single AllPropertiesRemoved instead of a Removed event for each tag.
            bag.Clear();

            // The expected log also fixes the order of the events, and TagID prints through
            // AttributeTag.ToString.
            Assert.Equal(new[]
            {
                "added Tag = 0x01006000 True cRIO-9045",
                "changed cRIO-9045 -> cRIO-9049",
                "removed cRIO-9049 True",
                "added Tag = 0x0100B000 True 1",
                "all removed",
            }, log);
        }

        [Fact]
        public void PropertyBagCopies_GoThroughTheSourcesRules()
        {
            var source = new PropertyBag();
            // In the source, ModelName is stored without a change mark and SerialNumber with one.
            source.SetProperty(AttributeTag.ModelName, "PXIe-8880", false);
            source.SetProperty(AttributeTag.SerialNumber, "1A");
            var destination = new PropertyBag();
            destination.SetProperty(AttributeTag.ModelName, "edited");

            // With false, the destination keeps its edited ModelName and receives SerialNumber.
            destination.CopyFrom(source, false);
            Assert.Equal("edited", (string)destination[AttributeTag.ModelName]);
            Assert.Equal("1A", (string)destination[AttributeTag.SerialNumber]);

            // CopyTo with true and ModelName named writes the source's value over the edited one,
            // and the copied ModelName ends up not marked as changed.
            source.CopyTo(destination, true, AttributeTag.ModelName);
            Assert.Equal("PXIe-8880", (string)destination[AttributeTag.ModelName]);
            Assert.False(destination.IsPropertyChanged(AttributeTag.ModelName));
        }
    }
}
