using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Object used to manipulate an instance of a control on the front panel.
    /// </summary>
    [HasLocalizableResources("ControlProxy")]
    [StableApi]
    public class ControlProxy : GObjectProxy, IBitmapRenderingDrawableContext
    {
        /// <summary>
        /// Runtime Id property name of the label subpart.
        /// </summary>
        public const string LabelRuntimeIdPropertyName = "Label_RuntimeId";

        /// <summary>
        /// Custom diagram type id of the <see cref="Label"/> property.
        /// </summary>
        public const string LabelCustomDiagramTypeId = "ControlProxy_Label";

        /// <summary>
        /// Default brush key for the border.
        /// </summary>
        public const string DefaultBorderBrushKey = "border_dynamic";

        /// <inheritdoc cref="GObjectProxy.Initialize"/>
        protected internal override void Initialize(NationalInstruments.Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // The base call must run first so that Owner and ProxiedObject are set before anything
            // reads them.
            base.Initialize(host, control, owner);
            // The reference type string is read once here and reused for every native buffer copy
            // this proxy makes, such as the Label reference and the subpart references.
            this.ReferenceTypeString = PanelRuntimeAttachedProperties.GetReferenceValriTor(control);
        }

        /// <summary>
        /// Reference type string for this proxy specified by the VI
        /// </summary>
        protected string ReferenceTypeString { get; private set; }

        /// <summary>Gets or sets a value that determines whether the <see cref="GObjectProxy.ProxiedObject"/> is
        /// disabled.</summary> 
        /// <remarks>This property does not apply to indicators.</remarks>
        public bool Disabled
        {
            get
            {
                // On an HTML panel the value is packed and read through the HTML property path,
                // because the WPF Control cast below would not apply there.
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<bool>();
                }
                return InvokeAsyncGetter<bool>(async () =>
                {
                    // WPF stores IsEnabled, which is the opposite of Disabled, so it is inverted.
                    // For example, IsEnabled true reads back as Disabled false.
                    return PanelProxyHelper.ConvertBooleanToInverse(((Control)this.ProxiedObject).IsEnabled);
                });
            }

            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value);
                }
                else
                {
                    // ForceInvokeSetter is used so the setter runs even in cases where a plain
                    // invoke setter might skip it.
                    ForceInvokeSetter(() =>
                    {
                        ((Control)this.ProxiedObject).IsEnabled = PanelProxyHelper.ConvertBooleanToInverse(value);
                    });
                }
            }
        }

        /// <summary>
        /// Gets a reference to the label of the control.
        /// </summary>
        [CustomDiagramTypeId(LabelCustomDiagramTypeId)]
        public long Label
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    // Note: The runtime ID property name is set when we copy a control to a native reference.
                    // This is done since subcontrols, like labels, cannot be determined until this point in the code.
                    var properties = new List<DependencyProperty>()
                    {
                        PanelRuntimeAttachedProperties.PositionProxyTypeDescriptorProperty,
                        PanelRuntimeAttachedProperties.BoundsProxyTypeDescriptorProperty,
                    };
                    // This kind string must match the kind that the native path stamps on the
                    // label in SetProxyIdentifier, so both panel types resolve to the same
                    // handler.
                    var labelProxyKind = "System.Windows.Controls.TextBlock";
                    var controlReference = GetOrCreateAndRegisterHtmlControlSubpartReference(
                        LabelRuntimeIdPropertyName,
                        labelProxyKind,
                        ProxiedObject,
                        properties);
                    // The reference is copied into a native buffer typed by ReferenceTypeString,
                    // and the pointer value is returned as the reference number.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(this.ReferenceTypeString, controlReference).ToInt64();
                }
                return InvokeGetter(() =>
                {
                    var labelControl = AttachedFrontPanelControlLabelManager.GetLabel((UIElement)this.ProxiedObject);
                    if (labelControl == null)
                    {
                        // A control with no label gets a null reference.
                        return 0L;
                    }

                    PanelProxyHelper.SetProxyIdentifier(labelControl, "System.Windows.Controls.TextBlock");
                    // A runtime identifier of zero means none has been assigned yet. A fresh one
                    // is issued so that GetControlReferenceForControl can key on it.
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(labelControl) == 0)
                    {
                        // Check if the label control has a runtime ID.
                        // Some controls (perhaps all, ie. if the label has JSON when the VI is first loaded on the editor) won't have a
                        // runtime ID before this point, when the "Label [GObj Reference]" is created.
                        FrontPanelViewProperties.SetRuntimeIdentifier(labelControl, (uint)this.Owner.GetNextRuntimeIdentifier());
                    }
                    // The identifier must be assigned before this lookup, or the label would
                    // resolve with identifier zero.
                    var controlReference = this.Owner.GetControlReferenceForControl(new NationalInstruments.Core.PlatformVisual(labelControl));
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(this.ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the <see cref="GObjectProxy.ProxiedObject"/> has keyboard focus.
        /// </summary>
        public bool KeyFocus
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<bool>();
                }
                return InvokeGetter(() => { return ((UIElement)this.ProxiedObject).IsKeyboardFocusWithin; });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(value);
                }
                else
                {
                    ForceInvokeSetter(() =>
                    {
                        if (value)
                        {
                            // While another element holds mouse capture, moving focus would
                            // disrupt its drag. Focus is deferred until capture is lost.
                            var capturedElement = Mouse.Captured as UIElement;
                            if (capturedElement != null)
                            {
                                // bug 373931: The panel is taking mouse input (e.g. user dragging the scroll bar inside a data grid) 
                                // but, our Field Panel isn't telling him who has the focus because it would disrupt his mouse drag. 
                                // We must delay our set of the focus until mouse drag has totally ended. 
                                capturedElement.RemoveHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(ElementOnLostMouseCapture));
                                // The handler is removed before it is added so that repeated sets
                                // never stack duplicate handlers. The true argument also receives
                                // the event when it is already handled.
                                capturedElement.AddHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(ElementOnLostMouseCapture), true);
                            }
                            else
                            {
                                SetFocusOnElement();
                            }
                        }
                        else if (((UIElement)this.ProxiedObject).IsKeyboardFocusWithin)
                        {
                            // Focus is cleared only when it lies inside this control, so a false
                            // value never steals focus from some other element.
                            Keyboard.ClearFocus();
                        }
                    },
                    setterName: "KeyFocus");
                }
            }
        }

        /// <summary>Gets or sets tooltip for the <see cref="GObjectProxy.ProxiedObject"/>.</summary>
        public string ToolTip
        {
            get
            {
                // The tooltip is WPF-only. HTML panels throw rather than fall back.
                this.ThrowUnsupportedIfOnHtml();
                return InvokeGetter(() => { return (string)((Control)this.ProxiedObject).ToolTip; });
            }

            set
            {
                this.ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(() => { ((Control)this.ProxiedObject).ToolTip = value; });
            }
        }

        /// <summary>
        /// Resets a control to its default value.
        /// </summary>
        /// <exception cref="NIErrorException" >
        /// This control has no data space backing. Access via this mechanism is not supported.</exception>
        public void ReinitializeToDefaultValue()
        {
            // Any InvalidOperationException from either path, including one thrown by the invoke
            // helpers, is reported to callers as error 1086.
            try
            {
                if (this.IsOnHtmlPanel)
                {
                    this.InvokeMethod(() =>
                    {
                        // Only HTML controls backed by an UnmanagedDataWrapper have a data space
                        // to reset. Any other control, including a null ProxiedObject, is
                        // rejected.
                        if (((HtmlPanelControlElement)ProxiedObject)?.BoundValue is UnmanagedDataWrapper wrapper)
                        {
                            wrapper.Data.ReinitializeToDefault();
                        }
                        else
                        {
                            throw new InvalidOperationException("The operation is invalid on the control");
                        }
                    });
                }
                else
                {
                    InvokeMethod(() =>
                    {
                        // The data space property is looked up by the control's Name, so unnamed
                        // controls depend on how the data space handles that name.
                        Owner.ExecutableFunction.Dataspace.ReinitializeToDefaultPropertyValue(((Control)this.ProxiedObject).Name);
                    });
                }
            }
            catch (InvalidOperationException)
            {
                throw new NIErrorException(1086);
            }
        }

        /// <summary>
        /// Specifies if a control type can contain nested top-level controls.
        /// </summary>
        protected internal virtual bool CanContainNestedTopLevelControls { get => false; }

        #region Image Methods

        #region GetImage

        /// <summary>
        /// Saves an image of the control to a file with the specified path.
        /// </summary>
        /// <param name="filePath">Path to save the image to.</param>
        /// <param name="backgroundColor">The background color to fill in when the image has partial or no transparency
        /// and the image format does not support transparency.</param>
        public void SaveImage(string filePath, uint backgroundColor)
        {
            ThrowUnsupportedIfOnHtml();
            // Only fully qualified paths are accepted. Null and relative paths both raise error
            // 1430 before any UI work starts.
            if (filePath == null || !LongPath.IsPathFullyQualified(filePath))
            {
                throw new NIErrorException(1430);
            }

            // The caller blocks until rendering and saving finish, so errors from the core method
            // surface here.
            InvokeMethodAsync(() => this.SaveImageCoreAsync(filePath, backgroundColor)).SynchronouslyWait();
        } // SaveImage

        /// <summary>
        /// Gets an image of the control's visible parts, drawn over the given background color, as image data.
        /// </summary>
        /// <param name="backgroundColor">The background color of the image.</param>
        /// <returns>The image's pixels, one row per first index.</returns>
        public uint[,] GetImage(uint backgroundColor)
        {
            ThrowUnsupportedIfOnHtml();
            return InvokeMethod<uint, uint[,]>(color =>
            {
                IEnumerable<FrameworkElement> visuals = this.GetVisibleParts();
                using (EnsureVisuals(visuals))
                {
                    return PanelProxyHelper.ConvertBitmapSourceToImageData(Host.GetSharedExportedValueOrDefault<IVisualRenderer>()
                        .RenderVisualsToBitmap(visuals, BrushToUInt32Converter.ConvertUInt32ToBrush(color)));
                }
            }, backgroundColor);
        }

        private async Task SaveImageCoreAsync(string filePath, uint backgroundColor)
        {
            // Controls on an unselected tab page or controls that are hidden cannot be rendered,
            // so these checks throw before any rendering starts.
            this.ThrowErrorIfControlOnInactiveTab();
            this.ThrowErrorIfControlIsHidden();
            try
            {
                // The Stop event in the finally block pairs with this Start event on every exit
                // path, including the early return and any exceptions.
                PanelRuntimeEventSource.Log.SaveControlImageStart(this);
                FrontPanelRuntimeOwner runtimeOwner = LogicalTreeWalker.FindAncestorOfType<FrontPanelRuntimeOwner>((PlatformVisual)(Control)this.ProxiedObject);
                if (runtimeOwner == null)
                {
                    // A control with no runtime owner ancestor cannot be hosted for rendering, so
                    // the method returns silently and no file is written.
                    return;
                }
                IEnumerable<FrameworkElement> visuals = this.GetVisibleParts();
                Log.Assert(493698017u, visuals.Any(), "There should be at least one visual here.");
                IVisualRenderer visualRenderer = Host.GetSharedExportedValueOrDefault<IVisualRenderer>();

                // Disable NDW copy-on-write to ensure that the control being drawn doesn't flush itself out to NDWs any more frequently than it absolutely has to.
                using (NativeDataWrapperHelper.AllowCopyOnWrite())
                {
                    // Flushing values out to NDW so that the control shows the latest and greatest
                    ((IPeriodicUpdateListener)Owner.ExecutableFunction.Dataspace).Update(PeriodicUpdateCondition.PropertyOnDemand);
                }

                // The bitmap is assigned inside the scopes, but it is written to disk only after
                // the hosting and visuals scopes have been disposed.
                BitmapSource bitmap = null;
                // Hack to force the control to stjemp into the visual tree, even though our UI is closed
                using (VisualRendererHelper.EnsureHostedInWindow(runtimeOwner))
                {
                    // Ensure Regions are up to date, and also that they are in the Visual Tree, or else RenderVisualsToBitmap will fail
                    using (EnsureVisuals(visuals))
                    {
                        // Always call update; controls may have asynchronous updates they need to perform
                        await UpdateVisualAsync();
                        // Wait form the control to idle (this is usually instantaneous)
                        this.ProxiedObject.Dispatcher.Invoke(() => { }, DispatcherPriority.ContextIdle);
                        // Now that we finally have a Visual, let's take a screenshot!
                        bitmap = visualRenderer.RenderVisualsToBitmap(visuals, GetOpaqueBrushIfNecessary(filePath, backgroundColor));
                    }
                }
                // The write to disk happens outside the hosting scope, so the window hosting is
                // already torn down before file IO begins.
                SaveImageHelper.SaveImageToDisk(bitmap, filePath);
            }
            finally
            {
                PanelRuntimeEventSource.Log.SaveControlImageStop(this);
            }
        }

        private static Brush GetOpaqueBrushIfNecessary(string filePath, uint color)
        {
            if (SaveImageHelper.IsImageFormatOpaque(filePath))
            {
                // For opaque formats, a color of zero falls back to opaque white, 0xFFFFFFFF.
                if (color == 0) // If no color specified, use LabVIEW default of white
                {
                    color = 0xFFFFFFFF;
                }
                else
                {
                    // The alpha channel is the top byte. For example, 0x00FF0000 has alpha 0, so
                    // it becomes 0xFFFF0000, which is solid red.
                    uint alpha = (color >> 24) & 0xFF;
                    if (alpha == 0)
                    {
                        color = color | 0xFF000000; // If alpha is left out, use LabVIEW default of solid
                    }
                }
            }
            // For formats that support transparency, the color is passed through unchanged, alpha
            // included.
            return BrushToUInt32Converter.ConvertUInt32ToBrush(color);
        }

        private void ThrowErrorIfControlOnInactiveTab()
        {
            var canvascontrols = VisualTreeWalker.GetVisualAncestorsOfType<Canvas>((PlatformVisual)(Control)this.ProxiedObject);
            // A canvas whose logical parent's parent is an unselected TabItem means the control
            // sits on a tab page that is not currently shown.
            if (canvascontrols.Where(canvas => LogicalTreeWalker.GetParent((PlatformVisual)canvas).AsFrameworkElement.Parent is TabItem { IsSelected: false }).Any())
            {
                throw new NIErrorException(1766);
            }
        }

        private void ThrowErrorIfControlIsHidden()
        {
            // Only Visible counts. Both Hidden and Collapsed raise error 1767.
            if (((Control)this.ProxiedObject).Visibility != Visibility.Visible)
            {
                throw new NIErrorException(1767);
            }
        }

        /// <summary>
        /// Give the proxy a change to update its visual and wait for it to idle.
        /// </summary>
        /// <remarks>
        /// Method used by save image to give an opportunity of the proxy to perform tasks on its UIElement
        /// that may need async operation (e.g. Tab control page changes or scaling might involve async procedure)
        /// but should be done before saving an image.
        /// </remarks>
        /// <returns>A Task that completes when the proxy has updated the visual and the control has idled.</returns>
        protected internal virtual Task UpdateVisualAsync()
        {
            // Do nothing by default
            return Task.CompletedTask;
        }

        #endregion

        #region .net copy control interfaces

        /// <summary>
        /// Sets the focus on the element once the mouse capture has been released.
        /// </summary>
        private void ElementOnLostMouseCapture(object sender, RoutedEventArgs e)
        {
            ((UIElement)sender).RemoveHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(this.ElementOnLostMouseCapture));
            // The proxy may have been released while the capture was pending. In that case the
            // deferred focus is dropped.
            if (this.ProxiedObject == null)
            {
                // object is no longer valid for input
                return;
            }

            // is someone animating a scrollbar or resizing a window? 
            var externalMouseCapture = Mouse.Captured as UIElement;
            // If another element took capture after this one released it, the handler chains onto
            // that element and keeps waiting until no capture remains.
            if (externalMouseCapture != null)
            {
                // chain in behind him. 
                externalMouseCapture.AddHandler(UIElement.LostMouseCaptureEvent, new RoutedEventHandler(this.ElementOnLostMouseCapture), true);
            }
            else
            {
                // now that input is released the function can continue to set it's focus. 
                this.SetFocusOnElement();
            }
        }

        /// <summary>Tries to set the focus on this ui element, or the window or LvControl that contains it.</summary>
        private void SetFocusOnElement()
        {
            // If the window isn't active, setting focus on the element does not have the desired effect.
            var parentWindow = VisualTreeWalker.FindAncestorOfType<Window>((PlatformVisual)this.ProxiedObject);
            // Keyboard focus is only set directly when the window is active. Otherwise the element
            // becomes the logical focus of its scope and takes effect when the scope is activated.
            if (parentWindow != null && parentWindow.IsActive)
            {
                Keyboard.Focus((IInputElement)this.ProxiedObject);
            }
            else
            {
                var topLevelFocusScope = FocusManager.GetFocusScope(this.ProxiedObject);
                if (topLevelFocusScope != null)
                {
                    FocusManager.SetFocusedElement(topLevelFocusScope, (IInputElement)this.ProxiedObject);
                }
            }
        }
        #endregion

        /// <inheritdoc cref="GObjectProxy.GetParts()" />
        protected override IEnumerable<FrameworkElement> GetParts()
        {
            // The label is yielded after the base parts, so image rendering includes it alongside
            // the control.
            foreach (var part in base.GetParts())
            {
                yield return part;
            }

            var label = AttachedFrontPanelControlLabelManager.GetLabel((UIElement)this.ProxiedObject);
            if (label != null)
            {
                yield return (FrameworkElement)label;
            }
        }
        #endregion

        /// <summary>
        /// Returns a reference to a subpart of the control when the control belongs to a HTML panel.
        /// </summary>
        /// <param name="subpartRuntimeIdPropertyName">Runtime Id property of the subpart.</param>
        /// <param name="proxyKind">Proxy Kind of the subpart.</param>
        /// <returns>Reference to the subpart of the control.</returns>
        protected long CopyControlSubpartReferenceToNativeBuffer(string subpartRuntimeIdPropertyName, string proxyKind)
        {
            // This overload passes no element and no properties, unlike the four-argument overload
            // that the Label getter uses.
            var controlReference = GetOrCreateAndRegisterHtmlControlSubpartReference(subpartRuntimeIdPropertyName, proxyKind);
            return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
        }

        /// <summary>
        /// Returns a reference to a subpart of the control when the control belongs to a HTML panel.
        /// </summary>
        /// <param name="subpartRuntimeIdPropertyName">Runtime Id property of the subpart.</param>
        /// <param name="proxyKind">Proxy Kind of the subpart.</param>
        /// <param name="dependencyObject">HTML control's element on which the subpart is to be created. For eg, the row header element of a grid or the label element.</param>
        /// <param name="dependencyProperties">DependencyProperties that should be copied to the subpart. These are primarily needed to support the properties that are defined using TypeDescriptorProperty.</param>
        /// <returns>Reference to the subpart of the control.</returns>
        protected long CopyControlSubpartReferenceToNativeBuffer(string subpartRuntimeIdPropertyName, string proxyKind, DependencyObject dependencyObject, IEnumerable<DependencyProperty> dependencyProperties)
        {
            var controlReference = GetOrCreateAndRegisterHtmlControlSubpartReference(subpartRuntimeIdPropertyName, proxyKind, dependencyObject, dependencyProperties);
            return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
        }

        /// <summary>
        /// Provides a mechanism for overriding the color of controls derived from <see cref="ColorTable"/>
        /// </summary>
        protected void SetOverridableThemeColorProperty(UIElement control, string primaryBrushKey, uint value)
        {
            // The brush key is expanded into every related brush name, so all of them take the
            // same color.
            InvokeSetter(() =>
            {
                var brushNames = ThemeColorOverrideHelper.GetBrushNamesForBrushKey(primaryBrushKey);
                ThemeColorOverrideHelper.UpdateLocalThemeColors(control, brushNames, BrushToUInt32Converter.ConvertUInt32ToBrush(value));
            }, $"SetOverridableThemeColorProperty({primaryBrushKey})");
        }

        /// <summary>
        /// Returns the color set on a control as an unsigned integer, the value will match the color on the UI similar to how constant controls work.
        /// </summary>
        protected uint GetOverriddenThemeColor(UIElement control, string primaryBrushKey)
        {
            return InvokeGetter(() =>
            {
                // Only solid brushes map to a single uint. Gradient brushes raise error 1702
                // rather than returning a partial color.
                ThrowErrorIfBrushInGradientFormat(primaryBrushKey, control);
                return GetColorForGivenBrushKey(primaryBrushKey, control);
            });
        }

        private uint GetColorForGivenBrushKey(string brushKey, UIElement control)
        {
            return (uint)BrushToUInt32Converter.ConvertBrushToUInt32(GetColorTableForGivenControl(control).GetBrush(brushKey));
        }

        private void ThrowErrorIfBrushInGradientFormat(string brushKey, DependencyObject control)
        {
            if (!(GetColorTableForGivenControl((UIElement)control).GetBrush(brushKey) is SolidColorBrush))
            {
                throw new NIErrorException(1702);
            }
        }

        private ColorTable GetColorTableForGivenControl(UIElement control)
        {
            // A control with no override palette reads from the default theme table, so reads
            // still work before any override has been set.
            return ColorTable.GetOverridePalette(control) ?? ThemeColorOverrideHelper.GetDefaultColorTable();
        }
    }
}
