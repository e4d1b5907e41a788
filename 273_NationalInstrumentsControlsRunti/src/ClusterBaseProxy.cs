using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;

using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Linking;
using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Base Cluster Proxy.
    /// </summary>
    [HasLocalizableResources("ClusterBaseProxy")]
    public class ClusterBaseProxy : ControlProxy
    {
    }
}
