/*
 * Tests the configuration page models that sit over a SysPropertyBag. OperationState counts
 * started workers and raises one completion event carrying every result once the last one
 * finishes. Single-value and choice models read and write one tag in the bag's own type, and hear
 * later bag changes only while added through a SysApiPropertyGroupManager, which also shows and
 * locks models by group. BindablePropertyBag and ObjectPropertyCollection expose tags and object
 * properties as bindable properties with validation, and choice options match values across
 * integer types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Config.Data;
using NationalInstruments.Config.Data.SystemApi;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.SystemApi;
using Xunit;

namespace NationalInstruments.Config.Tests
{
    /// <summary>
    /// The configuration pages' models over a SysPropertyBag: values, choices, groups and the
    /// results of the workers that apply them.
    /// </summary>
    public class ConfigModelTests
    {
        [Fact]
        public void OperationState_ReportsTheErrorBeforeAnyWarning_OnceTheLastWorkerCompletes()
        {
            // The Tag given here comes back unchanged on the completion event.
            var state = new OperationState { Tag = "apply" };
            var completions = new List<OperationCompleteEventArgs>();
            state.AllWorkersComplete += (sender, e) => completions.Add(e);

            // Three starts mean the event waits for the third completion.
            state.OnWorkerStarted();
            state.OnWorkerStarted();
            state.OnWorkerStarted();
            // A named warning and an unnamed success arrive first; after two of the three
            // completions nothing has been raised yet.
            state.OnWorkerComplete("TimeSync", mxSysErrorCode.S_FALSE, "restart needed");
            state.OnWorkerComplete(mxSysErrorCode.S_OK);
            Assert.Empty(completions);
            // The third completion raises the event exactly once, and the error is reported as the
            // first error or warning even though the warning came earlier.
            state.OnWorkerComplete("Network", mxSysErrorCode.E_SYSAPI_FAIL, "refused");

            OperationCompleteEventArgs done = Assert.Single(completions);
            Assert.Equal("apply", done.Tag);
            // Results keeps all three outcomes, the success included.
            Assert.Equal(3, done.Results.Count);
            Assert.Equal("Network", done.FirstErrorOrWarning.WorkerName);
            Assert.Equal(mxSysErrorCode.E_SYSAPI_FAIL, done.FirstErrorOrWarning.Code);

            // With only a warning, that warning is what FirstErrorOrWarning reports; with only a
            // success it is still present and carries S_OK.
            var warningOnly = new OperationCompleteEventArgs(mxSysErrorCode.S_FALSE, "warn");
            Assert.Equal("warn", warningOnly.FirstErrorOrWarning.DetailedMessage);
            Assert.Equal(mxSysErrorCode.S_OK, new OperationCompleteEventArgs(mxSysErrorCode.S_OK).FirstErrorOrWarning.Code);
        }

        [Fact]
        public void SingleValueModel_WritesInTheBagsType_AndHearsBagChangesThroughTheGroupManager()
        {
            var bag = new SysPropertyBag();
            // The bag holds a uint, so the int 7 written through the model is stored as 7u.
            bag.SetProperty(AttributeTagID.ConnectsToBusType, 2u);
            var manager = new SysApiPropertyGroupManager(bag);
            var model = new SingleValuePropertyModel(bag, AttributeTagID.ConnectsToBusType) { IsWritable = true };
            manager.AddPropertiesToModel(model);
            var changed = new List<string>();
            model.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            model.Value = 7;
            Assert.Equal(7u, bag.GetProperty<uint>(AttributeTagID.ConnectsToBusType));
            Assert.Contains("Value", changed);

            changed.Clear();
            // A change made directly in the bag reaches the model because the manager added it,
            // and the model raises Value.
            bag.SetProperty(AttributeTagID.ConnectsToBusType, 9u);
            Assert.Equal(9u, model.Value);
            Assert.Contains("Value", changed);

            // Once removed from the manager, the model no longer hears bag changes.
            manager.RemovePropertiesFromModel(model);
            changed.Clear();
            bag.SetProperty(AttributeTagID.ConnectsToBusType, 1u);
            Assert.Empty(changed);
            // A null write is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => model.Value = null);
        }

        [Fact]
        public void SingleValueModel_ShowsItsPlaceholderWhileTheBagLacksTheValue_AndRefusesWrites()
        {
            var bag = new SysPropertyBag();
            // While the tag is missing from the bag the model is not present and its value is
            // null.
            var model = new SingleValuePropertyModel(bag, AttributeTagID.ModelName) { IsWritable = true };
            Assert.False(model.IsPresent);
            Assert.Null(model.Value);

            // A placeholder makes the model present and is shown as its value, but writing stays
            // refused and IsWritable reads false despite being set.
            model.PlaceHolderText = "Unknown";
            Assert.True(model.IsPresent);
            Assert.Equal("Unknown", model.Value);
            Assert.False(model.IsWritable);
            Assert.Throws<InvalidOperationException>(() => model.Value = "cRIO-9049");

            // Once the bag holds a real value it replaces the placeholder, and the writable flag
            // set earlier takes effect again.
            bag.SetProperty(AttributeTagID.ModelName, "PXIe-1082");
            Assert.Equal("PXIe-1082", model.Value);
            Assert.True(model.IsWritable);
        }

        [Fact]
        public void ChoiceModel_ReadsIndexedChoicesAndRefreshesThemWhenTheCountChanges()
        {
            var bag = new SysPropertyBag();
            // The count is 2 although three indexed entries exist, so choices are read from
            // TcpAddrIP0 + i only for i below the count.
            bag.SetProperty(AttributeTagID.TcpNumberOfAddr, 2u);
            bag.SetProperty(AttributeTagID.TcpAddrIP0, "10.0.0.1");
            bag.SetProperty(AttributeTagID.TcpAddrIP0 + 1, "10.0.0.2");
            bag.SetProperty(AttributeTagID.TcpAddrIP0 + 2, "10.0.0.3");
            bag.SetProperty(AttributeTagID.ModelName, "10.0.0.2");
            var manager = new SysApiPropertyGroupManager(bag);
            var model = new ChoicePropertyModel(bag, AttributeTagID.ModelName, AttributeTagID.TcpAddrIP0, AttributeTagID.TcpNumberOfAddr) { IsWritable = true };
            manager.AddPropertiesToModel(model);

            Assert.Equal(new object[] { "10.0.0.1", "10.0.0.2" }, model.Choices.Cast<object>());
            // A value that is not among the choices is ignored without an exception, leaving the
            // bag at 10.0.0.2.
            model.Value = "10.0.0.3";
            Assert.Equal("10.0.0.2", bag.GetProperty<string>(AttributeTagID.ModelName));

            // Raising the count in the bag is heard through the manager: the third entry becomes a
            // choice and the same write now succeeds.
            bag.SetProperty(AttributeTagID.TcpNumberOfAddr, 3u);
            Assert.Equal(3, model.Choices.Count);
            model.Value = "10.0.0.3";
            Assert.Equal("10.0.0.3", bag.GetProperty<string>(AttributeTagID.ModelName));
        }

        [Fact]
        public void ChoiceModel_SplitsBitsetsLowestBitFirst_AndMapsValuesToTheirOptions()
        {
            var bag = new SysPropertyBag();
            // 0x8000000C is 0x80000000 + 8 + 4, i.e. bits 2, 3 and 31, so the choices come out
            // lowest bit first as 4u, 8u and 0x80000000u.
            bag.SetProperty(AttributeTagID.ProvidesBusType, 0x8000000Cu);
            bag.SetProperty(AttributeTagID.ConnectsToBusType, 4u);
            var model = new ChoicePropertyModel(bag, AttributeTagID.ConnectsToBusType, AttributeTagID.ProvidesBusType) { IsWritable = true };

            Assert.Equal(new object[] { 4u, 8u, 0x80000000u }, model.Choices.Cast<object>());
            var eight = new UIntChoiceOption { UIntValue = 8, Text = "Eight" };
            // With options set, Value returns the option that matches the bag's current 4u, here
            // "Four".
            model.ChoiceOptions = new ChoiceOptionList { new UIntChoiceOption { UIntValue = 4, Text = "Four" }, eight };
            Assert.Equal("Four", ((ChoiceOption)model.Value).Text);

            // Assigning an option writes its UIntValue to the bag, and SelectedValue is that same
            // option instance.
            model.Value = eight;
            Assert.Equal(8u, bag.GetProperty<uint>(AttributeTagID.ConnectsToBusType));
            Assert.Same(eight, model.SelectedValue);

            // A fixed bitset of 8u gives a single choice, and IsWritable reads false although it
            // was set to true.
            var single = new ChoicePropertyModel(bag, AttributeTagID.ConnectsToBusType, 8u) { IsWritable = true };
            Assert.False(single.IsWritable);
        }

        [Fact]
        public void ChoiceModel_SkipsOptionsOfAnotherType_AndIgnoresTextThatFitsNoChoice()
        {
            var bag = new SysPropertyBag();
            // 0xC is bits 2 and 3, giving the raw choices 4u and 8u.
            bag.SetProperty(AttributeTagID.ProvidesBusType, 0xCu);
            bag.SetProperty(AttributeTagID.ConnectsToBusType, 4u);
            var model = new ChoicePropertyModel(bag, AttributeTagID.ConnectsToBusType, AttributeTagID.ProvidesBusType) { IsWritable = true };
            var eight = new UIntChoiceOption { UIntValue = 8, Text = "Eight" };
            model.ChoiceOptions = new ChoiceOptionList
            {
                new IntChoiceOption { IntValue = -1, Text = "None" },
                new ChoiceOption { Value = "auto", Text = "Automatic" },
                eight,
            };

            // The int and string options are skipped; 8u is replaced by its option, while 4u,
            // which has no option, stays a raw value.
            Assert.Equal(new object[] { 4u, eight }, model.Choices.Cast<object>());
            model.Value = "auto";
            // Neither text matches a choice, so both writes are ignored and the bag keeps 4u.
            model.Value = "-1";
            Assert.Equal(4u, bag.GetProperty<uint>(AttributeTagID.ConnectsToBusType));
        }

        [Fact]
        public void GroupManager_ShowsAndLocksModelsByGroup()
        {
            var bag = new SysPropertyBag();
            bag.SetProperty(AttributeTagID.ModelName, "cDAQ-9189");
            var manager = new SysApiPropertyGroupManager(bag);
            var present = new SingleValuePropertyModel(bag, AttributeTagID.ModelName);
            var absent = new SingleValuePropertyModel(bag, AttributeTagID.SerialNumber);
            // The absent model belongs to both groups, the present one to identity only.
            manager.AddModelsToGroup("identity", present, absent);
            manager.AddModelsToGroup("serial", absent);

            manager.SetShouldDisplay(true, "serial");
            // Serial's only model is absent from the bag, so showing the group still leaves
            // nothing visible.
            Assert.False(manager.AreAnyVisible("serial"));
            manager.SetShouldDisplay(true, "identity");
            // An unknown group name is ignored; one visible model in any listed group is enough.
            Assert.True(manager.AreAnyVisible("identity", "unknown"));

            manager.SetIsWritable(true, "identity");
            Assert.True(manager.AreAnyWritable("identity"));
            // The serial group's only model has no value in the bag and reports no writable model,
            // even after identity was made writable.
            Assert.False(manager.AreAnyWritable("serial"));
            manager.SetIsWritable(false, "identity");
            Assert.False(manager.AreAnyWritable("identity"));
        }

        [Fact]
        public void BindablePropertyBag_ShowsEachTagAsItsTypeAndKeepsItInStepWithTheBag()
        {
            var bag = new SysPropertyBag();
            bag.SetProperty(AttributeTagID.ConnectsToBusType, 3u);
            bag.SetProperty(AttributeTagID.SlotNumber, 2);
            bag.SetProperty(AttributeTagID.VendorName, "NI");
            var bindable = new BindablePropertyBag(bag);

            // SerialNumber is not in the bag and is left out; the other three appear in the order
            // given, each typed from its bag value.
            bindable.ShowProperty(AttributeTagID.ConnectsToBusType, AttributeTagID.SlotNumber, AttributeTagID.VendorName, AttributeTagID.SerialNumber);

            Assert.Equal(new[] { typeof(uint), typeof(int), typeof(string) }, bindable.Select(p => p.Type));
            IBindableProperty slot = bindable[1];
            // The uint 5u is not written to the int tag and the bag keeps 2; the int 5 is written.
            slot.Value = 5u;
            Assert.Equal(2, bag.GetProperty<int>(AttributeTagID.SlotNumber));
            slot.Value = 5;
            Assert.Equal(5, bag.GetProperty<int>(AttributeTagID.SlotNumber));

            int raised = 0;
            slot.ValueChanged += (sender, e) => raised++;
            // A change made directly in the bag raises ValueChanged once, and the property reads
            // the new value.
            bag.SetProperty(AttributeTagID.SlotNumber, 6);
            Assert.Equal(1, raised);
            Assert.Equal(6, slot.Value);

            // Deleting a tag from the bag drops its property, taking the count from 3 to 2.
            bag.DeleteProperty(AttributeTagID.VendorName);
            Assert.Equal(2, bindable.Count);
        }

        [Fact]
        public void BindablePropertyBag_ValidatesAgainstIndexedChoicesCountedByAnUnsignedCount()
        {
            var bag = new SysPropertyBag();
            // The uint count of 2 limits the choices to the entries at FirmwareAvailVer0 and
            // FirmwareAvailVer0 + 1.
            bag.SetProperty(AttributeTagID.FirmwareAvailVerCount, 2u);
            bag.SetProperty(AttributeTagID.FirmwareAvailVer0, "1.0");
            bag.SetProperty(AttributeTagID.FirmwareAvailVer0 + 1, "2.0");
            bag.SetProperty(AttributeTagID.ModelName, "1.0");
            // The range is registered on the type, before the bag is wrapped and the tag shown.
            BindablePropertyBag.RegisterPropertyRange(AttributeTagID.ModelName, AttributeTagID.FirmwareAvailVer0, AttributeTagID.FirmwareAvailVerCount);
            var bindable = new BindablePropertyBag(bag);
            bindable.ShowProperty(AttributeTagID.ModelName);
            IBindableProperty version = bindable.Single();

            Assert.Equal(new object[] { "1.0", "2.0" }, version.Choices.Cast<object>());
            // "2.0" is among the choices and passes, while "3.0" is not and throws.
            version.ValidateAndThrow("2.0");
            Assert.Throws<ArgumentException>(() => version.ValidateAndThrow("3.0"));
        }

        [Fact]
        public void ObjectProperties_TakeNullForAReferenceType_AndRefuseItForAValueType()
        {
            var script = new Script { Name = "first", Count = 2 };
            var properties = new ObjectPropertyCollection(script);
            IBindableProperty name = properties.Single(p => p.Name == "Name");
            IBindableProperty count = properties.Single(p => p.Name == "Count");

            // As the property stack writes an entered value: validated first, then set.
            name.ValidateAndThrow(null);
            name.Value = null;
            Assert.Null(script.Name);

            // Validation refuses null for the int property, and setting null anyway neither throws
            // nor changes Count.
            Assert.Throws<ArgumentException>(() => count.ValidateAndThrow(null));
            count.Value = null;
            Assert.Equal(2, script.Count);
        }

        [Fact]
        public void UIntChoiceOptions_TakeTheirValueFromText_AndMatchOtherIntegerTypes()
        {
            // Setting the option's text Value parses it into UIntValue; text that does not parse
            // gives 0.
            var option = new UIntChoiceOption { Value = "42", Text = "Forty-two" };
            Assert.Equal(42u, option.UIntValue);
            option.Value = "not a number";
            Assert.Equal(0u, option.UIntValue);

            var converter = new UInt32TypeConverter();
            // 4000000000 is above int's range but fits a uint, while "-1" is refused with
            // FormatException.
            Assert.Equal(4000000000u, converter.ConvertFrom("4000000000"));
            Assert.Throws<FormatException>(() => converter.ConvertFrom("-1"));

            var options = new ChoiceOptionList { new UIntChoiceOption { UIntValue = 3, Text = "Three" } };
            // The int 3 finds the option whose UIntValue is 3u; null finds nothing, and 4 matches
            // no option.
            Assert.Equal("Three", options.FindOptionForValue(3).Text);
            Assert.Null(options.FindOptionForValue(null));
            Assert.False(options.ContainsValue(4));
        }

        /// <summary>
        /// The attribute names the properties ObjectPropertyCollection exposes, which the test
        /// finds by name.
        /// </summary>
        [VisibleProperties("Name", "Count")]
        private class Script
        {
            public string Name { get; set; }

            public int Count { get; set; }
        }
    }
}
