/*
 * Builds a FoundItem, the item's view model, around a TestItem and checks what it reports as the
 * host's values change. Values the host would supply are written straight into the model's Bag
 * through Host, and rows are looked up by their description ID through Rows. The assertions then
 * read back status, permissions, addresses, dirty state, description rules, a chassis slot table,
 * operation progress and command visibility. Some checks follow a Refresh(false): the local-system
 * addresses are read after one, and the description changes take effect through one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.Config.Constants;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.Uixml.ObjectModel;
using Xunit;
using ItemStatus = NationalInstruments.Internal.Uixml.ObjectModel.ItemStatus;

namespace NationalInstruments.Config.Hardware.Tests
{
    /// <summary>
    /// The rules the item's view model holds: its status, permissions, addresses, edits, description rules,
    /// a chassis's slot table, operations and commands.
    /// </summary>
    public class ItemModelTests
    {
        /// <summary>
        /// The same number as the "mode" row's sysattr and the rule's Eq test in TestItem's
        /// description, so a value stored under this tag drives the rule that hides the rate row.
        /// </summary>
        static readonly AttributeTag ModeTag = (AttributeTag)0x0D101000u;

        /// <summary>
        /// Flattens groups, then subgroups, then properties into one map keyed by the property
        /// definition's ID, so tests can reach rows such as "name" or "scs_status". ToDictionary
        /// throws if two rows share an ID, and Cast throws if any property is not a
        /// PropertyViewModel.
        /// </summary>
        static Dictionary<string, SimplePropertyModel> Rows(FoundItem model)
        {
            return model.Groups.SelectMany(g => g.Subgroups).SelectMany(s => s.Properties).Cast<PropertyViewModel>()
                .ToDictionary(p => p.PropertyDefinition.ID, p => p.Model);
        }

        /// <summary>A value the host's bag holds, not an edit.</summary>
        static void Host(FoundItem model, AttributeTag tag, SysProperty value)
        {
            // The false argument keeps this write from counting as a user edit, which is why
            // IsDirty is still false after the alias is set in the edit test.
            model.Bag.SetProperty(tag, value, false);
        }

        [Fact]
        public void Status_PutsSimulationFirst_ThenPresence_AndTheStatusRowPrefersTheItemsOwnText()
        {
            // The item's own state text is the status row's first choice while the item is not
            // simulated.
            var item = new TestItem { State = "Running" };
            var model = new FoundItem(item);
            var row = (ItemStatusPropertyModel)Rows(model)["scs_status"];

            // No presence reported counts as present.
            Assert.Equal(ItemStatus.Present, model.Status);
            Assert.Equal("Running", row.Value);
            // With the state text empty, the row falls back to the bag's boot details. With those
            // removed as well, it shows the generic present text.
            item.State = "";
            Host(model, AttributeTag.SystemBootDetails, "Safe mode");
            Assert.Equal("Safe mode", row.Value);
            model.Bag.DeleteProperty(AttributeTag.SystemBootDetails);
            Assert.Equal(StringLibrary.DetailStatusPresent, row.Value);

            // Each presence value maps to its own status, and Initializing also changes the row's
            // text.
            Host(model, AttributeTag.IsPresentStatus, (int)IsPresentStatus.NotPresent);
            Assert.Equal(ItemStatus.NotPresent, model.Status);
            Host(model, AttributeTag.IsPresentStatus, (int)IsPresentStatus.Initializing);
            Assert.Equal(ItemStatus.Initializing, model.Status);
            Assert.Equal(StringLibrary.DetailStatusInitializing, row.Value);
            Host(model, AttributeTag.IsPresentStatus, (int)IsPresentStatus.Unknown);
            Assert.Equal(ItemStatus.Unknown, model.Status);

            // A simulated item is simulated whatever its presence, and its own state text is not asked for.
            item.State = "Running";
            Host(model, AttributeTag.SimulatedVirtual, true);
            Assert.Equal(ItemStatus.Simulated, model.Status);
            Assert.Equal(StringLibrary.DetailStatusSimulated, row.Value);
        }

        /// <summary>
        /// The description's name, mode and rate rows are writable, which is what makes read-only
        /// access prompt for a login.
        /// </summary>
        [Fact]
        public void Permissions_DecideWhetherTheItemIsReadable_AndWhenALoginIsAskedFor()
        {
            // An empty permission string grants no read, and the model shows the no-read message
            // instead.
            var none = new FoundItem(new TestItem { Permissions = "" });
            Assert.False(none.CanRead);
            Assert.Equal(StringLibrary.NoReadPermissionsMessage, none.InfoMessage);

            // Read alone, with writable rows in the description, asks for a login.
            var readOnly = new FoundItem(new TestItem { Permissions = "GetSystemConfiguration" });
            Assert.True(readOnly.CanRead);
            Assert.True(readOnly.ShouldShowInfoMessage);
            Assert.Equal(StringLibrary.LoginRequiredMessage, readOnly.InfoMessage);

            // TestItem's default permissions hold both the get and the set names, so no message is
            // shown.
            var full = new FoundItem(new TestItem());
            Assert.True(full.CanRead);
            Assert.False(full.ShouldShowInfoMessage);
        }

        [Fact]
        public void IPAddresses_ComeFromTheBagForOtherSystems_AndFromTheHostForTheLocalOne()
        {
            // This system is not marked local, so its own address string is ignored and the count
            // and addresses come from the bag.
            var remote = new FoundItem(new TestItem { Addresses = "10.0.0.9;1" });
            Host(remote, AttributeTag.TcpNumberOfAddr, 2);
            Host(remote, AttributeTag.TcpAddrIP0, "10.0.0.2");
            // Address tags run consecutively from TcpAddrIP0, so the second address sits at
            // TcpAddrIP0 + 1, and TcpNumberOfAddr = 2 says how many to read.
            Host(remote, AttributeTag.TcpAddrIP0 + 1, "10.0.0.3");
            Assert.False(remote.IsLocalSystem);
            Assert.Equal(new[] { "10.0.0.2", "10.0.0.3" }, remote.IPAddresses.Select(a => a.IPAddress));
            Assert.All(remote.IPAddresses, a => Assert.Equal(AdapterType.None, a.Type));

            // The local system's addresses are the host's "address;type" lines; malformed lines are skipped.
            var item = new TestItem { Addresses = "10.0.0.2;1\nbogus\n192.168.0.9;2\n" };
            var local = new FoundItem(item);
            // One service, of type LocalSystem, is what marks this system as local.
            Host(local, AttributeTag.NumberOfServices, 1);
            Host(local, AttributeTag.ServiceType0, (uint)ServiceType.LocalSystem);
            local.Refresh(false);

            Assert.True(local.IsLocalSystem);
            Assert.Equal(new[] { "10.0.0.2", "192.168.0.9" }, local.IPAddresses.Select(a => a.IPAddress));
            Assert.Equal(new[] { (uint)AdapterType.Ethernet, (uint)AdapterType.Wlan }, local.IPAddresses.Select(a => (uint)a.Type));
            var row = (IPAddressPropertyModel)Rows(local)["scs_ipaddr"];
            Assert.True(row.IsPresent);
            // The row holds the model's address collection itself, not a copy of it.
            Assert.Same(local.IPAddresses, row.IPAddresses);
        }

        [Fact]
        public void AnEditMarksTheViewDirtyWithTheHost_AndTheDescriptionsRulesFollowTheBag()
        {
            var item = new TestItem();
            var model = new FoundItem(item);
            var rows = Rows(model);
            Host(model, AttributeTag.DriverUserAlias0, "Dev1");
            Assert.False(model.IsDirty);

            ((SingleValuePropertyModel)rows["name"]).Value = "Dev2";
            Assert.True(model.IsDirty);
            // The edit is also reported to the host, whose last SetViewIsDirty call carried true.
            Assert.True(item.DirtyReports.Last());

            // The rule hides the rate row while the mode is 2, and shows it again after.
            var rate = rows["rate"];
            Assert.True(rate.ShouldDisplay);
            // Storing 2 under ModeTag satisfies the rule's Eq case, so its Hidden action applies
            // to p:dev.general.rate.
            Host(model, ModeTag, 2u);
            Assert.False(rate.ShouldDisplay);
            Host(model, ModeTag, 1u);
            Assert.True(rate.ShouldDisplay);

            // The description is read again only when the host's copy of it changes.
            var groups = model.Groups;
            model.Refresh(false);
            Assert.Same(groups, model.Groups);
            // Only the rate caption changes, which is enough for the serialized description to
            // differ from the one the model last read.
            item.Definition = TestItem.Uixml.Replace("caption='Rate'", "caption='Sample Rate'");
            model.Refresh(false);
            Assert.NotSame(groups, model.Groups);
            Assert.Contains(model.Groups.SelectMany(g => g.Subgroups).SelectMany(s => s.Properties), p => p.Caption == "Sample Rate");
        }

        [Fact]
        public void ASaveTheHostCannotTake_IsReported_AndTheEditStays()
        {
            var item = new TestItem();
            var model = new FoundItem(item);
            Host(model, AttributeTag.DriverUserAlias0, "Dev1");
            ((SingleValuePropertyModel)Rows(model)["name"]).Value = "Dev2";

            // The host's Save button calls this; the item's save bag can't be had here, as with a removed item.
            typeof(FoundItem).GetMethod("Save", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(model, null);
            // The new name is passed to the host through SetNameForRename, although the save fails
            // because TestItem's GetBagForSave returns IntPtr.Zero.
            Assert.Equal("Dev2", item.Renamed);
            Assert.Equal(StringLibrary.ChangePropertiesError, model.WarningMessage);
            // The failed save leaves the edit pending, so the view stays dirty.
            Assert.True(model.IsDirty);
        }

        [Fact]
        public void ChildTable_ListsAChassisSlotsInOrder_WithItsEmptySlotsOnRequest_AndBrowsesToAChild()
        {
            var item = new TestItem();
            var first = Guid.NewGuid();
            // Children are added out of slot order, slot 3 before slot 1, so the ordered rows
            // below come from the table sorting them.
            item.Children.Add(Tuple.Create(Guid.NewGuid(), 3, "B", "Maker"));
            item.Children.Add(Tuple.Create(first, 1, "A", "Maker"));
            var model = new FoundItem(item);
            // The chassis reports four slots starting at slot 1. These bound the empty-slot rows
            // listed later.
            Host(model, AttributeTag.ItemIsChassis, true);
            Host(model, AttributeTag.ProvidesNumSlots, 4);
            Host(model, AttributeTag.ProvidesFirstSlotNumber, 1);
            Host(model, AttributeTag.ProvidesBusType, 1u);
            // A chassis that names no link for its slots has no table.
            Assert.Null(model.ChildTable);

            Host(model, AttributeTag.ProvidesLinkName, "PXI1");
            var table = model.ChildTable;
            Assert.True(model.ShouldDisplayChildTable);
            Assert.True(table.SupportsVendor);
            // Only slots holding a child appear until empty slots are asked for.
            Assert.Equal(new[] { 1, 3 }, table.TableRows.Select(r => r.SlotNumber));
            Assert.Equal(new[] { "A", "B" }, table.TableRows.Select(r => r.Model));
            Assert.Equal("Maker", table.TableRows.First().Vendor);
            Assert.True(table.CanShowHideEmptySlots);

            table.ShowEmptySlots = true;
            // With first slot 1 and four slots, the numbers run from 1 to 4, and the empty slots 2
            // and 4 get EmptyOrUnknown as their model.
            Assert.Equal(new[] { 1, 2, 3, 4 }, table.TableRows.Select(r => r.SlotNumber));
            Assert.Equal(StringLibrary.EmptyOrUnknown, table.TableRows.ElementAt(1).Model);

            // The first row is slot 1, whose child is the Guid kept in first, so browsing hands
            // that ID to the host.
            table.TableRows.First().BrowseToChild();
            Assert.Equal(first, item.BrowsedTo);
        }

        [Fact]
        public void AnOperationShowsItsProgressAndBlocksNewCommands_AndAWarningAndAStatusExcludeEachOther()
        {
            var model = new FoundItem(new TestItem());
            Assert.True(model.CanBeginCommand);

            // A reset shows its in-progress text and the spinner at once, and blocks new commands
            // while it runs.
            model.StartOperation(ItemOperation.Reset);
            Assert.Equal(StringLibrary.ResetInProgress, model.OperationStatus);
            Assert.True(model.ShouldShowSpinner);
            Assert.False(model.CanBeginCommand);

            // Setting a warning hides the operation status, and setting a status afterwards hides
            // the warning, so whichever was set last is shown.
            model.WarningMessage = "Device busy";
            Assert.True(model.ShouldShowWarningMessage);
            Assert.False(model.ShouldShowOperationStatus);
            model.OperationStatus = "Resetting";
            Assert.False(model.ShouldShowWarningMessage);

            // A refresh or save shows nothing until it outlasts its threshold.
            var background = new FoundItem(new TestItem());
            background.StartOperation(ItemOperation.Refresh);
            Assert.Null(background.OperationStatus);
        }

        [Fact]
        public void ACommandThatCannotRun_IsHiddenOrReportsWhy()
        {
            // One group with two commands: one browses, and the other launches an app name that no
            // launch strategy resolves.
            var item = new TestItem
            {
                Definition = "<Item id='dev'><Group id='g'><Command id='web' caption='Web'><Browse/></Command>" +
                             "<Command id='tool' caption='Tool'><Launch app='NoSuchApp'/></Command></Group></Item>"
            };
            var model = new FoundItem(item);
            var commands = model.Groups.Single().Commands;

            // An app the launch strategy can't find has no valid path, so its command isn't shown.
            Assert.True(commands[0].IsVisible);
            Assert.False(commands[1].IsVisible);

            // The browse command is visible but fails when run, leaving BrowseNotAvailable as the
            // warning.
            model.RunCommand(commands[0].CommandDefinition);
            Assert.Equal(StringLibrary.BrowseNotAvailable, model.WarningMessage);
            // A hidden command can still be run directly. Its launch fails and sets LaunchFailure.
            model.RunCommand(commands[1].CommandDefinition);
            Assert.Equal(StringLibrary.LaunchFailure, model.WarningMessage);
        }
    }
}
