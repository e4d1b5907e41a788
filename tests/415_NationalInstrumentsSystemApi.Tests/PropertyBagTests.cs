/*
 * Exercises PropertyBag, which maps AttributeTag to a typed SysProperty with a changed flag per
 * tag and raises events on add, change, remove and clear. The tests cover which writes fire events
 * and move flags, how a stored type holds against later writes, and missing-tag lookups. They also
 * cover searches over indexed instances of a base tag and the XML form that ToXElement and
 * ExportProperty write and FromXElement reads, including the exceptions for bad XML. Cloning with
 * and without the changed flags is checked last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.SystemApi.Tests
{
	public class PropertyBagTests
	{
		static readonly AttributeTag Name = AttributeTag.ModelName;
		static readonly AttributeTag Slot = AttributeTag.SlotNumber;

		[Fact]
		public void SetPropertyRejectsTagZeroAndNullValues()
		{
			var bag = new PropertyBag();
			// Tag zero and a null string value are both refused before anything is stored, so the
			// bag stays empty.
			Assert.Throws<ArgumentException>(() => bag.SetProperty(AttributeTag.None, 1));
			Assert.Throws<ArgumentException>(() => bag.SetProperty(Name, new SysProperty((string)null)));
			Assert.Empty(bag.AttributeTags);
		}

		[Fact]
		public void AnExistingSlotKeepsItsTypeAndRefusesAnotherKind()
		{
			var bag = new PropertyBag();
			bag[Slot] = 5;
			// A double written to an Int slot is converted rather than retyping the slot, so 7.0
			// is stored as 7. A string is another kind and throws with both types.
			bag[Slot] = 7.0;
			Assert.Equal(PropertyType.Int, bag[Slot].Type);
			Assert.Equal(7, (int)bag[Slot]);

			var e = Assert.Throws<PropertyMismatchException>(() => bag[Slot] = "seven");
			Assert.Equal(PropertyType.Int, e.ExistingType);
			Assert.Equal(PropertyType.UnicodeString, e.RequestedType);
		}

		[Fact]
		public void EventsFollowAddsChangesAndRemovals()
		{
			var bag = new PropertyBag();
			var seen = new List<string>();
			// Each handler records its event args, showing that OldValue is null on add and
			// NewValue is null on remove.
			bag.PropertyAdded += (s, e) => seen.Add("added " + e.NewValue + " old " + (e.OldValue == null));
			bag.PropertyChanged += (s, e) => seen.Add("changed " + e.OldValue + "->" + e.NewValue);
			bag.PropertyRemoved += (s, e) => seen.Add("removed " + e.OldValue + " new " + (e.NewValue == null));
			bag.AllPropertiesRemoved += (s, e) => seen.Add("cleared");

			bag.SetProperty(Name, "a");
			bag.SetProperty(Name, "a");                       // same value, already changed: silent
			bag.SetProperty(Name, "a", markAsChanged: false); // only the flag moves: still an event
			bag.SetProperty(Name, "b", markAsChanged: false);
			bag.DeleteProperty(Slot);                         // absent: silent
			bag.DeleteProperty(Name);
			bag.Clear();

			Assert.Equal(new[]
			{
				"added a old True",
				"changed a->a",
				"changed a->b",
				"removed b new True",
				"cleared",
			}, seen);
		}

		[Fact]
		public void ChangedFlagsFollowSetsDeletesAndExplicitMarks()
		{
			var bag = new PropertyBag();
			bag.SetProperty(Name, "a");
			// markAsChanged: false stores the value without flagging it, so only Name appears in
			// ChangedTags.
			bag.SetProperty(Slot, 1, markAsChanged: false);
			Assert.Equal(new[] { Name }, bag.ChangedTags);

			bag.SetPropertyChanged(Slot, true);
			bag.SetPropertyChanged(Name, false);
			Assert.Equal(new[] { Slot }, bag.ChangedTags);

			// Deleting a tag, or clearing the bag, also drops that tag's changed flag.
			bag.DeleteProperty(Slot);
			Assert.False(bag.IsPropertyChanged(Slot));

			bag.SetProperty(Name, "b");
			bag.Clear();
			Assert.False(bag.IsPropertyChanged(Name));
			bag.ClearChangedTags();
			Assert.Empty(bag.ChangedTags);
		}

		[Fact]
		public void MissingPropertiesThrowOrFallBackToTheDefault()
		{
			var bag = new PropertyBag();
			// A missing tag throws PropertyNotExistException carrying the tag and the not-exist
			// code, from GetProperty and ExportProperty alike. GetPropertyOrDefault returns the
			// default instead, and the stored value once one is set.
			var e = Assert.Throws<PropertyNotExistException>(() => bag.GetProperty(Name));
			Assert.Equal(Name, e.TagID);
			Assert.Equal(SysApiException.E_SYSAPI_PROP_NOT_EXIST, e.ErrorCode);
			Assert.Throws<PropertyNotExistException>(() => bag.ExportProperty(Name));

			Assert.Equal("none", (string)bag.GetPropertyOrDefault(Name, "none"));
			bag[Name] = "set";
			Assert.Equal("set", (string)bag.GetPropertyOrDefault(Name, "none"));
			Assert.Equal(3u, (uint)bag.GetPropertyOrDefault(Slot, 3u));
		}

		[Fact]
		public void IndexedInstancesAreSearchedUpToTheFirstGap()
		{
			var bag = new PropertyBag();
			var driver = AttributeTag.DriverItemName0;
			bag[driver] = "a";
			bag[driver + 1] = "b";
			// Instances 0, 1 and 3 exist, so the search stops at the gap at index 2. 'b' is found
			// at 1 and 'd' at 3 is never reached. A base tag with no instance 0 gives -1.
			bag[driver + 3] = "d";

			Assert.Equal(1, bag.IndexOfPropertyValue(driver, "b"));
			Assert.Equal(-1, bag.IndexOfPropertyValue(driver, "d"));
			Assert.Equal(-1, bag.IndexOfPropertyValue(AttributeTag.SerialNumber, "a"));
		}

		[Fact]
		public void FirstValueAtIndexSkipsMissingTagsAndDefaultValues()
		{
			var bag = new PropertyBag();
			var first = AttributeTag.DriverItemName0;
			var second = AttributeTag.SerialNumber;
			var third = AttributeTag.VendorName;
			// At index 2 the first tag has no value and the second holds the default '-', which is
			// skipped, so the third tag's value wins. At index 1 no tag has a value and the
			// default itself comes back.
			bag[second + 2] = "-";
			bag[third + 2] = "found";

			Assert.Equal("found", (string)bag.GetFirstPropertyValueAtIndex(2, "-", first, second, third));
			Assert.Equal("-", (string)bag.GetFirstPropertyValueAtIndex(1, "-", first, second, third));
		}

		[Fact]
		public void XmlRoundTripKeepsEveryTypeAndTheChangedFlags()
		{
			// The values test the XML text form: a UTC timestamp with milliseconds, an unsigned
			// number above int's range, infinity, NaN, markup characters in a string, a Guid under
			// an explicitly typed tag, and the minimum DateTime.
			var when = new DateTime(2020, 2, 29, 12, 30, 15, 250, DateTimeKind.Utc);
			var id = Guid.NewGuid();
			var bag = new PropertyBag();
			bag.SetProperty(AttributeTag.ItemIsDevice, true);
			bag.SetProperty(AttributeTag.SlotNumber, -4, markAsChanged: false);
			bag.SetProperty(AttributeTag.VendorNumber, 4000000000u);
			bag.SetProperty(SystemAttribute.Disk0Total, 1.25);
			bag.SetProperty(SystemAttribute.Disk0Free, double.PositiveInfinity);
			bag.SetProperty(SystemAttribute.MemoryPhysFree, double.NaN);
			bag.SetProperty(AttributeTag.ModelName, "PXIe <1>");
			bag.SetProperty(new AttributeTag(0x0D000000, PropertyType.Guid), id);
			bag.SetProperty(SystemAttribute.CurrentTime, when);
			bag.SetProperty(NetworkAttribute.TcpLeaseExpireTime, DateTime.MinValue);

			// The XML is written to text and parsed again, so the copy depends only on what was
			// serialised, including the flag left off for SlotNumber.
			var copy = PropertyBag.FromXElement(XElement.Parse(bag.ToXElement().ToString()));

			Assert.Equal(bag.AttributeTags.OrderBy(t => t), copy.AttributeTags.OrderBy(t => t));
			foreach (var tag in bag.AttributeTags)
			{
				Assert.Equal(bag[tag].Type, copy[tag].Type);
				Assert.Equal(bag[tag].Value, copy[tag].Value);
				Assert.Equal(bag.IsPropertyChanged(tag), copy.IsPropertyChanged(tag));
			}
			Assert.Equal(DateTimeKind.Utc, ((DateTime)copy[SystemAttribute.CurrentTime]).Kind);
		}

		[Fact]
		public void XmlTimestampsAreFourHexWordsCountedFrom1904()
		{
			// A timestamp is four space-separated hex words. 0x80000000 in the second word is half
			// of 2^32 and reads back as 500 ms past the epoch. Export writes the same text, the
			// tag as eight hex digits and changed as 0.
			var bag = PropertyBag.FromXElement(XElement.Parse(
				"<PropertyBag><Property tag='0D11F000' type='7'>0 80000000 0 0</Property></PropertyBag>"));
			Assert.Equal(new DateTime(1904, 1, 1, 0, 0, 0, 500, DateTimeKind.Utc), (DateTime)bag[SystemAttribute.CurrentTime]);

			var exported = bag.ExportProperty(SystemAttribute.CurrentTime);
			Assert.Equal("0 80000000 0 0", exported.Value);
			Assert.Equal("0D11F000", (string)exported.Attribute("tag"));
			Assert.Equal("0", (string)exported.Attribute("changed"));
		}

		[Fact]
		public void XmlAcceptsTheAlternateSpellingsOfInfinityAndNaN()
		{
			// Besides plain numbers, doubles accept the 1.#INF00 and 1.#QNAN0 spellings, and a
			// Bool accepts 'yes'.
			var bag = PropertyBag.FromXElement(XElement.Parse(
				"<PropertyBag><Property tag='1' type='4'>1.#INF00</Property><Property tag='2' type='4'>1.#QNAN0</Property>" +
				"<Property tag='3' type='4'>-2.5e3</Property><Property tag='4' type='1'>yes</Property></PropertyBag>"));
			Assert.True(double.IsPositiveInfinity(bag[1]));
			Assert.True(double.IsNaN(bag[2]));
			Assert.Equal(-2500.0, (double)bag[3]);
			Assert.True(bag[4]);
		}

		/// <summary>
		/// A wrong root element or a missing tag attribute is an XmlException. Type 9 and the two
		/// timestamp texts shown are FormatExceptions. A repeated tag with a different type is a
		/// mismatch.
		/// </summary>
		[Theory]
		[InlineData("<Bag/>", typeof(XmlException))]
		[InlineData("<PropertyBag><Property type='2'>1</Property></PropertyBag>", typeof(XmlException))]
		[InlineData("<PropertyBag><Property tag='1' type='9'>1</Property></PropertyBag>", typeof(FormatException))]
		[InlineData("<PropertyBag><Property tag='1' type='7'>0 0 0</Property></PropertyBag>", typeof(FormatException))]
		[InlineData("<PropertyBag><Property tag='1' type='7'>0 0 0 4F</Property></PropertyBag>", typeof(FormatException))]
		[InlineData("<PropertyBag><Property tag='1' type='2'>1</Property><Property tag='1' type='6'>x</Property></PropertyBag>", typeof(PropertyMismatchException))]
		public void MalformedXmlIsRefused(string xml, Type expected)
		{
			var e = Record.Exception(() => PropertyBag.FromXElement(XElement.Parse(xml)));
			Assert.IsType(expected, e);
		}

		[Fact]
		public void ClonesCopyValuesAndKeepChangedFlagsOnlyWhenAsked()
		{
			var bag = new PropertyBag();
			bag.SetProperty(Name, "a");
			bag.SetProperty(Slot, 2, markAsChanged: false);

			// Clone(false) keeps the changed flags and Clone(true) clears them. Both copies hold
			// their values after later writes to the source.
			var kept = bag.Clone(false);
			var cleared = bag.Clone(true);
			bag[Name] = "changed later";

			Assert.Equal("a", (string)kept[Name]);
			Assert.Equal(new[] { Name }, kept.ChangedTags);
			Assert.Equal(2, (int)cleared[Slot]);
			Assert.Empty(cleared.ChangedTags);
		}
	}
}
