using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    // Written new (declared in no part), in its plainest working form: the view ConnectedRtsiControlFactory makes for a
    // module's connected RTSI cable row; ConnectedRtsiCommands sets its data context (ConnectedRtsiData).

    /// <summary>
    /// Shows the name of the RTSI cable a module is on, as a link that finds the cable on the diagram.
    /// </summary>
    internal class ConnectedRtsiControl : ContentControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectedRtsiControl"/> class.
        /// </summary>
        public ConnectedRtsiControl()
        {
            var link = new Button { HorizontalAlignment = HorizontalAlignment.Left };
            link.SetBinding(ContentProperty, new Binding(nameof(ConnectedRtsiData.CableName)));
            link.SetBinding(Button.CommandProperty, new Binding(nameof(ConnectedRtsiData.FindCableCommand)));
            link.SetBinding(Button.CommandParameterProperty, new Binding());
            Content = link;
        }
    }
}
