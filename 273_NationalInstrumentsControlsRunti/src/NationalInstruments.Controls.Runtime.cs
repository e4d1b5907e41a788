using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;
namespace NationalInstruments.Controls.Runtime
{ /// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Ellipse.
/// </summary>
[ExportControlReferenceProxyFactory("System.Windows.Shapes.Ellipse")]
public class EllipseProxyFactory : ControlReferenceProxyFactory<EllipseProxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "System.Windows.Shapes.Ellipse";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static EllipseProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
// The cast assumes the control registered for this model id resolves to this proxy type. A
// mismatch throws InvalidCastException.
return (EllipseProxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
// ControlReference is cast through int to uint, so its 32-bit pattern is kept unchanged. For
// example, -1 becomes 4294967295. The same conversion appears in every factory below.
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides a link to an Ellipse object in the native diagram. Allows the runtime
/// engine to set values to the Ellipse or read values from the Ellipse.</summary>
[HasLocalizableResources("EllipseProxy")]
public class EllipseProxy : ShapeProxy
{
}
/// <summary>The EnumSelectorBaseProxy class.</summary>
[HasLocalizableResources("EnumSelectorBaseProxy")]
public class EnumSelectorBaseProxy : SelectorProxy
{
}
/// <summary>The EnumSelectorProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("EnumSelectorProxy")]
public class EnumSelectorProxy : EnumSelectorBaseProxy
{
#region Value
/// <summary>
/// Holds the name of both the HTML property and the native property that the value setters report.
/// </summary>
const string _valuePropertyName = "Value";

/// <summary>Value.</summary>
[GetTypeForDynamicPropertySymbol("Value")]
public object Value
{
get
{
if (IsOnHtmlPanel)
{
// The HTML value is read with the width of the selector's unsigned sub-type, so the boxed result
// is a byte, ushort or uint. Only these three sub-types are handled.
switch (_selectorSubType)
{
case RuntimeAttachedProperties.SelectorSubType.UInt8:
return GetHtmlProperty<byte>(_valuePropertyName);
case RuntimeAttachedProperties.SelectorSubType.UInt16:
return GetHtmlProperty<ushort>(_valuePropertyName);
case RuntimeAttachedProperties.SelectorSubType.UInt32:
return GetHtmlProperty<uint>(_valuePropertyName);
default:
Log.ReportError(0x2DE95F05, "{0} type does not has a corresponding enum type.",
_selectorSubType);
break;
}
}

// On an HTML panel, a sub-type with no matching case is logged and then falls through to this
// native read. The native read casts to LVSelector.
return InvokeGetter<object>(() => ((LVSelector)ProxiedObject).Value);
}
set
{
if (IsOnHtmlPanel)
{
// The HTML setter passes the boxed value on without converting it to the sub-type's width.
SetPackedHtmlValueProperty(_valuePropertyName, value);
return;
}

ForceInvokeSetter(() =>
{
// Value changes made by the engine are muted so they do not raise value-changed events back to the
// owner. ValueSignaling leaves them on. That is the only difference between the two setters. Owner
// may be null, and using on null is a no-op.
using (Owner?.DisableValueChangedEvents())
((LVSelector)ProxiedObject).Value = value;
}, setterName: _valuePropertyName);
}
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
[GetTypeForDynamicPropertySymbol("Value")]
public object ValueSignaling
{
set
{
if (IsOnHtmlPanel)
{
SetPackedHtmlValueSignalingProperty(_valuePropertyName, value);
return;
}

// Unlike Value, this set is not wrapped in DisableValueChangedEvents, so the change signals a
// value-changed event.
ForceInvokeSetter(() => ((LVSelector)ProxiedObject).Value = value,
setterName: "ValueSignaling");
}
}
#endregion ValueSignaling

#region Initialization

/// <summary>Initialize.</summary>
protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
{
base.Initialize(host, control, owner);
// The sub-type is cached once, after base initialization has set ProxiedObject. The Value getter
// switches on it for every HTML read.
_selectorSubType = RuntimeAttachedProperties.GetSelectorSubType(ProxiedObject);
}

#endregion Initialization

/// <summary>
/// Set in Initialize. It is read on every HTML Value get.
/// </summary>
RuntimeAttachedProperties.SelectorSubType _selectorSubType;
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with EnumSelector.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.LVSelector")]
public class EnumSelectorProxyFactory : ControlReferenceProxyFactory<EnumSelectorProxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.LVSelector";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static EnumSelectorProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (EnumSelectorProxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeDoubleProxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public double Value
{
// Every gauge proxy forwards to the generic numeric helpers, typed to the gauge's element type.
// Each factory's ProxyKind must name the gauge with that same type.
get => GetNumericControlValue<double>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public double ValueSignaling
{
// The signaling variant of the setter. Plain Value sets go through SetNumericControlValue.
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeSingleProxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public float Value
{
get => GetNumericControlValue<float>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public float ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeInt64Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public long Value
{
get => GetNumericControlValue<long>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public long ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeInt32Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public int Value
{
get => GetNumericControlValue<int>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public int ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeInt16Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public short Value
{
get => GetNumericControlValue<short>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public short ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeInt8Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public sbyte Value
{
get => GetNumericControlValue<sbyte>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public sbyte ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeUInt64Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public ulong Value
{
get => GetNumericControlValue<ulong>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public ulong ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeUInt32Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public uint Value
{
get => GetNumericControlValue<uint>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public uint ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeUInt16Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public ushort Value
{
get => GetNumericControlValue<ushort>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public ushort ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>The GaugeProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GaugeProxy")]
public class GaugeUInt8Proxy : RadialNumericPointerProxy
{
#region Value

/// <summary>Value.</summary>
public byte Value
{
get => GetNumericControlValue<byte>();
set => SetNumericControlValue(value);
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public byte ValueSignaling
{
set => SetNumericControlValueSignaling(value);
}
#endregion ValueSignaling
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeDouble")]
public class GaugeDoubleProxyFactory : ControlReferenceProxyFactory<GaugeDoubleProxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeDouble";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeDoubleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeDoubleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeSingle")]
public class GaugeSingleProxyFactory : ControlReferenceProxyFactory<GaugeSingleProxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeSingle";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeSingleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeSingleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeInt64")]
public class GaugeInt64ProxyFactory : ControlReferenceProxyFactory<GaugeInt64Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeInt64";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeInt32")]
public class GaugeInt32ProxyFactory : ControlReferenceProxyFactory<GaugeInt32Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeInt32";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeInt16")]
public class GaugeInt16ProxyFactory : ControlReferenceProxyFactory<GaugeInt16Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeInt16";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeInt8")]
public class GaugeInt8ProxyFactory : ControlReferenceProxyFactory<GaugeInt8Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeInt8";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeUInt64")]
public class GaugeUInt64ProxyFactory : ControlReferenceProxyFactory<GaugeUInt64Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeUInt64";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeUInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeUInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeUInt32")]
public class GaugeUInt32ProxyFactory : ControlReferenceProxyFactory<GaugeUInt32Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeUInt32";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeUInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeUInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeUInt16")]
public class GaugeUInt16ProxyFactory : ControlReferenceProxyFactory<GaugeUInt16Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeUInt16";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeUInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeUInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Gauge.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.GaugeUInt8")]
public class GaugeUInt8ProxyFactory : ControlReferenceProxyFactory<GaugeUInt8Proxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.GaugeUInt8";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GaugeUInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GaugeUInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>The GraphBaseProxy class.</summary>
[HasLocalizableResources("GraphBaseProxy")]
public class GraphBaseProxy : ControlProxy
{
/// <summary>
/// Set during Initialize from the control's attached value-proxy type descriptor.
/// </summary>
protected string ValueTypeDescriptor { get; set; }

/// <summary>
/// Assumes the proxied object is a GraphBase. The cast throws otherwise.
/// </summary>
protected NationalInstruments.Controls.Primitives.GraphBase View =>
(NationalInstruments.Controls.Primitives.GraphBase)ProxiedObject;

protected override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
{
base.Initialize(host, control, owner);
// The descriptor is read once, when the proxy is created. Every later flatten and unflatten in
// this class and its subclasses depends on it.
ValueTypeDescriptor = PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
}

protected object GetDataSource(object value)
{
// The value is a native buffer address boxed as Int64. Unboxing throws if anything else is passed,
// even an int. The buffer is unflattened into managed data shaped by ValueTypeDescriptor, which
// Initialize must have set first.
return ((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(ValueTypeDescriptor,
new IntPtr((Int64)value));
}

protected object GetRuntimeDataFromView()
{
var rawDataSource = View.DataSource;
// When the data source exposes a read-locked array view, a deep copy is made under the read lock
// so the native buffer is filled from a stable snapshot. Any other source, including null, is
// passed to the native copy as is.
var source = CopyNativeData(rawDataSource) ?? rawDataSource;
// Returns the native buffer address as an Int64, the same form that GetDataSource and the HTML
// setters take back in. The layout comes from ValueTypeDescriptor.
return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ValueTypeDescriptor, source)
.ToInt64();
}

private static object CopyNativeData(object rawDataSource)
{
var readLockedArrayViewProvider = rawDataSource as IReadLockedArrayViewProvider;
if (readLockedArrayViewProvider == null)
return null;
// Disposing the view releases the read lock. The deep copy must therefore finish inside this using
// block.
using (var view = ((IReadLockedDataViewProvider<IReadLockedArrayView>)readLockedArrayViewProvider).GetReadLockedDataView())
{
var lengths = view.GetLengths() as int[] ?? view.GetLengths().ToArray();
var destinationArray = Array.CreateInstance(view.ElementType, lengths);
return DataCopyHelper.DeepCopy(((IReadLockedDataView<Array>)view).Value);
}
}

/// <summary>
/// Legends and the tools palette are separate elements from the graph. They are added so that
/// operations over a control's parts also cover them. Null lookups are skipped.
/// </summary>
protected override IEnumerable<FrameworkElement> GetParts()
{
foreach (var part in base.GetParts())
yield return part;
var cursorLegend = GraphContextMenuManager.GetCursorLegend(View);
if (cursorLegend != null)
yield return cursorLegend;
var legend = GraphContextMenuManager.GetPlotLegend(View);
if (legend != null)
yield return legend;
var scaleLegend = GraphContextMenuManager.GetScaleLegend(View);
if (scaleLegend != null)
yield return scaleLegend;
var palette = GraphContextMenuManager.GetGraphTools(View);
if (palette != null)
yield return palette;
}

public void ClearData()
{
// Runs through InvokeMethod so the clear happens where ProxiedObject may be touched.
InvokeMethod(ClearDataCore);
}

protected override Task UpdateVisualAsync()
{
// This cast assumes every graph handled by this proxy is a LayeredGraph. Any other GraphBase would
// throw InvalidCastException here.
var graph = (LayeredGraph)ProxiedObject;
bool useBackgroundProcessing = GraphConfiguration.GetUseBackgroundProcessing(graph);
bool useBackgroundRendering = GraphConfiguration.GetUseBackgroundRendering(graph);
// Background processing and rendering are switched off only for this one refresh, so the graph
// draws synchronously on this thread. The finally block restores the user's settings even if
// Refresh or the dispatcher pump throws.
try
{
GraphConfiguration.SetUseBackgroundProcessing(graph, false);
GraphConfiguration.SetUseBackgroundRendering(graph, false);
graph.Refresh();
// Pumps the dispatcher at ContextIdle, below render priority, so that queued layout and render
// work for the refresh runs before this method returns. Callers can therefore treat the returned
// completed task as meaning the visual is up to date.
graph.Dispatcher.Invoke(() => { }, System.Windows.Threading.DispatcherPriority.ContextIdle);
}
finally
{
GraphConfiguration.SetUseBackgroundProcessing(graph, useBackgroundProcessing);
GraphConfiguration.SetUseBackgroundRendering(graph, useBackgroundRendering);
}

return Task.CompletedTask;
}

private void ClearDataCore()
{
using (Owner?.DisableValueChangedEvents())
{
// Setting DataSource to null with events muted clears the plot without reporting a value change.
View.DataSource = null;
}
}
}
/// <summary>The GraphProxy class.</summary>
[HiddenInClassHierarchy]
[HasLocalizableResources("GraphProxy")]
public class GraphProxy : CartesianGraphBaseProxy
{
#region Value
/// <summary>
/// This is the HTML and JavaScript name for the graph's DataSource.
/// </summary>
const string _valuePropertyName = "Value";

/// <summary>ValueSignaling.</summary>
[GetTypeForDynamicPropertySymbol("DataSource")]
public object ValueSignaling
{
set
{
if (IsOnHtmlPanel)
{
// On an HTML panel the native buffer address is handed over with the descriptor, and the packing
// code flattens it. No managed data source is built.
SetPackedHtmlValueSignalingProperty(_valuePropertyName, ValueTypeDescriptor,
new IntPtr((Int64)value));
return;
}

// Unflattening happens on the calling thread, before the setter runs. Only the assignment to
// DataSource goes through ForceInvokeSetter.
var dataSource = GetDataSource(value);
ForceInvokeSetter(() => View.DataSource = dataSource,
setterName: "ValueSignaling");
}
}

/// <summary>Value.</summary>
[GetTypeForDynamicPropertySymbol("DataSource")]
public object Value
{
get
{
if (IsOnHtmlPanel)
return GetHtmlProperty(_valuePropertyName, ValueTypeDescriptor).ToInt64();
return InvokeGetter<object>(GetRuntimeDataFromView);
}
set
{
if (IsOnHtmlPanel)
{
SetPackedHtmlValueProperty(_valuePropertyName, ValueTypeDescriptor, new IntPtr((Int64)value));
return;
}

var dataSource = GetDataSource(value);
ForceInvokeSetter(() =>
{
// Assigning without raising value-changed events keeps an engine write from echoing back as a user
// change.
using (Owner?.DisableValueChangedEvents())
View.DataSource = dataSource;
}, setterName: _valuePropertyName);
}
}
#endregion Value

/// <summary>
/// A DataSource value can be a large flattened buffer, so it is sent separately rather than inline
/// with the batched property updates.
/// </summary>
protected override bool PackPropertyValueInlineWithBatch(string propertyName)
{
//DataSource property updates are not packed inline with the batch.
if (propertyName == "DataSource")
return false;

return base.PackPropertyValueInlineWithBatch(propertyName);
}

/// <summary>
/// The native DataSource binding appears to script as "Value". GetNativePropertyName maps it back,
/// so the two overrides must stay in step.
/// </summary>
protected override string GetJavaScriptPropertyName(string bindingPropertyName)
{
if (bindingPropertyName == "DataSource")
return _valuePropertyName;

return base.GetJavaScriptPropertyName(bindingPropertyName);
}

protected override string GetNativePropertyName(string javaScriptPropertyName)
{
// Both "Value" and lower-case "value" from the script side map to DataSource.
if (javaScriptPropertyName == _valuePropertyName || javaScriptPropertyName == "value")
return "DataSource";

return base.GetNativePropertyName(javaScriptPropertyName);
}
}
/// <summary>
/// Provides the ability to export a control proxy and is used
/// specifically with Graph.
/// </summary>
[ExportControlReferenceProxyFactory("NationalInstruments.Controls.Graph")]
public class GraphProxyFactory : ControlReferenceProxyFactory<GraphProxy>
{
/// <summary>
/// Proxy kind string which indicates which controls the factory
/// resolves to.
/// </summary>
public const string ProxyKind = "NationalInstruments.Controls.Graph";

/// <summary>
/// Gets a proxy from the model ID and panel.
/// </summary>
public static GraphProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
{
return (GraphProxy)ControlReferenceExports.FindOrCreateControlReference(modelId,
executable);
}

/// <summary>
/// Gets a proxy reference from the model ID and panel.
/// </summary>
public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
{
return (uint)(int)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId,
executable).ControlReference;
}
}
/// <summary>
/// Provides a link to a Hyperlink object in the native diagram. Allows the runtime
/// engine to set values to the Hyperlink or read values from the Hyperlink.</summary>
[HasLocalizableResources("HyperlinkProxy")]
public class HyperlinkProxy : ControlProxy
{
#region Size
/// <summary>Size.</summary>
[CustomDiagramTypeId("GObjectProxy_Size")]
public override Int64 Size => base.Size;
#endregion Size

#region Value

/// <summary>Value.</summary>
public string Value
{
get
{
if (IsOnHtmlPanel)
return GetHtmlProperty<string>("Value");
// On native panels, Value reads the LVHyperlinkControl's TargetUrl directly.
return InvokeGetter(() => ((LVHyperlinkControl)ProxiedObject).TargetUrl);
}
set
{
if (IsOnHtmlPanel)
{
SetPackedHtmlValueProperty("Value", value);
return;
}

ForceInvokeSetter(() =>
{
// Setting the URL with events muted keeps an engine write from being reported as a user edit.
using (Owner?.DisableValueChangedEvents())
((LVHyperlinkControl)ProxiedObject).TargetUrl = value;
}, setterName: "Value");
}
}
#endregion Value

#region ValueSignaling
/// <summary>ValueSignaling.</summary>
public string ValueSignaling
{
set
{
if (IsOnHtmlPanel)
{
// The HTML side is sent the property name "ValueSignaling", while the Value setter sends "Value".
SetPackedHtmlValueSignalingProperty("ValueSignaling", value);
return;
}

ForceInvokeSetter(() => ((LVHyperlinkControl)ProxiedObject).TargetUrl = value,
setterName: "ValueSignaling");
}
}
#endregion ValueSignaling

protected override string GetJavaScriptPropertyName(string bindingPropertyName)
{
// The native TargetUrl binding is exposed to script as "Value". The script's "href" maps back to
// TargetUrl in GetNativePropertyName.
if (bindingPropertyName == "TargetUrl")
return "Value";

return base.GetJavaScriptPropertyName(bindingPropertyName);
}

protected override string GetNativePropertyName(string javaScriptPropertyName)
{
// Maps the script's "href" to TargetUrl. Any other name falls through to the base.
if (javaScriptPropertyName == "href")
return "TargetUrl";

return base.GetNativePropertyName(javaScriptPropertyName);
}
}
}
