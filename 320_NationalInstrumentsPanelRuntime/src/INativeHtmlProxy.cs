using NationalInstruments.Controls;
using NationalInstruments.DataTypes;

using System;

namespace NationalInstruments.PanelRuntime;

/// <summary>
/// Defines how panel runtime can interact with a proxy to an HTML Panel control. 
/// </summary>
public interface INativeHtmlProxy
{
    /// <summary>
    /// Communicates that a bound property has changed.
    /// </summary>
    /// <param name="propertyName">The name of the bound property.</param>
    /// <param name="newValue">The new value of the bound property.</param>
    public void BoundPropertyChanged(string propertyName, object newValue);

    /// <summary>
    /// Tells the proxy that the control property has changed to a value represented by the given packed data buffer.
    /// </summary>
    /// <param name="panelControlElement">The control which holds HTML.</param>
    /// <param name="propertyName">Property name that updated.</param>
    /// <param name="packedValue">Packed data of the property.</param>
    [ExcludeFromValriTor]
    public void ControlPropertyChanged(HtmlPanelControlElement panelControlElement, string propertyName, Span<byte> packedValue);
}
#pragma warning restore CA1200
