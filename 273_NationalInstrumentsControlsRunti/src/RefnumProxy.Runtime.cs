using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// OpaqueRefnum Proxy.
    /// </summary>
    [HasLocalizableResources("RefnumProxy")]
    public class RefnumProxy : ControlProxy
    {
    }
}
