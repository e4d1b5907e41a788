using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Entry points used by running code to find, create and delete panel controls and their proxies.
/// </summary>
public static class ControlReferenceExports
{
    /// <summary>
    /// Error code thrown for a null control or a control without an owner.
    /// </summary>
    internal const int InvalidReference = 363560;

    public static ControlReferenceProxy FindOrCreateControlReference(int modelId, IPanelExecutable executable)
    {
        var controlProxyInfo = FindOrCreateControlProxyInfo(modelId, executable);
        // Null when the executable has no panel.
        return controlProxyInfo?.ControlReferenceProxy;
    }

    /// <summary>
    /// Finds or creates a proxy object for the control and returns information about the creation.
    /// </summary>
    /// <param name="modelId">model ID of the control to proxy</param>
    /// <param name="executable">executable for the panel that the control is in</param>
    /// <returns>The proxy result of the panel</returns>
    public static ControlProxyInfo FindOrCreateControlProxyInfo(int modelId, IPanelExecutable executable)
    {
        FrontPanelRuntimeOwner runtimePanel = FindPanelForVI(executable);

        if (runtimePanel == null)
        {
            return null;
        }

        // A negative modelId is cast to uint and wraps to a large ID, e.g. -1 becomes 4294967295.
        return runtimePanel.GetControlReferenceInfo((uint)modelId);
    }

    /// <summary>
    /// Finds or creates a proxy object for the control and returns information about the creation.
    /// </summary>
    /// <param name="panelObject">context the control is in</param>
    /// <param name="executable">executable for the panel that the control is in</param>
    /// <returns>The proxy result of the panel</returns>
    public static ControlProxyInfo FindOrCreateControlProxyInfo(PlatformVisual panelObject, IPanelExecutable executable)
    {
        // The model identifier is stored as text and parsed with the invariant culture;
        // non-numeric text throws FormatException.
        return FindOrCreateControlProxyInfo(int.Parse(FrontPanelViewProperties.GetModelIdentifier(panelObject.AsPlatformSpecificView), CultureInfo.InvariantCulture), executable);
    }

    /// <summary>
    /// Finds or creates the panel for VI
    /// </summary>
    /// <param name="executable">The executable to use to search for panels.</param>
    /// <returns>A <see cref="FrontPanelRuntimeOwner"/> if the executable was found, else null.</returns>
    public static FrontPanelRuntimeOwner FindPanelForVI(IPanelExecutable executable)
    {
        if (executable == null)
        {
            return null;
        }
        // Passing null to FindOrCreatePanel may create a panel as a side effect of this lookup.
        IRuntimePanel runtimePanel = executable.FindOrCreatePanel(null);

        if (runtimePanel == null)
        {
            return null;
        }

        // A hard cast, so a panel of another IRuntimePanel type throws here.
        return (FrontPanelRuntimeOwner)runtimePanel;
    }

    public static int CreateDynamicControl(string xaml, float left, float top, IPanelExecutable executable)
    {
        var runtimePanel = FindPanelForVI(executable);

        if (runtimePanel == null)
        {
            // 0 is returned when there is no panel, not an error.
            return 0;
        }

        return runtimePanel.CreateControl(xaml, null, left, top);
    }

    public static int CreateDynamicControlOnParent(string xaml, float left, float top, ControlReferenceProxy parent)
    {
        if (parent == null)
        {
            // Unlike CreateDynamicControl, a missing parent or owner throws instead of returning
            // 0.
            throw new NIErrorException(InvalidReference);
        }

        var runtimePanel = parent.Owner;

        if (runtimePanel == null)
        {
            throw new NIErrorException(InvalidReference);
        }

        return runtimePanel.CreateControl(xaml, parent.ProxiedObject, left, top);
    }

    public static IPanelExecutable GetExecutableFromControl(ControlReferenceProxy control)
    {
        return control?.Owner?.ExecutableFunction;
    }

    public static void DeleteDynamicControl(ControlReferenceProxy control)
    {
        if (control == null || control.Owner == null)
        {
            throw new NIErrorException(InvalidReference);
        }

        control.Owner.DeleteControl(control);
    }
}

/// <summary>
/// Information about the control that the execution needs to know about.
/// </summary>
public class ControlProxyInfo
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ControlProxyInfo"/> class.
    /// </summary>
    public ControlProxyInfo(ControlReferenceProxy proxy, ControlReference reference)
    {
        ControlReferenceProxy = proxy;
        ControlReference = reference;
    }

    /// <summary>
    /// Gets the proxy for the control.
    /// </summary>
    public ControlReferenceProxy ControlReferenceProxy { get; }

    /// <summary>
    /// Gets the control reference for the control.
    /// </summary>
    public ControlReference ControlReference { get; }
}
}
