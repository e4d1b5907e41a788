using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Resources class which provides access to all NineGrid sources.
    /// </summary>
    public class NineGridImages
    {
        /// <summary>The URL to NineGridImage Palette_Accessory_40x40 (palette_accessory_40x40.xml).</summary>
        public const string Palette_Accessory_40x40Source = "ninegridimages/palette_accessory_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_SignalGeneration_40x40 (palette_signalgeneration_40x40.xml).</summary>
        public const string Palette_SignalGeneration_40x40Source = "ninegridimages/palette_signalgeneration_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_SoundAndVibration_40x40 (palette_soundandvibration_40x40.xml).</summary>
        public const string Palette_SoundAndVibration_40x40Source = "ninegridimages/palette_soundandvibration_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_CounterAndTimer_40x40 (palette_counterandtimer_40x40.xml).</summary>
        public const string Palette_CounterAndTimer_40x40Source = "ninegridimages/palette_counterandtimer_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_Voltage_24x24 (partsview_voltage_24x24.xml).</summary>
        public const string PartsView_Voltage_24x24Source = "ninegridimages/partsview_voltage_24x24.xml";

        /// <summary>The URL to NineGridImage Palette_MultifunctionIO_40x40 (palette_multifunctionio_40x40.xml).</summary>
        public const string Palette_MultifunctionIO_40x40Source = "ninegridimages/palette_multifunctionio_40x40.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevicesScrewTerm_160x160 (iconview_usbdevicesscrewterm_160x160.xml).</summary>
        public const string IconView_USBDevicesScrewTerm_160x160Source = "ninegridimages/iconview_usbdevicesscrewterm_160x160.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevices1SidedBlue_160x160 (iconview_usbdevices1sidedblue_160x160.xml).</summary>
        public const string IconView_USBDevices1SidedBlue_160x160Source = "ninegridimages/iconview_usbdevices1sidedblue_160x160.xml";

        /// <summary>The URL to NineGridImage Palette_Synchronization_40x40 (palette_synchronization_40x40.xml).</summary>
        public const string Palette_Synchronization_40x40Source = "ninegridimages/palette_synchronization_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_Voltage_16x16 (tableview_voltage_16x16.xml).</summary>
        public const string TableView_Voltage_16x16Source = "ninegridimages/tableview_voltage_16x16.xml";

        /// <summary>The URL to NineGridImage Palette_Temperature_40x40 (palette_temperature_40x40.xml).</summary>
        public const string Palette_Temperature_40x40Source = "ninegridimages/palette_temperature_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_StrainAndBridge_24x24 (partsview_strainandbridge_24x24.xml).</summary>
        public const string PartsView_StrainAndBridge_24x24Source = "ninegridimages/partsview_strainandbridge_24x24.xml";

        /// <summary>The URL to NineGridImage TableView_DigitalOutput_16x16 (tableview_digitaloutput_16x16.xml).</summary>
        public const string TableView_DigitalOutput_16x16Source = "ninegridimages/tableview_digitaloutput_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_PositionDisplacement_16x16 (tableview_positiondisplacement_16x16.xml).</summary>
        public const string TableView_PositionDisplacement_16x16Source = "ninegridimages/tableview_positiondisplacement_16x16.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevicesBNC_160x160 (iconview_usbdevicesbnc_160x160.xml).</summary>
        public const string IconView_USBDevicesBNC_160x160Source = "ninegridimages/iconview_usbdevicesbnc_160x160.xml";

        /// <summary>The URL to NineGridImage PartsView_GenericImage_40x40 (partsview_genericimage_40x40.xml).</summary>
        public const string PartsView_GenericImage_40x40Source = "ninegridimages/partsview_genericimage_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_Current_24x24 (partsview_current_24x24.xml).</summary>
        public const string PartsView_Current_24x24Source = "ninegridimages/partsview_current_24x24.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevices2SidedBlue_160x160 (iconview_usbdevices2sidedblue_160x160.xml).</summary>
        public const string IconView_USBDevices2SidedBlue_160x160Source = "ninegridimages/iconview_usbdevices2sidedblue_160x160.xml";

        /// <summary>The URL to NineGridImage Palette_DigitalIO_40x40 (palette_digitalio_40x40.xml).</summary>
        public const string Palette_DigitalIO_40x40Source = "ninegridimages/palette_digitalio_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_DigitalIO_16x16 (tableview_digitalio_16x16.xml).</summary>
        public const string TableView_DigitalIO_16x16Source = "ninegridimages/tableview_digitalio_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_CompactDAQEthernetChassis_16x16 (tableview_compactdaqethernetchassis_16x16.xml).</summary>
        public const string TableView_CompactDAQEthernetChassis_16x16Source = "ninegridimages/tableview_compactdaqethernetchassis_16x16.xml";

        /// <summary>The URL to NineGridImage IconView_FieldDAQ_160x160 (iconview_fielddaq_160x160.xml).</summary>
        public const string IconView_FieldDAQ_160x160Source = "ninegridimages/iconview_fielddaq_160x160.xml";

        /// <summary>The URL to NineGridImage Palette_FieldDAQ_40x40 (palette_fielddaq_40x40.xml).</summary>
        public const string Palette_FieldDAQ_40x40Source = "ninegridimages/palette_fielddaq_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_Temperature_24x24 (partsview_temperature_24x24.xml).</summary>
        public const string PartsView_Temperature_24x24Source = "ninegridimages/partsview_temperature_24x24.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevices1SidedWhite_160x160 (iconview_usbdevices1sidedwhite_160x160.xml).</summary>
        public const string IconView_USBDevices1SidedWhite_160x160Source = "ninegridimages/iconview_usbdevices1sidedwhite_160x160.xml";

        /// <summary>The URL to NineGridImage PartsView_SignalGeneration_24x24 (partsview_signalgeneration_24x24.xml).</summary>
        public const string PartsView_SignalGeneration_24x24Source = "ninegridimages/partsview_signalgeneration_24x24.xml";

        /// <summary>The URL to NineGridImage PartsView_MultifunctionIO_24x24 (partsview_multifunctionio_24x24.xml).</summary>
        public const string PartsView_MultifunctionIO_24x24Source = "ninegridimages/partsview_multifunctionio_24x24.xml";

        /// <summary>The URL to NineGridImage PartsView_SoundAndVibration_24x24 (partsview_soundandvibration_24x24.xml).</summary>
        public const string PartsView_SoundAndVibration_24x24Source = "ninegridimages/partsview_soundandvibration_24x24.xml";

        /// <summary>The URL to NineGridImage IconView_CDAQSleeve_160x160 (iconview_cdaqsleeve_160x160.xml).</summary>
        public const string IconView_CDAQSleeve_160x160Source = "ninegridimages/iconview_cdaqsleeve_160x160.xml";

        /// <summary>The URL to NineGridImage PartsView_CounterAndTimer_24x24 (partsview_counterandtimer_24x24.xml).</summary>
        public const string PartsView_CounterAndTimer_24x24Source = "ninegridimages/partsview_counterandtimer_24x24.xml";

        /// <summary>The URL to NineGridImage TableView_StrainAndBridge_16x16 (tableview_strainandbridge_16x16.xml).</summary>
        public const string TableView_StrainAndBridge_16x16Source = "ninegridimages/tableview_strainandbridge_16x16.xml";

        /// <summary>The URL to NineGridImage Palette_DigitalOutput_40x40 (palette_digitaloutput_40x40.xml).</summary>
        public const string Palette_DigitalOutput_40x40Source = "ninegridimages/palette_digitaloutput_40x40.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevicesMassTermBlue_160x160 (iconview_usbdevicesmasstermblue_160x160.xml).</summary>
        public const string IconView_USBDevicesMassTermBlue_160x160Source = "ninegridimages/iconview_usbdevicesmasstermblue_160x160.xml";

        /// <summary>The URL to NineGridImage TableView_GenericImage_16x16 (tableview_genericimage_16x16.xml).</summary>
        public const string TableView_GenericImage_16x16Source = "ninegridimages/tableview_genericimage_16x16.xml";

        /// <summary>The URL to NineGridImage PartsView_DigitalInput_24x24 (partsview_digitalinput_24x24.xml).</summary>
        public const string PartsView_DigitalInput_24x24Source = "ninegridimages/partsview_digitalinput_24x24.xml";

        /// <summary>The URL to NineGridImage PartsView_Synchronization_24x24 (partsview_synchronization_24x24.xml).</summary>
        public const string PartsView_Synchronization_24x24Source = "ninegridimages/partsview_synchronization_24x24.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevices2SidedWhite_160x160 (iconview_usbdevices2sidedwhite_160x160.xml).</summary>
        public const string IconView_USBDevices2SidedWhite_160x160Source = "ninegridimages/iconview_usbdevices2sidedwhite_160x160.xml";

        /// <summary>The URL to NineGridImage Palette_Voltage_40x40 (palette_voltage_40x40.xml).</summary>
        public const string Palette_Voltage_40x40Source = "ninegridimages/palette_voltage_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_CompactDAQEthernetChassis_40x40 (partsview_compactdaqethernetchassis_40x40.xml).</summary>
        public const string PartsView_CompactDAQEthernetChassis_40x40Source = "ninegridimages/partsview_compactdaqethernetchassis_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_CDAQ_40x40 (partsview_cdaq_40x40.xml).</summary>
        public const string PartsView_CDAQ_40x40Source = "ninegridimages/partsview_cdaq_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_PositionDisplacement_40x40 (palette_positiondisplacement_40x40.xml).</summary>
        public const string Palette_PositionDisplacement_40x40Source = "ninegridimages/palette_positiondisplacement_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_Current_16x16 (tableview_current_16x16.xml).</summary>
        public const string TableView_Current_16x16Source = "ninegridimages/tableview_current_16x16.xml";

        /// <summary>The URL to NineGridImage PartsView_DigitalIO_24x24 (partsview_digitalio_24x24.xml).</summary>
        public const string PartsView_DigitalIO_24x24Source = "ninegridimages/partsview_digitalio_24x24.xml";

        /// <summary>The URL to NineGridImage TableView_CompactDAQEthernetWIFIChassis_16x16 (tableview_compactdaqethernetwifichassis_16x16.xml).</summary>
        public const string TableView_CompactDAQEthernetWIFIChassis_16x16Source = "ninegridimages/tableview_compactdaqethernetwifichassis_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_Synchronization_16x16 (tableview_synchronization_16x16.xml).</summary>
        public const string TableView_Synchronization_16x16Source = "ninegridimages/tableview_synchronization_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_CDAQ_16x16 (tableview_cdaq_16x16.xml).</summary>
        public const string TableView_CDAQ_16x16Source = "ninegridimages/tableview_cdaq_16x16.xml";

        /// <summary>The URL to NineGridImage Palette_GenericImage_40x40 (palette_genericimage_40x40.xml).</summary>
        public const string Palette_GenericImage_40x40Source = "ninegridimages/palette_genericimage_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_MultifunctionIO_16x16 (tableview_multifunctionio_16x16.xml).</summary>
        public const string TableView_MultifunctionIO_16x16Source = "ninegridimages/tableview_multifunctionio_16x16.xml";

        /// <summary>The URL to NineGridImage PartsView_DigitalOutput_24x24 (partsview_digitaloutput_24x24.xml).</summary>
        public const string PartsView_DigitalOutput_24x24Source = "ninegridimages/partsview_digitaloutput_24x24.xml";

        /// <summary>The URL to NineGridImage Palette_CompactDAQEthernetChassis_40x40 (palette_compactdaqethernetchassis_40x40.xml).</summary>
        public const string Palette_CompactDAQEthernetChassis_40x40Source = "ninegridimages/palette_compactdaqethernetchassis_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_CDAQ_40x40 (palette_cdaq_40x40.xml).</summary>
        public const string Palette_CDAQ_40x40Source = "ninegridimages/palette_cdaq_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_Accessory_16x16 (tableview_accessory_16x16.xml).</summary>
        public const string TableView_Accessory_16x16Source = "ninegridimages/tableview_accessory_16x16.xml";

        /// <summary>The URL to NineGridImage IconView_GenericImage_160x160 (iconview_genericimage_160x160.xml).</summary>
        public const string IconView_GenericImage_160x160Source = "ninegridimages/iconview_genericimage_160x160.xml";

        /// <summary>The URL to NineGridImage PartsView_CompactDAQEthernetWIFIChassis_40x40 (partsview_compactdaqethernetwifichassis_40x40.xml).</summary>
        public const string PartsView_CompactDAQEthernetWIFIChassis_40x40Source = "ninegridimages/partsview_compactdaqethernetwifichassis_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_SignalGeneration_16x16 (tableview_signalgeneration_16x16.xml).</summary>
        public const string TableView_SignalGeneration_16x16Source = "ninegridimages/tableview_signalgeneration_16x16.xml";

        /// <summary>The URL to NineGridImage IconView_TC01_160x160 (iconview_tc01_160x160.xml).</summary>
        public const string IconView_TC01_160x160Source = "ninegridimages/iconview_tc01_160x160.xml";

        /// <summary>The URL to NineGridImage IconView_CDAQ_160x160 (iconview_cdaq_160x160.xml).</summary>
        public const string IconView_CDAQ_160x160Source = "ninegridimages/iconview_cdaq_160x160.xml";

        /// <summary>The URL to NineGridImage TableView_Temperature_16x16 (tableview_temperature_16x16.xml).</summary>
        public const string TableView_Temperature_16x16Source = "ninegridimages/tableview_temperature_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_CounterAndTimer_16x16 (tableview_counterandtimer_16x16.xml).</summary>
        public const string TableView_CounterAndTimer_16x16Source = "ninegridimages/tableview_counterandtimer_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_SoundAndVibration_16x16 (tableview_soundandvibration_16x16.xml).</summary>
        public const string TableView_SoundAndVibration_16x16Source = "ninegridimages/tableview_soundandvibration_16x16.xml";

        /// <summary>The URL to NineGridImage Palette_USBDevices_40x40 (palette_usbdevices_40x40.xml).</summary>
        public const string Palette_USBDevices_40x40Source = "ninegridimages/palette_usbdevices_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_DigitalInput_40x40 (palette_digitalinput_40x40.xml).</summary>
        public const string Palette_DigitalInput_40x40Source = "ninegridimages/palette_digitalinput_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_Accessory_16x16 (partsview_accessory_16x16.xml).</summary>
        public const string PartsView_Accessory_16x16Source = "ninegridimages/partsview_accessory_16x16.xml";

        /// <summary>The URL to NineGridImage TableView_DigitalInput_16x16 (tableview_digitalinput_16x16.xml).</summary>
        public const string TableView_DigitalInput_16x16Source = "ninegridimages/tableview_digitalinput_16x16.xml";

        /// <summary>The URL to NineGridImage PartsView_FieldDAQ_40x40 (partsview_fielddaq_40x40.xml).</summary>
        public const string PartsView_FieldDAQ_40x40Source = "ninegridimages/partsview_fielddaq_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_StrainAndBridge_40x40 (palette_strainandbridge_40x40.xml).</summary>
        public const string Palette_StrainAndBridge_40x40Source = "ninegridimages/palette_strainandbridge_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_FieldDAQ_16x16 (tableview_fielddaq_16x16.xml).</summary>
        public const string TableView_FieldDAQ_16x16Source = "ninegridimages/tableview_fielddaq_16x16.xml";

        /// <summary>The URL to NineGridImage Palette_CompactDAQEthernetWIFIChassis_40x40 (palette_compactdaqethernetwifichassis_40x40.xml).</summary>
        public const string Palette_CompactDAQEthernetWIFIChassis_40x40Source = "ninegridimages/palette_compactdaqethernetwifichassis_40x40.xml";

        /// <summary>The URL to NineGridImage PartsView_PositionDisplacement_24x24 (partsview_positiondisplacement_24x24.xml).</summary>
        public const string PartsView_PositionDisplacement_24x24Source = "ninegridimages/partsview_positiondisplacement_24x24.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevicesLegacy_160x160 (iconview_usbdeviceslegacy_160x160.xml).</summary>
        public const string IconView_USBDevicesLegacy_160x160Source = "ninegridimages/iconview_usbdeviceslegacy_160x160.xml";

        /// <summary>The URL to NineGridImage PartsView_USBDevices_40x40 (partsview_usbdevices_40x40.xml).</summary>
        public const string PartsView_USBDevices_40x40Source = "ninegridimages/partsview_usbdevices_40x40.xml";

        /// <summary>The URL to NineGridImage Palette_Current_40x40 (palette_current_40x40.xml).</summary>
        public const string Palette_Current_40x40Source = "ninegridimages/palette_current_40x40.xml";

        /// <summary>The URL to NineGridImage TableView_USBDevices_16x16 (tableview_usbdevices_16x16.xml).</summary>
        public const string TableView_USBDevices_16x16Source = "ninegridimages/tableview_usbdevices_16x16.xml";

        /// <summary>The URL to NineGridImage PartsView_GenericImage_24x24 (partsview_genericimage_24x24.xml).</summary>
        public const string PartsView_GenericImage_24x24Source = "ninegridimages/partsview_genericimage_24x24.xml";

        /// <summary>The URL to NineGridImage IconView_USBDevicesMassTermWhite_160x160 (iconview_usbdevicesmasstermwhite_160x160.xml).</summary>
        public const string IconView_USBDevicesMassTermWhite_160x160Source = "ninegridimages/iconview_usbdevicesmasstermwhite_160x160.xml";

        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private NineGridImages()
        {
        }

        /// <summary>
        /// Returns the NineGrid resource with the specified source URL after
        /// setting any additional resource-specific properties.
        /// </summary>
        public static NineGridData GetResource(string name)
        {
            // The name is one of the Source constants above, a relative path resolved against this
            // class's assembly.
            var uri = ResourceHelpers.MakeResourceUri(typeof(NineGridImages), name);
            var data = NineGridData.FromUri(uri);

            // A resource that cannot be loaded yields null rather than an exception, so callers
            // must check the result.
            if (data == null)
                return null;

            // Set RenderData resource properties
            data.HorizontalAlignment = HorizontalAlignment.Stretch;
            // Stretch on both axes lets the nine-grid image fill whatever space its host gives it.
            data.VerticalAlignment = VerticalAlignment.Stretch;

            // Each call loads a new instance, so the static properties below never share or cache
            // one.
            return data;
        }
        /// <summary>
        /// Palette_Accessory_40x40 NineGrid Palette_Accessory_40x40
        /// </summary>
        public static NineGridData Palette_Accessory_40x40 { get { return GetResource(Palette_Accessory_40x40Source); } }
        /// <summary>
        /// Palette_SignalGeneration_40x40 NineGrid Palette_SignalGeneration_40x40
        /// </summary>
        public static NineGridData Palette_SignalGeneration_40x40 { get { return GetResource(Palette_SignalGeneration_40x40Source); } }
        /// <summary>
        /// Palette_SoundAndVibration_40x40 NineGrid Palette_SoundAndVibration_40x40
        /// </summary>
        public static NineGridData Palette_SoundAndVibration_40x40 { get { return GetResource(Palette_SoundAndVibration_40x40Source); } }
        /// <summary>
        /// Palette_CounterAndTimer_40x40 NineGrid Palette_CounterAndTimer_40x40
        /// </summary>
        public static NineGridData Palette_CounterAndTimer_40x40 { get { return GetResource(Palette_CounterAndTimer_40x40Source); } }
        /// <summary>
        /// PartsView_Voltage_24x24 NineGrid PartsView_Voltage_24x24
        /// </summary>
        public static NineGridData PartsView_Voltage_24x24 { get { return GetResource(PartsView_Voltage_24x24Source); } }
        /// <summary>
        /// Palette_MultifunctionIO_40x40 NineGrid Palette_MultifunctionIO_40x40
        /// </summary>
        public static NineGridData Palette_MultifunctionIO_40x40 { get { return GetResource(Palette_MultifunctionIO_40x40Source); } }
        /// <summary>
        /// IconView_USBDevicesScrewTerm_160x160 NineGrid IconView_USBDevicesScrewTerm_160x160
        /// </summary>
        public static NineGridData IconView_USBDevicesScrewTerm_160x160 { get { return GetResource(IconView_USBDevicesScrewTerm_160x160Source); } }
        /// <summary>
        /// IconView_USBDevices1SidedBlue_160x160 NineGrid IconView_USBDevices1SidedBlue_160x160
        /// </summary>
        public static NineGridData IconView_USBDevices1SidedBlue_160x160 { get { return GetResource(IconView_USBDevices1SidedBlue_160x160Source); } }
        /// <summary>
        /// Palette_Synchronization_40x40 NineGrid Palette_Synchronization_40x40
        /// </summary>
        public static NineGridData Palette_Synchronization_40x40 { get { return GetResource(Palette_Synchronization_40x40Source); } }
        /// <summary>
        /// TableView_Voltage_16x16 NineGrid TableView_Voltage_16x16
        /// </summary>
        public static NineGridData TableView_Voltage_16x16 { get { return GetResource(TableView_Voltage_16x16Source); } }
        /// <summary>
        /// Palette_Temperature_40x40 NineGrid Palette_Temperature_40x40
        /// </summary>
        public static NineGridData Palette_Temperature_40x40 { get { return GetResource(Palette_Temperature_40x40Source); } }
        /// <summary>
        /// PartsView_StrainAndBridge_24x24 NineGrid PartsView_StrainAndBridge_24x24
        /// </summary>
        public static NineGridData PartsView_StrainAndBridge_24x24 { get { return GetResource(PartsView_StrainAndBridge_24x24Source); } }
        /// <summary>
        /// TableView_DigitalOutput_16x16 NineGrid TableView_DigitalOutput_16x16
        /// </summary>
        public static NineGridData TableView_DigitalOutput_16x16 { get { return GetResource(TableView_DigitalOutput_16x16Source); } }
        /// <summary>
        /// TableView_PositionDisplacement_16x16 NineGrid TableView_PositionDisplacement_16x16
        /// </summary>
        public static NineGridData TableView_PositionDisplacement_16x16 { get { return GetResource(TableView_PositionDisplacement_16x16Source); } }
        /// <summary>
        /// IconView_USBDevicesBNC_160x160 NineGrid IconView_USBDevicesBNC_160x160
        /// </summary>
        public static NineGridData IconView_USBDevicesBNC_160x160 { get { return GetResource(IconView_USBDevicesBNC_160x160Source); } }
        /// <summary>
        /// PartsView_GenericImage_40x40 NineGrid PartsView_GenericImage_40x40
        /// </summary>
        public static NineGridData PartsView_GenericImage_40x40 { get { return GetResource(PartsView_GenericImage_40x40Source); } }
        /// <summary>
        /// PartsView_Current_24x24 NineGrid PartsView_Current_24x24
        /// </summary>
        public static NineGridData PartsView_Current_24x24 { get { return GetResource(PartsView_Current_24x24Source); } }
        /// <summary>
        /// IconView_USBDevices2SidedBlue_160x160 NineGrid IconView_USBDevices2SidedBlue_160x160
        /// </summary>
        public static NineGridData IconView_USBDevices2SidedBlue_160x160 { get { return GetResource(IconView_USBDevices2SidedBlue_160x160Source); } }
        /// <summary>
        /// Palette_DigitalIO_40x40 NineGrid Palette_DigitalIO_40x40
        /// </summary>
        public static NineGridData Palette_DigitalIO_40x40 { get { return GetResource(Palette_DigitalIO_40x40Source); } }
        /// <summary>
        /// TableView_DigitalIO_16x16 NineGrid TableView_DigitalIO_16x16
        /// </summary>
        public static NineGridData TableView_DigitalIO_16x16 { get { return GetResource(TableView_DigitalIO_16x16Source); } }
        /// <summary>
        /// TableView_CompactDAQEthernetChassis_16x16 NineGrid TableView_CompactDAQEthernetChassis_16x16
        /// </summary>
        public static NineGridData TableView_CompactDAQEthernetChassis_16x16 { get { return GetResource(TableView_CompactDAQEthernetChassis_16x16Source); } }
        /// <summary>
        /// IconView_FieldDAQ_160x160 NineGrid IconView_FieldDAQ_160x160
        /// </summary>
        public static NineGridData IconView_FieldDAQ_160x160 { get { return GetResource(IconView_FieldDAQ_160x160Source); } }
        /// <summary>
        /// Palette_FieldDAQ_40x40 NineGrid Palette_FieldDAQ_40x40
        /// </summary>
        public static NineGridData Palette_FieldDAQ_40x40 { get { return GetResource(Palette_FieldDAQ_40x40Source); } }
        /// <summary>
        /// PartsView_Temperature_24x24 NineGrid PartsView_Temperature_24x24
        /// </summary>
        public static NineGridData PartsView_Temperature_24x24 { get { return GetResource(PartsView_Temperature_24x24Source); } }
        /// <summary>
        /// IconView_USBDevices1SidedWhite_160x160 NineGrid IconView_USBDevices1SidedWhite_160x160
        /// </summary>
        public static NineGridData IconView_USBDevices1SidedWhite_160x160 { get { return GetResource(IconView_USBDevices1SidedWhite_160x160Source); } }
        /// <summary>
        /// PartsView_SignalGeneration_24x24 NineGrid PartsView_SignalGeneration_24x24
        /// </summary>
        public static NineGridData PartsView_SignalGeneration_24x24 { get { return GetResource(PartsView_SignalGeneration_24x24Source); } }
        /// <summary>
        /// PartsView_MultifunctionIO_24x24 NineGrid PartsView_MultifunctionIO_24x24
        /// </summary>
        public static NineGridData PartsView_MultifunctionIO_24x24 { get { return GetResource(PartsView_MultifunctionIO_24x24Source); } }
        /// <summary>
        /// PartsView_SoundAndVibration_24x24 NineGrid PartsView_SoundAndVibration_24x24
        /// </summary>
        public static NineGridData PartsView_SoundAndVibration_24x24 { get { return GetResource(PartsView_SoundAndVibration_24x24Source); } }
        /// <summary>
        /// IconView_CDAQSleeve_160x160 NineGrid IconView_CDAQSleeve_160x160
        /// </summary>
        public static NineGridData IconView_CDAQSleeve_160x160 { get { return GetResource(IconView_CDAQSleeve_160x160Source); } }
        /// <summary>
        /// PartsView_CounterAndTimer_24x24 NineGrid PartsView_CounterAndTimer_24x24
        /// </summary>
        public static NineGridData PartsView_CounterAndTimer_24x24 { get { return GetResource(PartsView_CounterAndTimer_24x24Source); } }
        /// <summary>
        /// TableView_StrainAndBridge_16x16 NineGrid TableView_StrainAndBridge_16x16
        /// </summary>
        public static NineGridData TableView_StrainAndBridge_16x16 { get { return GetResource(TableView_StrainAndBridge_16x16Source); } }
        /// <summary>
        /// Palette_DigitalOutput_40x40 NineGrid Palette_DigitalOutput_40x40
        /// </summary>
        public static NineGridData Palette_DigitalOutput_40x40 { get { return GetResource(Palette_DigitalOutput_40x40Source); } }
        /// <summary>
        /// IconView_USBDevicesMassTermBlue_160x160 NineGrid IconView_USBDevicesMassTermBlue_160x160
        /// </summary>
        public static NineGridData IconView_USBDevicesMassTermBlue_160x160 { get { return GetResource(IconView_USBDevicesMassTermBlue_160x160Source); } }
        /// <summary>
        /// TableView_GenericImage_16x16 NineGrid TableView_GenericImage_16x16
        /// </summary>
        public static NineGridData TableView_GenericImage_16x16 { get { return GetResource(TableView_GenericImage_16x16Source); } }
        /// <summary>
        /// PartsView_DigitalInput_24x24 NineGrid PartsView_DigitalInput_24x24
        /// </summary>
        public static NineGridData PartsView_DigitalInput_24x24 { get { return GetResource(PartsView_DigitalInput_24x24Source); } }
        /// <summary>
        /// PartsView_Synchronization_24x24 NineGrid PartsView_Synchronization_24x24
        /// </summary>
        public static NineGridData PartsView_Synchronization_24x24 { get { return GetResource(PartsView_Synchronization_24x24Source); } }
        /// <summary>
        /// IconView_USBDevices2SidedWhite_160x160 NineGrid IconView_USBDevices2SidedWhite_160x160
        /// </summary>
        public static NineGridData IconView_USBDevices2SidedWhite_160x160 { get { return GetResource(IconView_USBDevices2SidedWhite_160x160Source); } }
        /// <summary>
        /// Palette_Voltage_40x40 NineGrid Palette_Voltage_40x40
        /// </summary>
        public static NineGridData Palette_Voltage_40x40 { get { return GetResource(Palette_Voltage_40x40Source); } }
        /// <summary>
        /// PartsView_CompactDAQEthernetChassis_40x40 NineGrid PartsView_CompactDAQEthernetChassis_40x40
        /// </summary>
        public static NineGridData PartsView_CompactDAQEthernetChassis_40x40 { get { return GetResource(PartsView_CompactDAQEthernetChassis_40x40Source); } }
        /// <summary>
        /// PartsView_CDAQ_40x40 NineGrid PartsView_CDAQ_40x40
        /// </summary>
        public static NineGridData PartsView_CDAQ_40x40 { get { return GetResource(PartsView_CDAQ_40x40Source); } }
        /// <summary>
        /// Palette_PositionDisplacement_40x40 NineGrid Palette_PositionDisplacement_40x40
        /// </summary>
        public static NineGridData Palette_PositionDisplacement_40x40 { get { return GetResource(Palette_PositionDisplacement_40x40Source); } }
        /// <summary>
        /// TableView_Current_16x16 NineGrid TableView_Current_16x16
        /// </summary>
        public static NineGridData TableView_Current_16x16 { get { return GetResource(TableView_Current_16x16Source); } }
        /// <summary>
        /// PartsView_DigitalIO_24x24 NineGrid PartsView_DigitalIO_24x24
        /// </summary>
        public static NineGridData PartsView_DigitalIO_24x24 { get { return GetResource(PartsView_DigitalIO_24x24Source); } }
        /// <summary>
        /// TableView_CompactDAQEthernetWIFIChassis_16x16 NineGrid TableView_CompactDAQEthernetWIFIChassis_16x16
        /// </summary>
        public static NineGridData TableView_CompactDAQEthernetWIFIChassis_16x16 { get { return GetResource(TableView_CompactDAQEthernetWIFIChassis_16x16Source); } }
        /// <summary>
        /// TableView_Synchronization_16x16 NineGrid TableView_Synchronization_16x16
        /// </summary>
        public static NineGridData TableView_Synchronization_16x16 { get { return GetResource(TableView_Synchronization_16x16Source); } }
        /// <summary>
        /// TableView_CDAQ_16x16 NineGrid TableView_CDAQ_16x16
        /// </summary>
        public static NineGridData TableView_CDAQ_16x16 { get { return GetResource(TableView_CDAQ_16x16Source); } }
        /// <summary>
        /// Palette_GenericImage_40x40 NineGrid Palette_GenericImage_40x40
        /// </summary>
        public static NineGridData Palette_GenericImage_40x40 { get { return GetResource(Palette_GenericImage_40x40Source); } }
        /// <summary>
        /// TableView_MultifunctionIO_16x16 NineGrid TableView_MultifunctionIO_16x16
        /// </summary>
        public static NineGridData TableView_MultifunctionIO_16x16 { get { return GetResource(TableView_MultifunctionIO_16x16Source); } }
        /// <summary>
        /// PartsView_DigitalOutput_24x24 NineGrid PartsView_DigitalOutput_24x24
        /// </summary>
        public static NineGridData PartsView_DigitalOutput_24x24 { get { return GetResource(PartsView_DigitalOutput_24x24Source); } }
        /// <summary>
        /// Palette_CompactDAQEthernetChassis_40x40 NineGrid Palette_CompactDAQEthernetChassis_40x40
        /// </summary>
        public static NineGridData Palette_CompactDAQEthernetChassis_40x40 { get { return GetResource(Palette_CompactDAQEthernetChassis_40x40Source); } }
        /// <summary>
        /// Palette_CDAQ_40x40 NineGrid Palette_CDAQ_40x40
        /// </summary>
        public static NineGridData Palette_CDAQ_40x40 { get { return GetResource(Palette_CDAQ_40x40Source); } }
        /// <summary>
        /// TableView_Accessory_16x16 NineGrid TableView_Accessory_16x16
        /// </summary>
        public static NineGridData TableView_Accessory_16x16 { get { return GetResource(TableView_Accessory_16x16Source); } }
        /// <summary>
        /// IconView_GenericImage_160x160 NineGrid IconView_GenericImage_160x160
        /// </summary>
        public static NineGridData IconView_GenericImage_160x160 { get { return GetResource(IconView_GenericImage_160x160Source); } }
        /// <summary>
        /// PartsView_CompactDAQEthernetWIFIChassis_40x40 NineGrid PartsView_CompactDAQEthernetWIFIChassis_40x40
        /// </summary>
        public static NineGridData PartsView_CompactDAQEthernetWIFIChassis_40x40 { get { return GetResource(PartsView_CompactDAQEthernetWIFIChassis_40x40Source); } }
        /// <summary>
        /// TableView_SignalGeneration_16x16 NineGrid TableView_SignalGeneration_16x16
        /// </summary>
        public static NineGridData TableView_SignalGeneration_16x16 { get { return GetResource(TableView_SignalGeneration_16x16Source); } }
        /// <summary>
        /// IconView_TC01_160x160 NineGrid IconView_TC01_160x160
        /// </summary>
        public static NineGridData IconView_TC01_160x160 { get { return GetResource(IconView_TC01_160x160Source); } }
        /// <summary>
        /// IconView_CDAQ_160x160 NineGrid IconView_CDAQ_160x160
        /// </summary>
        public static NineGridData IconView_CDAQ_160x160 { get { return GetResource(IconView_CDAQ_160x160Source); } }
        /// <summary>
        /// TableView_Temperature_16x16 NineGrid TableView_Temperature_16x16
        /// </summary>
        public static NineGridData TableView_Temperature_16x16 { get { return GetResource(TableView_Temperature_16x16Source); } }
        /// <summary>
        /// TableView_CounterAndTimer_16x16 NineGrid TableView_CounterAndTimer_16x16
        /// </summary>
        public static NineGridData TableView_CounterAndTimer_16x16 { get { return GetResource(TableView_CounterAndTimer_16x16Source); } }
        /// <summary>
        /// TableView_SoundAndVibration_16x16 NineGrid TableView_SoundAndVibration_16x16
        /// </summary>
        public static NineGridData TableView_SoundAndVibration_16x16 { get { return GetResource(TableView_SoundAndVibration_16x16Source); } }
        /// <summary>
        /// Palette_USBDevices_40x40 NineGrid Palette_USBDevices_40x40
        /// </summary>
        public static NineGridData Palette_USBDevices_40x40 { get { return GetResource(Palette_USBDevices_40x40Source); } }
        /// <summary>
        /// Palette_DigitalInput_40x40 NineGrid Palette_DigitalInput_40x40
        /// </summary>
        public static NineGridData Palette_DigitalInput_40x40 { get { return GetResource(Palette_DigitalInput_40x40Source); } }
        /// <summary>
        /// PartsView_Accessory_16x16 NineGrid PartsView_Accessory_16x16
        /// </summary>
        public static NineGridData PartsView_Accessory_16x16 { get { return GetResource(PartsView_Accessory_16x16Source); } }
        /// <summary>
        /// TableView_DigitalInput_16x16 NineGrid TableView_DigitalInput_16x16
        /// </summary>
        public static NineGridData TableView_DigitalInput_16x16 { get { return GetResource(TableView_DigitalInput_16x16Source); } }
        /// <summary>
        /// PartsView_FieldDAQ_40x40 NineGrid PartsView_FieldDAQ_40x40
        /// </summary>
        public static NineGridData PartsView_FieldDAQ_40x40 { get { return GetResource(PartsView_FieldDAQ_40x40Source); } }
        /// <summary>
        /// Palette_StrainAndBridge_40x40 NineGrid Palette_StrainAndBridge_40x40
        /// </summary>
        public static NineGridData Palette_StrainAndBridge_40x40 { get { return GetResource(Palette_StrainAndBridge_40x40Source); } }
        /// <summary>
        /// TableView_FieldDAQ_16x16 NineGrid TableView_FieldDAQ_16x16
        /// </summary>
        public static NineGridData TableView_FieldDAQ_16x16 { get { return GetResource(TableView_FieldDAQ_16x16Source); } }
        /// <summary>
        /// Palette_CompactDAQEthernetWIFIChassis_40x40 NineGrid Palette_CompactDAQEthernetWIFIChassis_40x40
        /// </summary>
        public static NineGridData Palette_CompactDAQEthernetWIFIChassis_40x40 { get { return GetResource(Palette_CompactDAQEthernetWIFIChassis_40x40Source); } }
        /// <summary>
        /// PartsView_PositionDisplacement_24x24 NineGrid PartsView_PositionDisplacement_24x24
        /// </summary>
        public static NineGridData PartsView_PositionDisplacement_24x24 { get { return GetResource(PartsView_PositionDisplacement_24x24Source); } }
        /// <summary>
        /// IconView_USBDevicesLegacy_160x160 NineGrid IconView_USBDevicesLegacy_160x160
        /// </summary>
        public static NineGridData IconView_USBDevicesLegacy_160x160 { get { return GetResource(IconView_USBDevicesLegacy_160x160Source); } }
        /// <summary>
        /// PartsView_USBDevices_40x40 NineGrid PartsView_USBDevices_40x40
        /// </summary>
        public static NineGridData PartsView_USBDevices_40x40 { get { return GetResource(PartsView_USBDevices_40x40Source); } }
        /// <summary>
        /// Palette_Current_40x40 NineGrid Palette_Current_40x40
        /// </summary>
        public static NineGridData Palette_Current_40x40 { get { return GetResource(Palette_Current_40x40Source); } }
        /// <summary>
        /// TableView_USBDevices_16x16 NineGrid TableView_USBDevices_16x16
        /// </summary>
        public static NineGridData TableView_USBDevices_16x16 { get { return GetResource(TableView_USBDevices_16x16Source); } }
        /// <summary>
        /// PartsView_GenericImage_24x24 NineGrid PartsView_GenericImage_24x24
        /// </summary>
        public static NineGridData PartsView_GenericImage_24x24 { get { return GetResource(PartsView_GenericImage_24x24Source); } }
        /// <summary>
        /// IconView_USBDevicesMassTermWhite_160x160 NineGrid IconView_USBDevicesMassTermWhite_160x160
        /// </summary>
        public static NineGridData IconView_USBDevicesMassTermWhite_160x160 { get { return GetResource(IconView_USBDevicesMassTermWhite_160x160Source); } }
    }
}
