using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Encapsulates an NationalInstruments.Controls.Primitives.ArrayElement and
    /// all of its surrounding UI elements.
    /// </summary>
    public sealed class HostRegion : Region
    {
    }
}
