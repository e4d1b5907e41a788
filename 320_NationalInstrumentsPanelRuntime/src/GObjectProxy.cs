using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Composition;
using NationalInstruments;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents a base for a control reference proxy that is used for resizable and movable controls.
    /// </summary>
    [HasLocalizableResources("GObjectProxy")]
    public class GObjectProxy : ControlReferenceProxy
    {
        private string _sizeTypeDescriptor;
        private string _positionTypeDescriptor;
        private string _boundsTypeDescriptor;

        /// <summary>
        /// Value of the custom bounds diagram type id
        /// </summary>
        public const string BoundsCustomDiagramTypeId = nameof(GObjectProxy) + "_Bounds";

        /// <summary>
        /// Value of the custom position diagram type id
        /// </summary>
        public const string PositionCustomDiagramTypeId = nameof(GObjectProxy) + "_Position";

        /// <summary>
        /// Value of the custom size diagram type id
        /// </summary>
        public const string SizeCustomDiagramTypeId = nameof(GObjectProxy) + "_Size";

        /// <summary>
        /// Value of the custom color diagram type id
        /// </summary>
        public const string ColorCustomDiagramTypeId = nameof(GObjectProxy) + "_Color";

        /// <summary>Initializes the proxy object with all default values.</summary>
        /// <param name="host">The host.</param>
        /// <param name="control">Proxied control.</param>
        /// <param name="owner">The proxy owner.</param>
        protected internal override void Initialize(NationalInstruments.Composition.ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);

            // The type descriptors are read once during initialization, and all later size,
            // position and bounds conversions use these cached strings.
            _sizeTypeDescriptor = PanelRuntimeAttachedProperties.GetSizeProxyTypeDescriptor(ProxiedObject);
            _positionTypeDescriptor = PanelRuntimeAttachedProperties.GetPositionProxyTypeDescriptor(ProxiedObject);
            _boundsTypeDescriptor = PanelRuntimeAttachedProperties.GetBoundsProxyTypeDescriptor(ProxiedObject);
        }

        /// <summary>
        /// Gets or sets the size the proxied visual. Never takes into account the parts.
        /// </summary>
        [CustomDiagramTypeId(SizeCustomDiagramTypeId)]
        public virtual long Size
        {
            get
            {
                // On an HTML panel, values are read and written through the HTML property channel
                // and never touch the WPF visual.
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty(nameof(Size), _sizeTypeDescriptor).ToInt64();
                }
                return InvokeGetter(() =>
                {
                    var sizeCluster = PanelProxyHelper.GetSizeCluster(GetActualSize((FrameworkElement)ProxiedObject));
                    // The packed size is copied into a native buffer, and the property returns the
                    // buffer's address as a long.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_sizeTypeDescriptor, sizeCluster).ToInt64();
                });
            }
            set
            {
                // The None check runs before the HTML branch, so a fixed-size control rejects the
                // change on both kinds of panel.
                if (ResizingMode == NationalInstruments.PanelRuntime.ResizingMode.None)
                {
                    throw new NIErrorException(363548);
                }

                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(Size), _sizeTypeDescriptor, new IntPtr(value), false);
                    return;
                }

                // The value is the address of a native buffer that holds the size cluster; it is
                // unpacked using the size type descriptor cached in Initialize.
                var sizeCluster = (ICluster)((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(_sizeTypeDescriptor, new IntPtr(value));
                float newWidth = (float)sizeCluster.GetValueFromName("Width");
                float newHeight = (float)sizeCluster.GetValueFromName("Height");

                InvokeSetter(() => SetSize(newWidth, newHeight), nameof(Size));
            }
        }

        /// <summary>Sets the size of the proxied visual.</summary>
        /// <param name="width">The desired width.</param>
        /// <param name="height">The desired height.</param>
        /// <returns>The adjusted size of the visual to match boundaries if any.</returns>
        protected System.Windows.Size SetSize(float width, float height)
        {
            var visual = ProxiedObject as FrameworkElement;
            var oldSize = GetActualSize(visual);

            // The requested size is first clamped to the Min and Max limits and the resizing mode,
            // and the result is what gets applied and returned.
            var newSize = CoerceToAcceptableSize(width, height);
            if (IsUnderGuidelinePanel(visual))
            {
                // A dimension that is currently NaN, meaning auto-sized, is never overwritten, so
                // such an element keeps sizing to its content in that direction.
                if (ResizingMode != ResizingMode.VerticalOnly && CanSetWidthDirectly(visual))
                {
                    GuidelinePanel.SetDesiredWidth(ProxiedObject, newSize.Width);
                }
                if (ResizingMode != ResizingMode.HorizontalOnly && CanSetHeightDirectly(visual))
                {
                    GuidelinePanel.SetDesiredHeight(ProxiedObject, newSize.Height);
                }
            }
            else
            {
                if (ResizingMode != ResizingMode.VerticalOnly && CanSetWidthDirectly(visual))
                {
                    visual.Width = newSize.Width;
                }
                if (ResizingMode != ResizingMode.HorizontalOnly && CanSetHeightDirectly(visual))
                {
                    visual.Height = newSize.Height;
                }
            }

            // OnSizeChanged receives the coerced size, which can differ from the size that was
            // requested.
            OnSizeChanged(oldSize, newSize);
            return newSize;
        }

        /// <summary>
        /// Gets or sets the position of the proxied visual.
        /// </summary>
        [CustomDiagramTypeId(PositionCustomDiagramTypeId)]
        public virtual long Position
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty(nameof(Position), _positionTypeDescriptor).ToInt64();
                }
                return InvokeGetter(() =>
                {
                    Point position = new Point();
                    FrameworkElement visual = (FrameworkElement) ProxiedObject;
                    // Left and Top cannot be computed while the element is collapsed, so it is
                    // made hidden only while the position is measured.
                    TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(EnumerableHelper.ToEnumerable(visual), () =>
                    {
                        EnsureVisuals(EnumerableHelper.ToEnumerable(visual));
                        position = new Point(GetLeft(visual), GetTop(visual));
                    });

                    var positionCluster = PanelProxyHelper.GetPositionCluster(position);
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_positionTypeDescriptor, positionCluster).ToInt64();
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(Position), _positionTypeDescriptor, new IntPtr(value), false);
                    return;
                }

                ICluster positionCluster = ((IDotNetExecutionSupport)Owner.ExecutableFunction).UnflattenToManagedData(_positionTypeDescriptor, new IntPtr(value)) as ICluster;
                var newLeft = (float)positionCluster.GetValueFromName("Left");
                var newTop = (float)positionCluster.GetValueFromName("Top");

                // VI state writing always sets the position first, so we want to move it
                // around+reposition it, so we don't want to stop it from being set
                // here.
                ForceInvokeSetter(() =>
                {
                    FrameworkElement visual = (FrameworkElement)ProxiedObject;
                    if (IsUnderGuidelinePanel(visual))
                    {
                        GuidelinePanel.SetLeft(ProxiedObject, newLeft);
                        GuidelinePanel.SetTop(ProxiedObject, newTop);
                    }
                    else
                    {
                        // Outside a guideline panel, the position is written as Canvas attached
                        // properties, which take effect only when the parent is a Canvas.
                        Canvas.SetLeft(visual, newLeft);
                        Canvas.SetTop(visual, newTop);
                    }
                }, nameof(Position));
            }
        }
        
        /// <summary>
        /// Gets the TotalBounds of the control. This returns the bounds of the control plus all of the e
        /// elements as specified by the GetParts method.
        /// </summary>
        [CustomDiagramTypeId(BoundsCustomDiagramTypeId)]
        public long TotalBounds
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty(nameof(TotalBounds), _boundsTypeDescriptor).ToInt64();
                }
                return InvokeGetter(() =>
                {
                    // Only visible parts are measured, so a hidden label does not enlarge the
                    // reported bounds.
                    var visibleElements = GetVisibleParts();
                    var totalBounds = GetTotalBounds(visibleElements);
                    var boundsCluster = PanelProxyHelper.GetBoundsCluster(totalBounds);
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_boundsTypeDescriptor, boundsCluster).ToInt64();
                });
            }
        }

        /// <summary>
        /// Gets or sets the visibility of the proxied visual.
        /// </summary>
        public bool Visible
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<bool>(nameof(Visible));
                }
                return InvokeGetter(() => PanelProxyHelper.ConvertVisibilityToBoolean(((FrameworkElement)ProxiedObject).Visibility));
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty(nameof(Visible), value, false);
                    return;
                }
                ForceInvokeSetter(() => ((FrameworkElement)ProxiedObject).Visibility = PanelProxyHelper.ConvertBooleanToVisibility(value), nameof(Visible));
            }
        }

        /// <summary>
        /// Gets the parts of the proxied object for size/position calculations. The parts are contributed in
        /// other assemblies.
        /// </summary>
        /// <returns>The parts that make up the proxied object, including the object itself.</returns>
        protected virtual IEnumerable<FrameworkElement> GetParts()
        {
            yield return (FrameworkElement)ProxiedObject;
        }

        /// <summary>
        /// Calculates the adjusted size for proportional resizing.
        /// </summary>
        /// <param name="expectedWidth">Width before adjustment.</param>
        /// <param name="expectedHeight">Height before adjustment.</param>
        protected virtual System.Windows.Size CalculateSizeForProportionalResizing(double expectedWidth, double expectedHeight)
        {
            var visual = (FrameworkElement)ProxiedObject;
            // If ActualHeight is 0 the ratio is infinite and the resulting height is 0. For
            // example, a 200x100 visual asked for width 300 gets 300x150; the expected height is
            // ignored.
            double visualRatio = visual.ActualWidth / visual.ActualHeight;
            return new Size(expectedWidth, expectedWidth / visualRatio);
        }

        /// <summary>
        /// Gets whether a the specified visual's width can be set directly.
        /// Can only set directly to non-NaN values.
        /// </summary>
        /// <param name="visual">The visual.</param>
        protected internal virtual bool CanSetWidthDirectly(FrameworkElement visual)
        {
            return IsUnderGuidelinePanel(visual) ? !PlatformSupport.IsNaN(GuidelinePanel.GetDesiredWidth(ProxiedObject)) : !PlatformSupport.IsNaN(visual.Width);
        }

        /// <summary>
        /// Gets whether a the specified visual's height can be set directly.
        /// Can only set directly to non-NaN values.
        /// </summary>
        /// <param name="visual">The visual.</param>
        protected internal virtual bool CanSetHeightDirectly(FrameworkElement visual)
        {
            return IsUnderGuidelinePanel(visual) ? !PlatformSupport.IsNaN(GuidelinePanel.GetDesiredHeight(ProxiedObject)) : !PlatformSupport.IsNaN(visual.Height);
        }

        /// <summary>
        /// Gets called when the size of the proxied visual has changed.
        /// </summary>
        /// <param name="oldSize">The size before the new one.</param>
        /// <param name="newSize">The new size.</param>
        protected virtual void OnSizeChanged(System.Windows.Size oldSize, Size newSize)
        {
        }

        /// <summary>
        /// Gets the visible parts of the proxied visual. Only the visible visual elements are considered.
        /// </summary>
        protected IEnumerable<FrameworkElement> GetVisibleParts()
        {
            // This filters by the visibility that AttachedPartsManager reports, not by the
            // element's own Visibility property.
            return GetParts().Where(p => AttachedPartsManager.GetCurrentVisibility(p) == Visibility.Visible);
        }

        private Rect GetTotalBounds(IEnumerable<FrameworkElement> visuals)
        {
            double minLeft = 0;
            double minTop = 0;
            double maxRight = 0;
            double maxBottom = 0;
            TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(visuals, () =>
            {
                EnsureVisuals(visuals);
                // Min and Max on an empty sequence throw, so GetTotalBounds needs at least one
                // visible part.
                minLeft = visuals.Select(GetLeft).Min();
                minTop = visuals.Select(GetTop).Min();
                maxRight = visuals.Select(e => GetLeft(e) + e.ActualWidth).Max();
                maxBottom = visuals.Select(e => GetTop(e) + e.ActualHeight).Max();
            });
            // For example, parts at (10,20) size 50x30 and (0,60) size 40x10 give the bounds
            // (0,20) with width 60 and height 50.
            return new Rect(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
        }

        private Size CoerceToAcceptableSize(double width, double height)
        {
            var visualAsFrameworkElement = (FrameworkElement) ProxiedObject;
            // When MinWidth is larger than MaxWidth, MinWidth wins because the Max call is applied
            // last.
            double newWidth = Math.Max(visualAsFrameworkElement.MinWidth,
                Math.Min(width, visualAsFrameworkElement.MaxWidth));
            double newHeight = Math.Max(visualAsFrameworkElement.MinHeight,
                Math.Min(height, visualAsFrameworkElement.MaxHeight));

            switch (ResizingMode)
            {
                case ResizingMode.HorizontalOnly:
                    // The dimension that is not allowed to change is taken from the guideline
                    // panel's desired size, even when the element is not under a guideline panel.
                    return new Size(newWidth, GuidelinePanel.GetDesiredHeight(visualAsFrameworkElement));
                case ResizingMode.VerticalOnly:
                    return new Size(GuidelinePanel.GetDesiredWidth(visualAsFrameworkElement), newHeight);
                case ResizingMode.Proportional:
                    return CalculateSizeForProportionalResizing(newWidth, newHeight);
                case ResizingMode.Any:
                default:
                    return new Size(newWidth, newHeight);
            }
        }

        /// <summary>Gets the current size of the visual Width and Height values of the FrameworkElement.</summary>
        /// <param name="visual">The visual to get if after its visibility is collapsed, if any.</param>
        /// <returns>The size of the visual</returns>
        protected Size GetActualSize(FrameworkElement visual)
        {
            Size actualSize = new Size();
            TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(EnumerableHelper.ToEnumerable(visual), () =>
            {
                EnsureVisuals(EnumerableHelper.ToEnumerable(visual));
                actualSize = new Size(visual.ActualWidth, visual.ActualHeight);
            });
            return actualSize;
        }

        private static bool IsUnderGuidelinePanel(FrameworkElement visual)
        {
            // Only a FrontPanelCanvas parent counts as a guideline panel; any other parent is
            // treated as a plain Canvas.
            return VisualTreeWalker.GetParent((PlatformVisual)visual).AsFrameworkElement is FrontPanelCanvas;
        }

        private static double GetLeft(FrameworkElement visual)
        {
            var parent = VisualTreeWalker.GetParent((PlatformVisual)visual).AsFrameworkElement;

            // The offset is measured relative to the visual parent after the layout transform, so
            // it can differ from the Canvas.Left value that was stored.
            Point translatedPoint = visual.TranslatePoint(new Point(0, 0), parent);

            return translatedPoint.X;
        }

        private static double GetTop(FrameworkElement visual)
        {
            var parent = VisualTreeWalker.GetParent((PlatformVisual)visual).AsFrameworkElement;

            Point translatedPoint = visual.TranslatePoint(new Point(0, 0), parent);

            return translatedPoint.Y;
        }

        /// <summary>
        /// This method takes in a set of one or more controls and guarantees that they and their
        /// label will have valid top/left values after the end of the operation, which will be performed
        /// in the delegate. If any of the controls are collapsed, then they will be set to hidden while the
        /// operation takes place.
        /// </summary>
        /// <param name="visuals">The controls to consider for visibility.</param>
        /// <param name="action">The action to perform.</param>
        protected void TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(IEnumerable<System.Windows.UIElement> visuals, Action action)
        {
            // The collapsed state is checked on the proxied object and its label only; other parts
            // in visuals are not changed by this method.
            bool changeControlVisibility =
                ((FrameworkElement)ProxiedObject).Visibility == Visibility.Collapsed;

            var label = (FrameworkElement)AttachedFrontPanelControlLabelManager.GetLabel((UIElement)ProxiedObject);
            bool changeLabelVisibility = label != null && label.Visibility == Visibility.Collapsed;

            try
            {
                if (changeControlVisibility)
                {
                    ChangeVisibilityOfVisual(ProxiedObject, Visibility.Hidden);
                }

                if (changeLabelVisibility)
                {
                    ChangeVisibilityOfVisual(label, Visibility.Hidden);
                }

                action();
            }
            finally
            {
                if (changeControlVisibility)
                {
                    ChangeVisibilityOfVisual(ProxiedObject, Visibility.Collapsed);
                }
                if (changeLabelVisibility)
                {
                    ChangeVisibilityOfVisual(label, Visibility.Collapsed);
                }

            }
        }

        private void ChangeVisibilityOfVisual(DependencyObject visual, Visibility newVisibility)
        {
            ((FrameworkElement) visual).SetCurrentValue(UIElement.VisibilityProperty, newVisibility);
        }

        /// <summary>Ensures the rendering of the visuals.</summary>
        /// <param name="visuals">The visuals to ensure.</param>
        /// <returns>IDisposable to allow using blocks.</returns>
        protected IDisposable EnsureVisuals(IEnumerable<UIElement> visuals)
        {
            var ancestor = VisualTreeWalker.GetCommonVisualAncestor(visuals.WhereNotNull().Select(PlatformVisual.CastToVisual)).AsUIElement;
            if (ancestor == null)
            {
                throw new NIErrorException(363549);
            }
            // If the common ancestor is one of the visuals, its parent is rendered instead, so
            // that its position relative to that parent is valid.
            if (visuals.Contains(ancestor))
            {
                ancestor = VisualTreeWalker.GetParent((PlatformVisual)ancestor).AsUIElement;
            }
            var renderer = Host.GetSharedExportedValueOrDefault<IVisualRenderer>();
            // The IDisposable that is returned is ignored by every caller shown here.
            return renderer.EnsureVisual(ancestor);
        }

        /// <summary>
        /// Gets the ResizingMode of the proxied object.
        /// </summary>
        protected virtual ResizingMode ResizingMode { get { return NationalInstruments.PanelRuntime.ResizingMode.Any; } }
    }
}
