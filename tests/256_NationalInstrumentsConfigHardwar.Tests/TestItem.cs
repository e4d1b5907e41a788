using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NationalInstruments.Config.Hardware;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Tests
{
    /// <summary>
    /// The configuration host's item wrapper, as the host hands it to a view factory (the host is not in the
    /// tree): an item description in the plainest UIXML form, its addresses, state and permissions, and the
    /// children of a chassis. Its native property bag can't be handed out under Mono (the System API's bag copy
    /// releases its enumerators as COM objects), so it reports the item as unavailable there, as a removed item
    /// does, and the tests put the host's values in the view model's bag.
    /// </summary>
    public class TestItem : IUixmlItem, IChildTableDataSource
    {
        public string Definition = Uixml;
        public string Addresses = "";
        public string State = "";
        public string Permissions = "GetSystemConfiguration,SetSystemConfiguration";
        public readonly List<bool> DirtyReports = new List<bool>();
        public string Renamed;
        public Guid BrowsedTo;
        public readonly List<Tuple<Guid, int, string, string>> Children = new List<Tuple<Guid, int, string, string>>();

        public const string Uixml =
            "<Items>" +
            "  <Item id='dev'>" +
            "    <Group id='general' caption='Settings'>" +
            "      <Property id='name' caption='Name' sysattr='DriverUserAlias0' writable='true'/>" +
            "      <Property id='scs_status' caption='Status'/>" +
            "      <Property id='scs_ipaddr' caption='IP Addresses'/>" +
            "      <Property id='mode' caption='Mode' sysattr='0x0D101000' type='UnsignedInt' writable='true'><Option>1</Option><Option>2</Option></Property>" +
            "      <Property id='rate' caption='Rate' sysattr='SlotNumber' writable='true'><Range min='1' max='10'/></Property>" +
            "      <Command id='selfcal' caption='Self-Calibrate'/>" +
            "      <Command id='reset' caption='Reset'/>" +
            "      <Message id='busy' severity='Warning'>In use</Message>" +
            "    </Group>" +
            "    <Command id='selftest' caption='Self-Test'/>" +
            "    <Rule><Case><Eq sysattr='0x0D101000' value='2'/><Action id='p:dev.general.rate' visible='Hidden'/></Case></Rule>" +
            "  </Item>" +
            "  <Item id='driver'>" +
            "    <Group id='general' caption='Driver Settings' weight='5'/>" +
            "    <Group id='about' caption='About' order='-1'/>" +
            "  </Item>" +
            "</Items>";

        public IntPtr GetItemPropertyBag()
        {
            throw new COMException("The item's native bag is not reachable here.", unchecked((int)0x80004005));
        }

        public string GetIPAddresses() => Addresses;

        public string GetStateString() => State;

        public ItemOperation GetCurrentOperation() => ItemOperation.None;

        public string SerializeItemDefinition() => Definition;

        public void SetViewIsDirty(bool isDirty, Guid viewID) => DirtyReports.Add(isDirty);

        public void SetViewIsValid(bool isValid, Guid viewID)
        {
        }

        public IntPtr GetBagForSave() => IntPtr.Zero;

        public void SetNameForRename(string newName) => Renamed = newName;

        public string GetPermissions() => Permissions;

        public void BeginUpdateFirmwareVersion(string versionString, bool alwaysOverwrite)
        {
        }

        public void BeginUpdateFirmwareImage(string fullFilePath, bool alwaysOverwrite)
        {
        }

        public void BeginEraseFirmware()
        {
        }

        public FirmwareStatus CheckFirmwareStatus(out int percentComplete, out string detailedResult)
        {
            percentComplete = 100;
            detailedResult = null;
            return FirmwareStatus.InstalledNormalOperation;
        }

        public void ChangeCalibrationPassword()
        {
        }

        public bool GetIsItemConfigurable() => true;

        public void GetChildTableData(int tagCount, int[] tags, IChildTableDataSite site)
        {
            foreach (var child in Children)
            {
                site.AddChildDataInteger(child.Item1, (int)AttributeTag.SlotNumber, child.Item2);
                site.AddChildDataString(child.Item1, (int)AttributeTag.ModelName, child.Item3);
                site.AddChildDataString(child.Item1, (int)AttributeTag.VendorName, child.Item4);
            }
        }

        public void BrowseToChild(Guid childID) => BrowsedTo = childID;
    }
}
