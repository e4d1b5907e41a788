using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents the ControlProxy for FrontPanelCanvas.
    /// </summary>
    [HasLocalizableResources("FrontPanelCanvasProxy")]
    public class FrontPanelCanvasProxy : ControlReferenceProxy, IBitmapRenderingDrawableContext, IControlParent
    {
        /// <summary>
        /// A 2-pixel border kept around the cropped content so edges are not clipped tight.
        /// </summary>
        private static readonly Thickness _smallMargin = new Thickness(2, 2, 2, 2);

        /// <summary>
        /// Called to initialize the instance.
        /// </summary>
        /// <param name="host">the owning composition host</param>
        /// <param name="control">Control to be proxied</param>
        /// <param name="owner">The owner Front Panel, which contains the Control.</param>
        protected internal override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            ReferenceTypeString = PanelRuntimeAttachedProperties.GetReferenceValriTor(control);
        }

        /// <summary>
        /// Gets the reference type string of the FrontPanelCanvas. This is the type that's passed during
        /// control reference creation.
        /// </summary>
        protected string ReferenceTypeString { get; private set; }

        /// <summary>
        /// Gets a reference to the WindowRuntimeMenu object ("Menu Property" for application user interface pop-up menu.
        /// placed in the toolbar selected in the Appearance tab of the Window Appearance dialog box) of this window.
        /// </summary>
        [CustomDiagramTypeId("FrontPanelCanvasProxy_MenuProperty")]
        public long ApplicationMenu
        {
            get
            {
                return InvokeGetter(() =>
                {
                    // The menu is searched only under the DockPanel named PART_WindowDockPanel
                    // among the canvas's ancestors, and the first match wins.
                    var windowRuntimeMenu = LogicalTreeWalker.FindVisualChildren<WindowRuntimeMenu>(
                                                (PlatformVisual)LogicalTreeWalker.FindAncestorOfType<DockPanel>((PlatformVisual)(FrontPanelCanvas)ProxiedObject, panel => panel.Name().Equals("PART_WindowDockPanel"))).
                                                FirstOrDefault();
                    if (windowRuntimeMenu != null)
                    {
                        // The runtime identifier may not be set on the FrontPanelCanvasProxy. This is because
                        // the 'GetControlReferenceForControl' method requires that the runtime identifier
                        // be set for an element. This is so that it is able to find all instances of that UI
                        // element for different windows. So, we set one on the Panel Proxy here before obtaining the reference.
                        if (FrontPanelViewProperties.GetRuntimeIdentifier(windowRuntimeMenu) == FrontPanelViewProperties.InvalidRuntimeIdentifier)
                        {
                            FrontPanelViewProperties.SetRuntimeIdentifier(windowRuntimeMenu, Owner.GetNextRuntimeIdentifier());
                        }

                        // Getting control reference of the WindowRuntimeMenu and return it
                        var controlReference = Owner.GetControlReferenceForControl(new PlatformVisual(windowRuntimeMenu));
                        // The reference is copied into a native buffer typed by
                        // ReferenceTypeString, and its address is returned as a 64-bit value.
                        return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                    }

                    // Zero is returned when the canvas has no runtime menu in its window.
                    return 0L;
                });
            }
        }

        /// <summary>
        /// Gets a reference to Output Panel(Echo Run-Time Windows) for this window
        /// </summary>
        [CustomDiagramTypeId("FrontPanelCanvasProxy_WindowProperty")]
        public long Window
        {
            get
            {
                return InvokeGetter(() =>
                {
                    var panelViewModel = (FrontPanelCanvas)ProxiedObject;
                    var containingFrontPanelRuntimeOwner = LogicalTreeWalker.FindAncestorOfType<FrontPanelRuntimeOwner>((PlatformVisual)panelViewModel);
                    var containingPanelWindow = LogicalTreeWalker.FindAncestorOfType<PanelExecutionWindow>((PlatformVisual)containingFrontPanelRuntimeOwner);
                    // A panel not yet hosted in a PanelExecutionWindow gets a new window built
                    // from its configured behavior, so a window reference can still be produced.
                    if (containingPanelWindow == null)
                    {
                        var windowedExecution = new RuntimeWindowedExecution(WindowConfigurationBehavior.GetBehavior(panelViewModel), containingFrontPanelRuntimeOwner);
                        containingPanelWindow = new PanelExecutionWindow(containingFrontPanelRuntimeOwner.ExecutableFunction, windowedExecution, null);
                    }

                    // The runtime identifier may not be set on the FrontPanelCanvasProxy. This is because
                    // the 'GetControlReferenceForControl' method requires that the runtime identifier
                    // be set for an element. This is so that it is able to find all instances of that UI
                    // element for different windows. So, we set one on the Panel Proxy here before obtaining the reference.
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(containingPanelWindow) == FrontPanelViewProperties.InvalidRuntimeIdentifier)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(containingPanelWindow, Owner.GetNextRuntimeIdentifier());
                    }

                    // The reference is requested from the owner for this window instead of through
                    // GetControlReferenceForControl.
                    var controlReference = Owner.GetOrCreateWindowReference(containingPanelWindow).ControlReference;
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, controlReference).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets the clipboard image of the control
        /// </summary>
        /// <returns>an array containing the size of the image in the first 2 indices and the image data in the rest of the array</returns>
        public uint[,] GetImage()
        {
            // The public overload always uses SmartCrop; FullSize is reachable only through
            // GetImageCore.
            return InvokeMethod<CapturePanelSizeOption, uint[,]>(GetImageCore, CapturePanelSizeOption.SmartCrop);
        }

        private uint[,] GetImageCore(CapturePanelSizeOption sizeOption)
        {
            var visualRenderer = Host.GetSharedExportedValueOrDefault<IVisualRenderer>();

            var panel = (FrontPanelCanvas)ProxiedObject;

            // We cannot crop if our visual is unmeasured (this is true in ScriptCanvases)
            if (!panel.IsMeasureValid)
            {
                // An unmeasured panel has no valid bounds, so it is measured first or cropping
                // would use wrong child sizes.
                visualRenderer.EnsureVisual(panel);
            }

            // The whole panel is rendered on a transparent background before any cropping.
            var bitmapSource = visualRenderer.RenderVisualsToBitmap(new UIElement[] { panel }, Brushes.Transparent);

            switch (sizeOption)
            {
                case CapturePanelSizeOption.FullSize:
                    return PanelProxyHelper.ConvertBitmapSourceToImageData(bitmapSource);
                case CapturePanelSizeOption.SmartCrop:
                    return CropPanelImage(bitmapSource, panel);
                default:
                    // Only FullSize and SmartCrop are handled; any other enum value throws.
                    throw new ArgumentOutOfRangeException(LocalizationHelpers.NotLocalized(string.Format("{0} is out of range", sizeOption)));
            }
        }

        internal static uint[,] CropPanelImage(BitmapSource bitmapSource, FrontPanelCanvas panel)
        {
            // Only Visible children count; Hidden and Collapsed ones do not enlarge the crop.
            var rootElements = panel.Children.Cast<UIElement>().Where(v => v.Visibility == Visibility.Visible);
            // With no visible children the uncropped full render is returned.
            if (rootElements.Any())
            {
                // We will use the first element to account for negative values of top and left
                var element = rootElements.First();
                var bounds = VisualTreeHelper.GetDescendantBounds(element);
                double left = GuidelinePanel.GetLeft(element);
                double top = GuidelinePanel.GetTop(element);

                // Each child's box uses its GuidelinePanel Left/Top plus its descendant bounds
                // size; the first child seeds the union so negative offsets are kept.
                Rect rect = new Rect(new Point(left, top), bounds.Size);

                foreach (var childElement in rootElements.Skip(1))
                {
                    var childBounds = VisualTreeHelper.GetDescendantBounds(childElement);
                    double childElementLeft = GuidelinePanel.GetLeft(childElement);
                    double childElementTop = GuidelinePanel.GetTop(childElement);

                    rect.Union(new Rect(new Point(childElementLeft, childElementTop), childBounds.Size));
                }

                // Floor on the origin and ceiling on the size keep fractional edges inside the
                // crop; for example X 10.4 and width 20.2 become 10 and 21.
                var cropRect = new Int32Rect((int)Math.Floor(rect.X), (int)Math.Floor(rect.Y), (int)Math.Ceiling(rect.Width), (int)Math.Ceiling(rect.Height));
                // The origin moves out by the margin but stops at 0; for example X 1 becomes 0,
                // and the far edge moves out by the margin but stops at the bitmap's size.
                int capturedX = Math.Max(0, cropRect.X - (int)_smallMargin.Left);
                int capturedY = Math.Max(0, cropRect.Y - (int)_smallMargin.Top);
                var capturedRect = new Int32Rect(capturedX, capturedY,
                                                    Math.Min(cropRect.X + cropRect.Width + (int)_smallMargin.Right, bitmapSource.PixelWidth) - capturedX,
                                                    Math.Min(cropRect.Y + cropRect.Height + (int)_smallMargin.Bottom, bitmapSource.PixelHeight) - capturedY);
                var scaledBitmap = new CroppedBitmap(bitmapSource, capturedRect);

                return PanelProxyHelper.ConvertBitmapSourceToImageData(scaledBitmap);
            }
            return PanelProxyHelper.ConvertBitmapSourceToImageData(bitmapSource);
        }

        /// <summary>
        /// Sets the panel busy (the native compile's set-busy node calls it): the wait cursor shows over the whole panel,
        /// whatever its controls ask for, until <see cref="UnsetBusy"/>.
        /// </summary>
        public void SetBusy()
        {
            InvokeMethod(() =>
            {
                var panel = (FrontPanelCanvas)ProxiedObject;
                panel.Cursor = System.Windows.Input.Cursors.Wait;
                panel.ForceCursor = true;
            });
        }

        /// <summary>
        /// Ends what <see cref="SetBusy"/> began: the panel's cursor is its own again.
        /// </summary>
        public void UnsetBusy()
        {
            InvokeMethod(() =>
            {
                var panel = (FrontPanelCanvas)ProxiedObject;
                panel.ClearValue(FrameworkElement.CursorProperty);
                panel.ClearValue(FrameworkElement.ForceCursorProperty);
            });
        }

        #region IControlParent members

        /// <summary>
        /// Marks this canvas as a container of controls.
        /// </summary>
        bool IControlParent.IsControlParent
        {
            get { return true; }
        }
        #endregion
    }
}
