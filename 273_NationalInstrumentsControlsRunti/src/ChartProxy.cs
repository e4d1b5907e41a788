namespace NationalInstruments.Controls.Runtime
{
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.DataTypes;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// A Runtime .NET Proxy Class for a .NET Control.  This class allows clients to set/get various properties on the .NET Control that it is proxying.
    /// </summary>
    [HasLocalizableResources("ChartProxy")]
    [HiddenInClassHierarchy]
    public class ChartProxy : ChartBaseProxy
    {
    }
}
