using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    // Written new (declared in no part), in its plainest working form: the view RtsiConnectedDevicesTableFactory makes for
    // the RTSI cable's connected devices command; RtsiCommandContentService sets its rows (RtsiDeviceSelectionDataItem).

    /// <summary>
    /// The table of an RTSI cable's pane: one row per RTSI capable device of the cable's desktop, a check box that puts the
    /// device on the cable or takes it off (enabled where the row allows it) and the device's name.
    /// </summary>
    internal class RtsiConnectedDevicesTable : ShellDataGrid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RtsiConnectedDevicesTable"/> class.
        /// </summary>
        public RtsiConnectedDevicesTable()
        {
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            HeadersVisibility = DataGridHeadersVisibility.Column;
            Columns.Add(new DataGridCheckBoxColumn
            {
                Binding = new Binding(nameof(RtsiDeviceSelectionDataItem.IsAttached)) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged },
                ElementStyle = EnabledWhereAttachable(),
                EditingElementStyle = EnabledWhereAttachable(),
            });
            Columns.Add(new DataGridTextColumn
            {
                Header = Plugin.Resources.LocalizedStrings.ConnectedDevices,
                Binding = new Binding(nameof(RtsiDeviceSelectionDataItem.DeviceName)) { Mode = BindingMode.OneWay },
                IsReadOnly = true,
            });
        }

        private static Style EnabledWhereAttachable()
        {
            var style = new Style(typeof(CheckBox));
            style.Setters.Add(new Setter(IsEnabledProperty, new Binding(nameof(RtsiDeviceSelectionDataItem.CanAttach))));
            return style;
        }
    }
}
