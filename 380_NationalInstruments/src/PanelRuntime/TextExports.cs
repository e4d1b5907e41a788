using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
/// <summary>
/// Exports method for text on the front panel.
/// </summary>
[ExportControlReferenceProxyFactory(typeof(TextBlock))]
public class TextProxyFactory : ControlReferenceProxyFactory<TextProxy>
{
    /// <summary>
    /// Finds or creates a proxy object for the control in a panel.
    /// </summary>
    /// <param name="modelId">model ID of the control to proxy</param>
    /// <param name="executable">executable for the panel that the control is in</param>
    /// <returns><see cref="TextProxy"/> for the panel, or <c>null</c> on error</returns>
    public static TextProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
    {
        // The cast throws if the proxy found for this model ID is not a TextProxy, and returns
        // null when no panel is found.
        return (TextProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
    }

    /// <summary>
    /// Finds or creates a proxy object for the control and returns a proxy reference.
    /// </summary>
    /// <param name="modelId">model ID of the control to proxy</param>
    /// <param name="executable">executable for the panel that the control is in</param>
    /// <returns>Proxy reference for the panel</returns>
    public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
    {
        // Dereferences the info without a null check, so a missing panel throws here instead of
        // returning a reference.
        return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
    }
}

/// <summary>
/// Exports methods for manipulating text on the front panel.
/// </summary>
[HasLocalizableResources("TextProxy")]
public class TextProxy : DecorationProxy
{
    /// <summary>
    /// Error codes raised when a label attached to a control is moved or resized through the proxy.
    /// </summary>
    private const int AttachedToControlCannotBeMovedError = 363558;
    private const int AttachedToControlCannotBeResizedError = 363559;

    bool _isLocked;

    /// <summary>
    /// Initialization code for proxy.
    /// </summary>
    /// <param name="host"><see cref="ICompositionHost"/> to be used for import/export </param>
    /// <param name="control">the control that was proxied</param>
    /// <param name="owner">the <see cref="FrontPanelRuntimeOwner"/> for the panel</param>
    protected internal override void Init(ICompositionHost host, DependencyObject control,
        FrontPanelRuntimeOwner owner)
    {
        // The base Init must run first because ProxiedObject is only available after it.
        base.Init(host, control, owner);

        var frameworkElement = (FrameworkElement)ProxiedObject;
        // The lock state is read once at init; later changes to the label's lock are not seen by
        // this proxy.
        _isLocked = AttachedFrontPanelControlLabelManager.GetIsLocked(frameworkElement);
    }

    /// <summary>
    /// Gets and sets the text.
    /// </summary>
    public string Text
    {
        get
        {
            return InvokeGetter(() => ((TextBlock)ProxiedObject).Text);
        }
        set
        {
            // The setter name is passed so the base can report which property changed.
            InvokeSetter(() =>
            {
                ((TextBlock)ProxiedObject).Text = value;
            }, nameof(Text));
        }
    }

    /// <summary>
    /// Gets and sets the position.
    /// </summary>
    [CustomDiagramTypeId("GObjectProxy_Position")]
    public override long Position
    {
        get
        {
            return base.Position;
        }
        set
        {
            // Labels locked to a control may not be moved independently; reading Position is still
            // allowed.
            if (_isLocked)
            {
                throw new NIErrorException(AttachedToControlCannotBeMovedError);
            }
            base.Position = value;
        }
    }

    /// <summary>
    /// Gets and sets the size.
    /// </summary>
    [CustomDiagramTypeId("GObjectProxy_Size")]
    public override long Size
    {
        get
        {
            return base.Size;
        }
        set
        {
            // Same lock rule as Position, but with the resize error code.
            if (_isLocked)
            {
                throw new NIErrorException(AttachedToControlCannotBeResizedError);
            }
            base.Size = value;
        }
    }

    /// <summary>
    /// Gets or sets the color of the text.
    /// </summary>
    [CustomDiagramTypeId("ControlProxy_Color")]
    [CodeReadiness(CodeReadiness.Low)]
    public uint TextColor
    {
        get 
        {
            return InvokeGetter(() => (uint)BrushToUInt32Converter.ConvertBrushToUInt32(((TextBlock)ProxiedObject).Foreground));
        }
        set 
        {
            // Value-changed events are suppressed while the colour is set, so a recolour does not
            // read as a value change; the null-conditional lets this run with no owner.
            ForceInvokeSetter(() =>
            {
                using (Owner?.DisableValueChangedEvents())
                {
                    ((TextBlock)ProxiedObject).Foreground = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                }
            }, nameof(TextColor));
        }
    }

    /// <summary>
    /// Determines if the visual can directly set width. Text can directly set width.
    /// </summary>
    /// <param name="visual">Visual for which width set ability is being determined.</param>
    /// <returns>Boolean value indicating that this visual can directly set width.</returns>
    protected internal override bool CanSetWidthDirectly(FrameworkElement visual)
    {
        // Text sizes itself, so width and height can be assigned straight onto the visual.
        return true;
    }

    /// <summary>
    /// Determines if the visual can directly set height. Text can directly set height.
    /// </summary>
    /// <param name="visual">Visual for which height set ability is being determined.</param>
    /// <returns>Boolean value indicating that this visual can directly set height.</returns>
    protected internal override bool CanSetHeightDirectly(FrameworkElement visual)
    {
        return true;
    }
}
}
