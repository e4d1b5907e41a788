namespace NationalInstruments.PanelRuntime;

using NationalInstruments.Controls;
using NationalInstruments.Core;

/// <summary>
/// A HTML content host for use with native controls. Simple interactions are done through properties
/// however more complicated interactions, where separate threads need to synchronize data or state, are
/// not possible with this host.
/// </summary>
public interface INativeHtmlContentHost : IHtmlContentHost
{
    /// <summary>
    /// Allocates a proxy for that content host.
    /// Only the implementer of the content host should create proxies.
    /// </summary>
    /// <param name="controlElement">The control backing object.</param>
    /// <param name="proxyKind">The kind of proxy to create.</param>
    /// <param name="elementId">The element/control ID to be associated with this the proxy.</param>
    /// <returns></returns>
    INativeHtmlProxy CreateProxy(HtmlPanelControlElement controlElement, string proxyKind, uint elementId);

}
#pragma warning restore CA1200
