/*
 * Checks the hardware-page models that read and write a PropertyBag, and the item-definition
 * pieces beneath them. Single-value and choice models convert what is assigned to the bag's type
 * or the expected choice type, refuse values outside their choices, and pick a row template from
 * the property type. Versioned lookups, merged item XML and embedded UI strings are checked from
 * their results. Each test builds its own bag and objects. Only the culture test changes thread
 * state, and it restores that state before returning.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Linq;
using System.Threading;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.Uixml;
using Xunit;

namespace NationalInstruments.Config.Tests
{
    /// <summary>
    /// The hardware pages' models over the internal PropertyBag, and the item-definition pieces
    /// (versions, strings) they are built from.
    /// </summary>
    public class InternalModelTests
    {
        [Fact]
        public void SingleValueModel_KeepsTheBagsPropertyType_AndPicksItsRowTemplateByIt()
        {
            var bag = new PropertyBag();
            bag.SetProperty(AttributeTag.ConnectsToBusType, 2u);
            bag.SetProperty(AttributeTag.SlotNumber, 1);
            var manager = new SysApiPropertyGroupManager(bag);
            var bus = new SingleValuePropertyModel(bag, AttributeTag.ConnectsToBusType) { IsWritable = true };
            var slot = new SingleValuePropertyModel(bag, AttributeTag.SlotNumber) { IsWritable = true };
            // Only the bus model is registered with the manager, yet the slot model still writes
            // through to the bag, as the slot assertion shows.
            manager.AddPropertiesToModel(bus);
            int valueChanges = 0;
            bus.PropertyChanged += (sender, e) => { if (e.PropertyName == "Value") valueChanges++; };

            // A string goes into an UnsignedInt property; the assertions show it is stored as 7u
            // and the property keeps its type.
            bus.Value = "7";
            // A double 3.0 lands in the int property as 3.
            slot.Value = 3.0;

            Assert.Equal(PropertyType.UnsignedInt, bag[AttributeTag.ConnectsToBusType].Type);
            Assert.Equal(7u, (uint)bag[AttributeTag.ConnectsToBusType]);
            Assert.Equal(3, (int)bag[AttributeTag.SlotNumber]);
            // Exactly one Value notification, from the single assignment made after subscribing.
            Assert.Equal(1, valueChanges);
            // The template follows the bag's type: UnsignedInt gives the unsigned row, and int
            // gives the plain integer row.
            Assert.Equal(TemplateType.DefaultUnsignedIntegerRow, bus.Template);
            Assert.Equal(TemplateType.DefaultIntegerRow, slot.Template);
        }

        [Fact]
        public void SingleValueModel_TreatsAnUnsetTimestampAsUndefinedUnlessWritable_AndShowsTimesLocally()
        {
            var bag = new PropertyBag();
            var tag = new AttributeTag(0x0105F000, PropertyType.Timestamp);
            // DateTime.MinValue marks the timestamp as unset.
            bag.SetProperty(tag, DateTime.MinValue);
            // IsWritable is left unset, so the unset value shows the placeholder with a default
            // row.
            var model = new SingleValuePropertyModel(bag, tag) { PlaceHolderText = "Unknown" };

            Assert.Equal("Unknown", model.Value);
            Assert.Equal(TemplateType.DefaultRow, model.Template);

            var utc = new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Utc);
            bag.SetProperty(tag, utc);
            // The model picks up the bag's new value without being told, converts UTC to local
            // time and switches to the date-time row.
            Assert.Equal(utc.ToLocalTime(), model.Value);
            Assert.Equal(TemplateType.DateTimeRow, model.Template);
        }

        [Fact]
        public void ChoiceModel_TypesExplicitChoicesByTheExpectedType_AndFlagsValuesOutsideThem()
        {
            var bag = new PropertyBag();
            var model = new ChoicePropertyModel(bag, AttributeTag.ConnectsToBusType, new[] { "1", "2" })
            {
                ExpectedChoiceType = PropertyType.UnsignedInt,
                InvalidOptionString = "not valid",
                IsWritable = true,
            };

            // The string choices "1" and "2" become 1u and 2u because ExpectedChoiceType is
            // UnsignedInt.
            Assert.Equal(new object[] { 1u, 2u }, model.Choices.Cast<object>());

            bag.SetProperty(AttributeTag.ConnectsToBusType, 5u);
            // The bag holds 5u, which is in no choice, so Value shows InvalidOptionString and
            // nothing is selected.
            Assert.Equal("not valid", model.Value);
            Assert.Null(model.SelectedValue);

            // The int 2 is stored as 2u, and it then matches the second choice.
            model.Value = 2;
            Assert.Equal(2u, (uint)bag[AttributeTag.ConnectsToBusType]);
            Assert.Equal(2u, model.SelectedValue);
        }

        [Fact]
        public void ChoiceModel_IgnoresTextThatFitsNoChoice_AndSkipsOptionsOfAnotherType()
        {
            var bag = new PropertyBag();
            bag.SetProperty(AttributeTag.ConnectsToBusType, 1u);
            var two = new ChoiceOption { Value = 2u, Caption = "Two" };
            var model = new ChoicePropertyModel(bag, AttributeTag.ConnectsToBusType, new[] { "1", "2" })
            {
                ExpectedChoiceType = PropertyType.UnsignedInt,
                InvalidOptionString = "not valid",
                IsWritable = true,
                ChoiceOptions = new ChoiceOptionList
                {
                    new ChoiceOption { Value = -1, Caption = "None" },
                    new ChoiceOption { Value = "auto", Caption = "Automatic" },
                    two,
                },
            };

            // The -1 (int) and "auto" (string) options are not UnsignedInt and are dropped; the
            // option with value 2u takes the place of the plain "2", while "1" stays a plain 1u.
            Assert.Equal(new object[] { 1u, two }, model.Choices.Cast<object>());
            // Neither the invalid-option text nor "-1" matches a kept choice, so both writes are
            // ignored and the bag stays at 1u.
            model.Value = "not valid";
            model.Value = "-1";
            Assert.Equal(1u, (uint)bag[AttributeTag.ConnectsToBusType]);
        }

        [Fact]
        public void VersionedDictionary_FindsTheHighestCompatibleVersionWithinBounds()
        {
            var definitions = new VersionedDictionary<Versioned>();
            foreach (string version in new[] { "1.0", "2.1.3", "2.1.7", "3.0" })
            {
                definitions.Add("chassis", new Versioned { Version = new CustomVersion(version) });
            }

            Assert.Equal(new CustomVersion("3.0"), definitions.GetMaxVersion("chassis").Version);
            // Asking for 2.1 gives the highest 2.1.x, 2.1.7, rather than 2.1.3 or the overall
            // maximum 3.0.
            Assert.Equal(new CustomVersion("2.1.7"), definitions.GetVersion("chassis", new CustomVersion("2.1")).Version);
            Assert.Equal(new CustomVersion("2.1.7"), definitions.GetVersionWithin("chassis", new CustomVersion("1.5"), new CustomVersion("2.5")).Version);
            // No stored version lies between 2.5 and 2.9, so the result is null rather than the
            // nearest one.
            Assert.Null(definitions.GetVersionWithin("chassis", new CustomVersion("2.5"), new CustomVersion("2.9")));
            Assert.Null(definitions.GetMaxVersion("module"));
            // A non-numeric component is rejected at construction.
            Assert.Throws<ArgumentException>(() => new CustomVersion("1.x"));
        }

        [Fact]
        public void ItemXml_MergedItemsKeepTheirCommandsInReadingOrderWhenOrderAndWeightTie()
        {
            ItemDefinition merged = new XmlItemManager("localhost", null, null).ParseMergedItem(new PropertyBag(),
                "<Items><Item id='a'><Command caption='a1'/><Command caption='a2'/></Item>" +
                "<Item id='b'><Command caption='b1'/><Command caption='b2'/></Item></Items>");

            // No command sets order or weight, so all tie and reading order is kept across both
            // items.
            Assert.Equal(new[] { "a1", "a2", "b1", "b2" }, merged.TopLevelCommands.Select(c => c.Caption));
        }

        [Fact]
        public void ItemXml_EqualityRulesReadTheirExpectedNumberAlikeInEveryCulture()
        {
            var bag = new PropertyBag();
            bag.SetProperty(AttributeTag.CalIntLastTempC, 21.5);
            ItemDefinition item = new XmlItemManager("localhost", null, null).ParseMergedItem(bag,
                "<Item id='chassis'><Rule><Case><Eq sysattr='CalIntLastTempC' value='21.5'/></Case></Rule></Item>");
            LogicElement condition = item.Rules[0].Cases[0].Condition;

            // The thread's culture is saved so the finally block can restore it for later tests on
            // this thread.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // German culture uses a comma as decimal separator; the rule's "21.5" must still
                // read as 21.5 to equal the bag value.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.True(condition.Evaluate(bag));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void UixmlStrings_AreEmbeddedUnderTheNameTheirResourceManagerReads()
        {
            // Read straight from the manifest: under Mono, ResourceManager stops at the assembly's
            // ThemeInfo attribute, whose WPF type the test stand-in lacks.
            var assembly = typeof(UixmlStringLibrary).Assembly;
            using (var stream = assembly.GetManifestResourceStream("NationalInstruments.Internal.Uixml.UixmlStringLibrary.resources"))
            using (var reader = new ResourceReader(stream))
            {
                // Every key and value is cast to string; a non-string entry would throw
                // InvalidCastException here.
                var strings = reader.Cast<DictionaryEntry>().ToDictionary(e => (string)e.Key, e => (string)e.Value);
                Assert.Equal("{0} is not a valid selection.", strings["InvalidSelection"]);
                Assert.Equal("Loading", strings["PropertyLoading"]);
            }
        }

        /// <summary>
        /// The smallest IVersioned that VersionedDictionary needs, carrying only a version.
        /// </summary>
        private class Versioned : IVersioned
        {
            public CustomVersion Version { get; set; }
        }
    }
}
