using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents the client proxy for a LabVIEW control.
    /// </summary>
    [HasLocalizableResources("ControlProxy")]
    public class ControlProxy : GObjectProxy, IBitmapRenderingDrawableContext
    {
        /// <summary>
        /// Custom diagram type id.
        /// </summary>
        public const string ColorCustomDiagramTypeId = "ControlProxy_Color";
        /// <summary>
        /// Custom diagram type id.
        /// </summary>
        public const string LabelCustomDiagramTypeId = "ControlProxy_Label";

        /// <summary>
        /// Holds the PanelRuntime ControlReference Exports
        /// </summary>
        protected ControlReferenceProxyManager ControlReferenceProxyManager;

        /// <summary>
        /// Called to initialize the instance.
        /// </summary>
        /// <param name="host">the owning composition host</param>
        /// <param name="control">Control to be proxied</param>
        /// <param name="owner">The owner Front Panel, which contains the Control.</param>
        protected internal override void Init(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Init(host, control, owner);
            ControlReferenceProxyManager = host.GetSharedExportedValue<ControlReferenceProxyManager>();

            ReferenceTypeString = PanelRuntimeAttachedProperties.GetReferenceValriTor(control);
        }

        /// <summary>
        /// Gets the reference type string of the control. This is the type that's passed during
        /// control reference creation.
        /// </summary>
        protected string ReferenceTypeString { get; private set; }

        /// <summary>
        /// Gets or sets whether the control is disabled.
        /// </summary>
        public bool Disabled
        {
            get
            {
                // IsEnabled is inverted, so Disabled is true exactly when the WPF control is not
                // enabled.
                return InvokeGetter(() => PanelProxyHelper.ConvertBooleanToInverse(((Control)ProxiedObject).IsEnabled));
            }
            set
            {
                // The value is inverted before being stored: Disabled = true writes IsEnabled =
                // false.
                ForceInvokeSetter(() => ((Control)ProxiedObject).IsEnabled = PanelProxyHelper.ConvertBooleanToInverse(value), "Disabled");
            }
        }

        /// <summary>
        /// Gets a reference to the label procedure object of the control in LV Diagram.
        /// This procedure can be called and control's labels can be modified in LV Diagram.
        /// </summary>
        [CustomDiagramTypeId(LabelCustomDiagramTypeId)]
        public long Label
        {
            get
            {
                return InvokeGetter(() =>
                {
                    // The label may be null if none is attached; in that case a null pointer is
                    // returned.
                    var panelFrontControlLabel = AttachedFrontPanelControlLabelManager.GetLabel((UIElement)ProxiedObject);
                    if (panelFrontControlLabel == null)
                    {
                        return IntPtr.Zero.ToInt64();
                    }

                    // The model identifier may not be set on the Label proxy. This is because
                    // the 'GetControlReferenceForControl' method requires that the model identifier
                    // be set for an element. This is so that it is able to find all instances of that UI
                    // element for different windows. So, we set one on the Panel Proxy here before obtaining the reference.
                    if (string.IsNullOrEmpty(FrontPanelViewProperties.GetModelIdentifier(panelFrontControlLabel)))
                    {
                        // Identifiers come from the owner's counter and are formatted with
                        // invariant culture, so the same number always yields the same string
                        // regardless of locale.
                        FrontPanelViewProperties.SetModelIdentifier(panelFrontControlLabel, Owner.GetNextModelIdentifier().ToString(CultureInfo.InvariantCulture));
                    }

                    var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(panelFrontControlLabel));
                    // The reference is copied into a native buffer typed by ReferenceTypeString,
                    // and the buffer's address is returned as a 64-bit value.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets whether the control has keyboard focus.
        /// </summary>
        public bool KeyFocus
        {
            get
            {
                return InvokeGetter(() =>
                {
                    // IsKeyboardFocusWithin is also true when a descendant holds focus, not only
                    // the control itself.
                    return ((UIElement)ProxiedObject).IsKeyboardFocusWithin;
                });
            }
            set
            {
                ForceInvokeSetter(() =>
                {
                    if (value)
                    {
                        // While another element holds mouse capture, focusing now could be undone
                        // when capture is released, so focus is deferred until capture is lost.
                        var element = Mouse.Captured as UIElement;
                        // If we have a captured element set focus to element after capture is released.
                        if (element != null)
                        {
                            // Remove event handler pending event subscription for this element.
                            element.RemoveHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(ElementOnLostMouseCapture));

                            // Add event handler for componsated captured element.
                            element.AddHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(ElementOnLostMouseCapture), true);
                            // Removing before adding keeps at most one pending handler per element
                            // even if KeyFocus is set to true repeatedly.
                            return;
                        }

                        // Only reached when nothing has mouse capture.
                        SetFocusOnElement();
                    }
                    else if (((UIElement)ProxiedObject).IsKeyboardFocusWithin)
                    {
                        // Focus is cleared only if this control or a descendant owns it, so
                        // setting false never takes focus away from unrelated elements.
                        Keyboard.ClearFocus();
                    }
                }, "KeyFocus");
            }
        }

        /// <summary>
        /// LostMouseCapture event handler.
        /// Set focus after removing the capture.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">EventArgs.</param>
        private void ElementOnLostMouseCapture(object sender, RoutedEventArgs e)
        {
            // Remove handler after event has occurred.
            ((UIElement)sender).RemoveHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(ElementOnLostMouseCapture));

            // The proxy may have been detached while waiting for capture to be released; in that
            // case there is nothing left to focus.
            if (ProxiedObject == null)
            {
                return;
            }

            // Capture can pass straight to another element, so focus keeps waiting until no
            // element holds capture.
            var element = Mouse.Captured as UIElement;
            if (element != null)
            {
                // If still captured, add the event handler again.
                element.AddHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(ElementOnLostMouseCapture), true);
            }
            else
            {
                SetFocusOnElement();
            }
        }

        /// <summary>
        /// Focuses the control directly only when its window is active; otherwise it records
        /// logical focus in the focus scope.
        /// </summary>
        private void SetFocusOnElement()
        {
            // We need an ancestor that is a window element. If such an element is not present in this elements hierarchy,
            // then this element is itself not visible. In such cases, we do not want to set focus on it.
            Window ancestorWindow = VisualTreeWalker.FindAncestorOfType<Window>((PlatformVisual)ProxiedObject);

            // It is very important that this window not be in an InActive state at this point. If we set focus to this element
            // when the window is inactive, then when the window becomes active again, an attempt will be made to re-establish
            // a focus state that previously existed. This will cause the element whose focus state was last set to eat keyboard
            // events when the window becomes active again.
            if (ancestorWindow != null && ancestorWindow.IsActive)
            {
                Keyboard.Focus((IInputElement)ProxiedObject);
            }
            else
            {
                // Without an active window only the logical focus within the scope is updated,
                // which takes effect once the scope regains keyboard focus.
                var focusScope = FocusManager.GetFocusScope(ProxiedObject);
                if (focusScope != null)
                {
                    FocusManager.SetFocusedElement(focusScope, (IInputElement)ProxiedObject);
                }
            }
        }

        /// <summary>
        /// Gets or sets the tooltip of the control's control.
        /// ToolTip may only be set for the main data entry area for a control, and not labels.
        /// </summary>
        public string ToolTip
        {
            get
            {
                // The cast assumes a string tooltip; any other non-null tooltip content throws an
                // InvalidCastException.
                return InvokeGetter(() => (string)((Control)ProxiedObject).ToolTip);
            }
            set
            {
                ForceInvokeSetter(() => ((Control)ProxiedObject).ToolTip = value, "ToolTip");
            }
        }

        /// <summary>
        /// Gets the value of the control as a clipboard image
        /// </summary>
        /// <param name="backgroundColor"> background color of the image </param>
        /// <returns> image as 2D array </returns>
        public uint[,] GetImage(uint backgroundColor)
        {
            // Rendering runs through InvokeMethod rather than being called directly by the caller.
            return InvokeMethod<uint, uint[,]>(GetImageCore, backgroundColor);
        }

        private uint[,] GetImageCore(uint backgroundColor)
        {
            var visuals = GetPartsWithVisibleCurrentVisibility();
            // An empty part list only raises an assertion; rendering still proceeds with no
            // visuals.
            Log.Assert(493698017u, visuals.Any(), "There should be at least one visual here.");

            // The OrDefault lookup returns null when no renderer is exported.
            var visualRenderer = Host.GetSharedExportedValueOrDefault<IVisualRenderer>();

            BitmapSource bitmapSource = null;
            // Collapsed parts are made Hidden for the duration so they take part in layout during
            // rendering, and are restored afterwards.
            TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(visuals, () =>
            {
                // The visuals are ensured before rendering, inside the operation where collapsed
                // parts are hidden.
                EnsureVisuals(visuals);
                // The packed uint color becomes the background brush the visuals are rendered
                // over.
                bitmapSource = visualRenderer.RenderVisualsToBitmap(visuals, BrushToUInt32Converter.ConvertUInt32ToBrush(backgroundColor));
            });

            return PanelProxyHelper.ConvertBitmapSourceToImageData(bitmapSource);
        }

        /// <summary>
        /// Gets Parts of the control based on the view
        /// </summary>
        /// <returns>the parts of control</returns>
        protected override IEnumerable<FrameworkElement> GetParts()
        {
            // The base parts come first and the label is added last, so snapshots include the
            // label with the control.
            foreach (var element in base.GetParts())
            {
                yield return element;
            }

            var label = AttachedFrontPanelControlLabelManager.GetLabel((UIElement)ProxiedObject);
            if (label != null)
            {
                yield return (FrameworkElement)label;
            }
        }
    }
}
