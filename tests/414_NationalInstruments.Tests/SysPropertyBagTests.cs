/*
 * Exercises SysPropertyBag, a store of values keyed by AttributeTagID. The first value stored for
 * a tag fixes that tag's type. The bag keeps a separate set of changed tags, which setters with a
 * mark flag, CopyTo and deletion update. Events report adds, value or mark changes, single deletes
 * and a clear-all separately. FromXmlString builds a bag from the service's property XML with
 * nothing marked changed. Most cases use SlotNumber as the tag under test.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
    /// <summary>
    /// The rules of SysPropertyBag: one type per tag, the changed set that decides what is sent,
    /// its events, copying between bags and reading the service's XML.
    /// </summary>
    public class SysPropertyBagTests
    {
        private const AttributeTagID Tag = AttributeTagID.SlotNumber;

        [Fact]
        public void ATagKeepsItsFirstType()
        {
            var bag = new SysPropertyBag();
            bag.SetProperty(Tag, 3);

            // An int was stored first, so a string for the same tag throws and leaves the stored 3
            // in place.
            var e = Assert.Throws<SysApiPropertyMismatchException>(() => bag.SetProperty(Tag, "three"));

            Assert.Equal(mxSysErrorCode.E_SYSAPI_PROP_MISMATCH, e.ErrorCode);
            Assert.Equal(AttributeType.Int, e.ExpectedType);
            Assert.Equal(AttributeType.UnicodeString, e.GivenType);
            Assert.Equal("The property exists with a different type. Property: SlotNumber, Expected: Int, Received: UnicodeString", e.Message);
            Assert.Equal(3, bag.GetProperty<int>(Tag));
        }

        [Fact]
        public void Reads_FailForMissingTagsAndOtherTypes()
        {
            var bag = new SysPropertyBag();
            // The value is stored as uint, so reading it as int fails below: no conversion is made
            // between the two integer types.
            bag.SetProperty(Tag, 3u);

            Assert.Equal(AttributeTagID.ModelName, Assert.Throws<SysApiPropertyDoesNotExistException>(() => bag.GetProperty<string>(AttributeTagID.ModelName)).PropertyTag);
            Assert.Throws<SysApiPropertyDoesNotExistException>(() => bag[AttributeTagID.ModelName]);
            Assert.Throws<SysApiPropertyMismatchException>(() => bag.GetProperty<int>(Tag));
            // The default only stands in for a missing tag; a tag that is present with another
            // type still throws, as the next line shows.
            Assert.Equal("none", bag.GetPropertyOrDefault(AttributeTagID.ModelName, "none"));
            Assert.Throws<SysApiPropertyMismatchException>(() => bag.GetPropertyOrDefault(Tag, 0));
            Assert.Equal(3u, bag.GetPropertyOrDefault(Tag, 0u));
        }

        [Fact]
        public void ChangedSet_FollowsTheMarkOfEachSetAndDeletion()
        {
            var bag = new SysPropertyBag();
            var changes = new List<AttributeTagID>();
            bag.PropertyChanged += (s, e) => changes.Add(e.Tag);

            bag.SetProperty(Tag, 1);
            Assert.True(bag.IsPropertyChanged(Tag));
            // The first set raised an add rather than a change, and repeating the same value with
            // the default mark raises nothing.
            bag.SetProperty(Tag, 1);
            Assert.Empty(changes);

            // The value is the same again, but clearing the mark raises one PropertyChanged and
            // takes the tag out of the changed set.
            bag.SetProperty(Tag, 1, false);
            Assert.False(bag.IsPropertyChanged(Tag));
            Assert.Single(changes);

            // A tag can be marked changed without holding any value.
            bag.SetPropertyChanged(AttributeTagID.ModelName);
            Assert.Contains(AttributeTagID.ModelName, bag.ChangedTags);

            bag.SetProperty(Tag, 2);
            // Deleting drops the mark as well, so a later unmarked set starts out unchanged.
            bag.DeleteProperty(Tag);
            Assert.False(bag.IsPropertyChanged(Tag));
            bag.SetProperty(Tag, 5, false);
            Assert.False(bag.IsPropertyChanged(Tag));
        }

        [Fact]
        public void Bag_DeletesAnAbsentTagQuietlyAndReplacesANullString()
        {
            var bag = new SysPropertyBag();
            var removed = new List<AttributeTag>();
            new PropertyBag(bag).PropertyRemoved += (s, e) => removed.Add(e.TagID);

            // Deleting an absent tag neither throws nor raises PropertyRemoved on the wrapping
            // PropertyBag.
            bag.DeleteProperty(AttributeTagID.ModelName);
            Assert.Empty(removed);

            // A null string can be stored and then replaced by a real string without a type
            // mismatch.
            bag.SetProperty(AttributeTagID.ModelName, (string)null, true);
            bag.SetProperty(AttributeTagID.ModelName, "PXIe-1082");
            Assert.Equal("PXIe-1082", bag.GetProperty<string>(AttributeTagID.ModelName));
        }

        [Fact]
        public void Events_TellAddChangeDeleteAndDeleteAllApart()
        {
            var bag = new SysPropertyBag();
            var log = new List<string>();
            bag.PropertyAdded += (s, e) => log.Add("added " + e.Tag + " " + e.IsCopying);
            bag.PropertyChanged += (s, e) => log.Add("changed " + e.Tag);
            bag.PropertyDeleted += (s, e) => log.Add("deleted " + e.Tag);
            bag.AllPropertiesDeleted += (s, e) => log.Add("all deleted");

            bag.SetProperty(Tag, 1);
            bag.SetProperty(Tag, 2);
            bag.DeleteProperty(Tag);
            bag.SetProperty(AttributeTagID.ModelName, "PXIe-1082");
            bag.SetProperty(AttributeTagID.ItemURI, "//localhost/nisyscfg/pxi1");
            bag.DeleteAllProperties();

            // Only the first set of a tag counts as an add, and a later set with another value is
            // a change. DeleteAllProperties raises one AllPropertiesDeleted instead of one delete
            // per tag. Direct sets report IsCopying false.
            Assert.Equal(new[] { "added SlotNumber False", "changed SlotNumber", "deleted SlotNumber", "added ModelName False", "added ItemURI False", "all deleted" }, log);
            Assert.Empty(bag.PropertyTags);
            Assert.Empty(bag.ChangedTags);
        }

        [Fact]
        public void CopyTo_WithoutForceKeepsTheDestinationsLocalEditsAndCarriesTheSourceMarks()
        {
            var source = new SysPropertyBag();
            source.SetProperty(AttributeTagID.ModelName, "cDAQ-9178", false);
            source.SetProperty(AttributeTagID.SerialNumber, "01A2B3C4");
            var destination = new SysPropertyBag();
            destination.SetProperty(AttributeTagID.ModelName, "edited");
            var copying = new List<bool>();
            destination.PropertyAdded += (s, e) => copying.Add(e.IsCopying);

            // Without force, the destination's own marked ModelName survives. SerialNumber is
            // added with IsCopying true and keeps the source's changed mark. ModelName raises no
            // add because the destination already held it.
            source.CopyTo(destination, false);

            Assert.Equal("edited", destination.GetProperty<string>(AttributeTagID.ModelName));
            Assert.Equal("01A2B3C4", destination.GetProperty<string>(AttributeTagID.SerialNumber));
            Assert.True(destination.IsPropertyChanged(AttributeTagID.SerialNumber));
            Assert.Equal(new[] { true }, copying);

            // With force, the source value overwrites the local edit, and the source's unmarked
            // state comes with it.
            source.CopyTo(destination, true);
            Assert.Equal("cDAQ-9178", destination.GetProperty<string>(AttributeTagID.ModelName));
            Assert.False(destination.IsPropertyChanged(AttributeTagID.ModelName));
        }

        [Fact]
        public void CopyTo_WithTagsCopiesOnlyThosePresentAndCloneStartsUnchanged()
        {
            var source = new SysPropertyBag();
            source.SetProperty(AttributeTagID.ModelName, "USB-6009");
            source.SetProperty(AttributeTagID.SerialNumber, "0123");
            var destination = new SysPropertyBag();

            // Listed tags are copied only if the source holds them: VendorName is absent, so only
            // SerialNumber arrives.
            source.CopyTo(destination, true, AttributeTagID.SerialNumber, AttributeTagID.VendorName);

            Assert.Equal(AttributeTagID.SerialNumber, Assert.Single(destination.PropertyTags));
            // Clone copies the values but starts with an empty changed set, even though both
            // source tags were set with the mark.
            SysPropertyBag clone = source.Clone();
            Assert.Equal("USB-6009", clone.GetProperty<string>(AttributeTagID.ModelName));
            Assert.Empty(clone.ChangedTags);

            var other = new SysPropertyBag();
            other.SetProperty(AttributeTagID.SerialNumber, 123);
            // The destination holds SerialNumber as an int while the source holds a string, so the
            // copy throws a mismatch.
            Assert.Throws<SysApiPropertyMismatchException>(() => source.CopyTo(other));
        }

        [Fact]
        public void FromXmlString_ReadsEachTypeUnchangedAndSkipsValuesThatDoNotParse()
        {
            // Tags and type codes are read as hex, and every property loaded here comes back
            // unmarked.
            SysPropertyBag bag = SysPropertyBag.FromXmlString(
                "<PropertyBag>"
                + "<Property tag=\"1001000\" type=\"1\">true</Property>"
                + "<Property tag=\"1028000\" type=\"1\"> 1 </Property>"
                + "<Property tag=\"100B000\" type=\"2\">seven</Property>"
                + "<Property tag=\"1012000\" type=\"4\">-0.5</Property>"
                + "<Property tag=\"1011000\" type=\"7\">0 80000000 0 0</Property>"
                + "<Property tag=\"1015000\" type=\"7\">0 0 0 0</Property>"
                + "</PropertyBag>");

            // Here "true" reads as false, while " 1 ", spaces and all, reads as true.
            Assert.False(bag.GetProperty<bool>(AttributeTagID.ItemIsDevice));
            Assert.True(bag.GetProperty<bool>(AttributeTagID.ItemIsChassis));
            // "seven" does not parse as type 2, so SlotNumber is left out while the rest of the
            // bag still loads.
            Assert.False(bag.HasProperty(AttributeTagID.SlotNumber));
            Assert.Equal(-0.5, bag.GetProperty<double>(AttributeTagID.CalIntLastTempC));
            // Whole seconds count from 1904; the second word is the upper half of the fraction.
            Assert.Equal(new DateTime(1904, 1, 1, 0, 0, 0, 500, DateTimeKind.Utc), bag.GetProperty<DateTime>(AttributeTagID.CalIntLastTime));
            // Taking 0x80000000 as the upper half of a 2^32 fraction gives 0.5 s, hence the 500 ms
            // above. All four words at zero give DateTime.MinValue rather than the 1904 start.
            Assert.Equal(DateTime.MinValue, bag.GetProperty<DateTime>(AttributeTagID.CalExtLastTime));
            Assert.Empty(bag.ChangedTags);

            // An unknown type code such as 9 fails the whole parse with E_SYSAPI_UNEXPECTED
            // instead of being skipped.
            var e = Assert.Throws<SysApiException>(() => SysPropertyBag.FromXmlString("<PropertyBag><Property tag=\"1001000\" type=\"9\">1</Property></PropertyBag>"));
            Assert.Equal(mxSysErrorCode.E_SYSAPI_UNEXPECTED, e.ErrorCode);
        }
    }
}
