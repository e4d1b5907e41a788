using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Provides proxy support for the Array Viewer Control.
/// </summary>
/// <threadsafety static="true" instance="false"/>
[NationalInstruments.PanelRuntime.HiddenInClassHierarchy]
[HasLocalizableResources(nameof(NIRuntimeControlsResources.ArrayViewerProxy))]
public class ArrayViewerProxy : ArrayViewerBaseProxy
{
    /// <summary>
    /// This is the type descriptor for the array value, read once during Initialize. It drives both
    /// copying the value to native memory and unflattening from it.
    /// </summary>
    private string _valueTypeDescriptor;

    /// <summary>
    /// Initializes a proxy instance with the given control and executable.
    /// </summary>
    /// <param name="control">The control to proxy values for.</param>
    /// <param name="owner">The <see cref="IPanelExecutable"/> that hosts the Execution Function for the control.</param>
    /// <param name="host">The host in which the proxy belongs to.</param>
    protected override void Initialize(NationalInstruments.Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
    {
        base.Initialize(host, control, owner);
        _valueTypeDescriptor = (string)PanelRuntimeAttachedProperties.GetValueProxyTypeDescriptor(ProxiedObject);
    }

    /// <summary>
    /// Gets or sets the current value of the control.
    /// </summary>
    /// <value>A <see cref="Int64"/> that gets or sets the current value of the control.</value>
    [GetTypeForDynamicPropertySymbol(nameof(Value))]
    public Int64 Value
    {
        get
        {
            if (IsOnHtmlPanel)
            {
                return GetHtmlProperty("Value", _valueTypeDescriptor).ToInt64();
            }

            return InvokeGetter(() =>
            {
                // Copy the value to native memory
                IDotNetExecutionSupport executionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                return executionSupport.CopyToNativeBuffer(_valueTypeDescriptor, View.Value).ToInt64();

            });
        }
        set
        {
            if (IsOnHtmlPanel)
            {
                SetPackedHtmlValueProperty("Value", _valueTypeDescriptor, new IntPtr(value));
            }
            else
            {
                // The native buffer is unflattened on the calling thread before the setter is
                // dispatched.
                object valueObject = GetArrayValue(value);

                ForceInvokeSetter(() =>
                {
                    // Value change events are suppressed here, so a plain Value write does not
                    // raise them. ValueSignaling makes the same write without this suppression.
                    // Owner may be null, and using a null resource is allowed.
                    using (Owner?.DisableValueChangedEvents())
                    {
                        View.Value = valueObject;
                    }
                }, false, true, "Value");
            }
        }
    }

    /// <summary>
    /// Gets or sets the current value of the control. Only if the control has specific flags enabled would this setter raise events that notify
    /// when a programmatic change has been made. This is NOT ValueSignaling, this is ValueSignaling like.
    /// </summary>
    /// <value>
    /// <see langword="true" /> if this control should raise events, otherwise <see langword="false"/>.
    /// </value>
    [GetTypeForDynamicPropertySymbol(nameof(Value))]
    public Int64 ValueSignaling
    {
        set
        {
            if (IsOnHtmlPanel)
            {
                SetPackedHtmlValueSignalingProperty("ValueSignaling", _valueTypeDescriptor, new IntPtr(value));
            }
            else
            {
                object valueObject = GetArrayValue(value);

                ForceInvokeSetter(() =>
                {
                    // The write is not wrapped in DisableValueChangedEvents, so any value changed
                    // handlers on the control run for this write.
                    View.Value = valueObject;
                }, false, true, "ValueSignaling");
            }
        }
    }

    private object GetArrayValue(Int64 value)
    {
        IDotNetExecutionSupport dotNetExecutionSupport = (IDotNetExecutionSupport)Owner.ExecutableFunction;
        return dotNetExecutionSupport.UnflattenToManagedData(_valueTypeDescriptor, new IntPtr(value));
    }
}
}
