using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Contains a collection of <see cref="ColorScaleMarker"/> objects.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification="Name is not a reserved suffix.")]
    public class ColorScaleMarkerCollection : NotifyingCollection<ColorScaleMarker>
    {
    }
}
