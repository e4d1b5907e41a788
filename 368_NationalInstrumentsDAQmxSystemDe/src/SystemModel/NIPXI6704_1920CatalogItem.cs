/*
 * Registers a catalog entry for one PXI analog-output module and fills it with fixed hardware data
 * when the catalog calls Build. The class attributes supply the export type, two license
 * identifiers, the hardware identifier tuple, automatic detection and a PXI hybrid connector
 * dependency. Build fetches an IModuleHighLevelHelper from the builder and creates the root module
 * with it. Every later SetValue and helper call takes that root as its target, so the root must be
 * created first. Build then writes soft front panel names, channel and line lists, static
 * analog-output power-up data and discovery flags. It ends by adding the PXI slot connector and
 * one accessory slot. Build is a flat sequence of property writes with no branching, so a changed
 * capability means editing the literal arrays in place.
 */
using System.ComponentModel.Composition;
using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

using NationalInstruments.SoftFrontPanel.SystemModel;

using NationalInstruments.SystemManagement;
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// A catalog item for the AO Series PXI Device - PXI-6704-1920.
    /// This item is backed by real hardware data
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6704_1920CatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x1920)]
    [WithHardwareDetectionMetadata(NationalInstruments.SystemManagement.HardwareDetection.Automatic)]
    [WithModuleMetadata(typeof(NationalInstruments.Pxi.SystemModel.PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI6704_1920CatalogItem : ICatalogItemExport<AOSeriesPXIModuleKind>
    {
        /// <summary>
        /// The name of this hardware type. This is the module hardware name, not the device
        /// name. It is used as the XName in the serialized SML file.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6704_1920", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel"); //$NON-NLS-1$ //$NON-NLS-2$

        /// <summary>
        /// Builds the catalog item, setting properties that have already been extracted from hardware
        /// </summary>
        /// <param name="builder">The builder instance that is used to assist in construction of the catalog item</param>
        public void Build(ICatalogItemBuilder builder)
        {
            //The special kind of hardware you are dealing with (ex. AOSeriesPXIModuleKind) determines what types of
            //HighLevelHelpers are available for creation of a root item using ICatalogBuilderHelper
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            //Create root process with single connector
            var module = moduleHelper.CreateRoot(AOSeriesPXIModuleKind.Name, LocalizedStrings.PXIAnalogOutputModule,"NIPXI6704_1920",null);
            //System SFP
            builder.SetValue(module, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new String[]{
                                    @"NationalInstruments.InstrumentFramework.AnalogOutput",
                                    @"NationalInstruments.InstrumentFramework.DigitalInput",
                                    @"NationalInstruments.InstrumentFramework.DigitalOutput"});
            //device channels 
            builder.SetValue(module, DAQmxSymbols.AOChannels, new[]{
                                    "ao0",
                                    "ao1",
                                    "ao10",
                                    "ao11",
                                    "ao12",
                                    "ao13",
                                    "ao14",
                                    "ao15",
                                    "ao16",
                                    "ao17",
                                    "ao18",
                                    "ao19",
                                    "ao2",
                                    "ao20",
                                    "ao21",
                                    "ao22",
                                    "ao23",
                                    "ao24",
                                    "ao25",
                                    "ao26",
                                    "ao27",
                                    "ao28",
                                    "ao29",
                                    "ao3",
                                    "ao30",
                                    "ao31",
                                    "ao4",
                                    "ao5",
                                    "ao6",
                                    "ao7",
                                    "ao8",
                                    "ao9"});
            // Digital input is exposed as the eight physical lines of port0. No counter input or
            // output channels are set on this module, which matches the soft front panel list
            // above having no counter panels.
            builder.SetValue(module, DAQmxSymbols.DILines, new[]{
                                    "port0/line0",
                                    "port0/line1",
                                    "port0/line2",
                                    "port0/line3",
                                    "port0/line4",
                                    "port0/line5",
                                    "port0/line6",
                                    "port0/line7"});
            // The port list names only the containing port, while the line list above names each
            // line as port/line. Adding a port means extending both lists.
            builder.SetValue(module, DAQmxSymbols.DIPorts, new[]{
                                    "port0"});
            // The output lines repeat the same eight port0 lines as the input lines, so each line
            // is listed for both directions.
            builder.SetValue(module, DAQmxSymbols.DOLines, new[]{
                                    "port0/line0",
                                    "port0/line1",
                                    "port0/line2",
                                    "port0/line3",
                                    "port0/line4",
                                    "port0/line5",
                                    "port0/line6",
                                    "port0/line7"});
            // Completes the digital output description with the single port that owns the lines
            // above.
            builder.SetValue(module, DAQmxSymbols.DOPorts, new[]{
                                    "port0"});
            //device static ao powerup information 
            builder.SetValue(module, DAQmxSymbols.IsStaticAOPowerUpStateSupported, true);
            // Sets the upper bound of the current range a static power-up value may take. It is
            // paired with the minimum on the next line, so the allowed current range is 0.0 to
            // 0.0204.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStateCurrentMaxValue, 0.0204);
            // Current power-up values cannot be negative, because the lower bound is zero. Take
            // care if the bounds are changed: an all-zero power-up state sits exactly on this
            // minimum.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStateCurrentMinValue, 0.0);
            // This list holds 32 channel names in numeric order, ao0 through ao31. The AOChannels
            // list above is in string order (ao0, ao1, ao10, …), so the same channel sits at
            // different indexes in the two lists. For example, ao2 is index 12 in AOChannels but
            // index 2 here. The power-up arrays that follow follow this numeric ordering, not the
            // AOChannels order.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStateLines, new[]{
                                    "ao0",
                                    "ao1",
                                    "ao2",
                                    "ao3",
                                    "ao4",
                                    "ao5",
                                    "ao6",
                                    "ao7",
                                    "ao8",
                                    "ao9",
                                    "ao10",
                                    "ao11",
                                    "ao12",
                                    "ao13",
                                    "ao14",
                                    "ao15",
                                    "ao16",
                                    "ao17",
                                    "ao18",
                                    "ao19",
                                    "ao20",
                                    "ao21",
                                    "ao22",
                                    "ao23",
                                    "ao24",
                                    "ao25",
                                    "ao26",
                                    "ao27",
                                    "ao28",
                                    "ao29",
                                    "ao30",
                                    "ao31"});
            // One entry per power-up line, in the same numeric order. Entries 0 to 15 (ao0 to
            // ao15) are Voltage and entries 16 to 31 (ao16 to ao31) are Current. The array must
            // stay 32 long so that it lines up with the line list by index.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStateTypes, new[]{
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Voltage,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current,
                                    StaticAoPowerUpStatesEnum.Current});
            // Sets the upper bound for voltage power-up values. It applies to the Voltage entries,
            // which are the first sixteen lines.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStateVoltageMaxValue, 10.24);
            // Sets the lower bound, which makes the voltage range symmetric: -10.24 to 10.24.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStateVoltageMinValue, -10.24);
            // Gives the default power-up value for each of the 32 lines in index order. Every
            // entry is 0.0, which falls inside both ranges above. For a Voltage line, -10.24 ≤ 0.0
            // ≤ 10.24; for a Current line, 0.0 ≤ 0.0 ≤ 0.0204. The explicit double casts make the
            // array a double[] rather than one inferred from the literals.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpStates, new[]{
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0,
                                    (double)0.0});
            // Gives per-line integer codes that split the same way as the power-up types. The
            // first sixteen entries are 2 and the last sixteen are 1, so the boundary falls
            // between ao15 and ao16. Keep this split aligned with the Voltage/Current split above
            // if either one changes. The array must also stay 32 long.
            builder.SetValue(module, DAQmxSymbols.StaticAOPowerUpSupportedTypes, new[]{
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)2,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1,
                                    (int)1});
            // Writes the reset-mode capability as an integer value.
            builder.SetValue(module, DiscoverySymbols.SupportedResetModes, 1);
            // Writes the self-test capability as an integer value, set the same way as the reset
            // modes.
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Marks self-calibration as unsupported for this module.
            builder.SetValue(module, DiscoverySymbols.SupportsSelfCalibration, false);
            // Adds the module-side PXI connector. Its type is given as an XName string in
            // {namespace}localname form that names the PxiHybridConnector. This corresponds to the
            // PxiHybridConnectorCatalogItem named in the WithModuleMetadata attribute on the
            // class. The call comes after the property writes but before the accessory slot, and
            // like them it targets the root module created at the start of Build.
            moduleHelper.AddModuleConnector(module, new SlotConnectorInfo("PXI", "{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            //Connectors/Accessories
            moduleHelper.AddAccessorySlot(module, @"Connector0", 0, new[] {
                                    "68-Pin TB"},
                                    LocalizedStrings.Connector0);
        }
    }
}
