using NationalInstruments.Composition;
using NationalInstruments.Composition.DataModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NetworkVariable;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PanelRuntime
{
	[HasLocalizableResources("GObjectProxy")]
	public class GObjectProxy : ControlReferenceProxy
	{
		/// <summary>
		/// Cached once in Init and used for every native buffer copy, so they must not be read
		/// before Init has run.
		/// </summary>
		private String _sizeTypeDescriptor;
		private String _positionTypeDescriptor;
		private String _boundsTypeDescriptor;

		// Because we don't generate constants for lvclass names we need to redefine constants here.
		public const String BoundsCustomDiagramTypeId = "GObjectProxy_Bounds"; // Constant defined in GraphicalObjectClassConstants.vi
		public const String PositionCustomDiagramTypeId = "GObjectProxy_Position"; // Constant defined in GraphicalObjectClassConstants.vi
		public const String SizeCustomDiagramTypeId = "GObjectProxy_Size"; // Constant defined in GraphicalObjectClassConstants.vi

		protected internal override void Init(ICompositionHost host, DependencyObject control,
													FrontPanelRuntimeOwner owner)
		{
			base.Init(host, control, owner);

			// ProxiedObject is assumed to be a FrameworkElement here and in every accessor; any
			// other control type fails with a cast exception.
			FrameworkElement element = (FrameworkElement)ProxiedObject;

			// Type descriptors are constant for the element, don't fetch them constantly potentially from Dependency property
			_sizeTypeDescriptor = PanelRuntimeAttachedProperties.GetSizeProxyTypeDescriptor(element);
			_positionTypeDescriptor = PanelRuntimeAttachedProperties.GetPositionProxyTypeDescriptor(element);
			_boundsTypeDescriptor = PanelRuntimeAttachedProperties.GetBoundsProxyTypeDescriptor(element);
		}

		[CustomDiagramTypeId(SizeCustomDiagramTypeId)]
		public virtual long Size
		{
			get
			{
				// The returned long is the address of a native buffer laid out by the size type
				// descriptor, not a size value.
				return InvokeGetter(() =>
				{
					DynamicCluster sizeCluster = PanelProxyHelper.GetSizeCluster(GetActualSize((FrameworkElement)ProxiedObject));
					IntPtr buffer = Owner.ExecutableFunction.CopyToNativeBuffer(_sizeTypeDescriptor, sizeCluster);

					return buffer.ToInt64();
				});
			}
			set
			{
				// The incoming long is read as the address of a native buffer and unflattened with
				// the same descriptor the getter uses, so both directions share one layout.
				ICluster sizeValue = (ICluster)Owner.ExecutableFunction.UnflattenToManagedData(_sizeTypeDescriptor, new IntPtr(value));
				float width = (float)sizeValue.GetValueFromName("Width");
				float height = (float)sizeValue.GetValueFromName("Height");

				InvokeSetter(() =>
				{
					FrameworkElement visual = (FrameworkElement)ProxiedObject;

					// The width and height are clamped to the Min/Max limits before use, so a
					// request of 5 with MinWidth 20 applies 20.
					Size newSize = CoerceToAcceptableSize(width, height);
					// The old size is read before any width or height is assigned, so
					// OnSizeChanged sees the size from before the change.
					Size oldActualSize = GetActualSize(visual);

					//GP only works on WPF.
					if (IsUnderGuidelinePanel(visual))
					{
						// An axis whose width or height is NaN (auto-sized) is left untouched, so
						// it keeps sizing to its content.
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
					
					// This runs even when neither axis was assigned, and it receives the coerced
					// size rather than the size measured afterwards.
					OnSizeChanged(oldActualSize, newSize);
				}, "Size");
			}
		}

		[CustomDiagramTypeId(PositionCustomDiagramTypeId)]
		public virtual long Position
		{
			get
			{
				return InvokeGetter(() =>
				{
					FrameworkElement visual = (FrameworkElement)ProxiedObject;

					Point position = new Point();
					// Collapsed parts have no layout, so they are switched to Hidden for the
					// measurement and a collapsed control still reports a position.
					TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(visual.ToEnumerable(), () =>
					{
						EnsureVisuals(visual.ToEnumerable());

						position = new Point(GetLeft(visual), GetTop(visual));
					});

					DynamicCluster positionCluster = PanelProxyHelper.GetPositionCluster(position);
					IntPtr arrayNativeBuffer = Owner.ExecutableFunction.CopyToNativeBuffer(_positionTypeDescriptor, positionCluster);

					return arrayNativeBuffer.ToInt64();
				});
			}
			set
			{
				// Conversions
				ICluster positionValue = Owner.ExecutableFunction.UnflattenToManagedData(_positionTypeDescriptor,
					new IntPtr(value)) as ICluster;
				float left = (float)positionValue.GetValueFromName("Left");
				float top = (float)positionValue.GetValueFromName("Top");

				// This ensures that this code will be run even if the ResizingMode is set to None.  This is needed for synchronizing the 
				// controls/cluster appearance at the same location. Other wise the controls will be at the Top/Left while the clusters will be 
				// offset from the controls by the size of the glyphs  CAR# 434283
				ForceInvokeSetter(() =>
				{
					FrameworkElement visual = (FrameworkElement)ProxiedObject;

					// Under a FrontPanelCanvas the position is stored as GuidelinePanel attached
					// values; any other parent uses Canvas attached properties.
					if (IsUnderGuidelinePanel(visual))
					{
						GuidelinePanel.SetLeft(ProxiedObject, left);
						GuidelinePanel.SetTop(ProxiedObject, top);
					}
					else
					{
						Canvas.SetLeft(visual, left);
						Canvas.SetTop(visual, top);
					}
				}, "Position");
			}
		}

		[CustomDiagramTypeId(BoundsCustomDiagramTypeId)]
		public Int64 TotalBounds
		{
			get
			{
				return InvokeGetter(() =>
				{
					// Only parts whose current visibility is Visible count toward the bounds, so
					// hidden parts do not widen the rectangle.
					IEnumerable<FrameworkElement> parts = GetPartsWithVisibleCurrentVisibility();
					DynamicCluster boundsCluster = PanelProxyHelper.GetBoundsCluster(GetTotalBounds(parts));

					IntPtr buffer = Owner.ExecutableFunction.CopyToNativeBuffer(_boundsTypeDescriptor, boundsCluster);

					return buffer.ToInt64();
				});
			}
		}

		/// <summary>
		/// Determine if this object is rendered (it is not hidden).
		/// </summary>
		public bool Visible
		{
			get
			{
				return InvokeGetter<bool>(() =>
				{
					return PanelProxyHelper.ConvertVisibilityToBoolean(((FrameworkElement)ProxiedObject).Visibility);
				});
			}
			set
			{
				ForceInvokeSetter(() =>
				{
					((FrameworkElement)ProxiedObject).Visibility = PanelProxyHelper.ConvertBooleanToVisibility(value);
				}, "Visible");
			}
		}

		/// <summary>
		/// Gets a list of all visuals that comprise this object.
		/// The first element in the list must always be the ProxiedObject.
		/// Must be overridden by any subproxy with more than one visual.
		/// </summary>
		protected virtual IEnumerable<FrameworkElement> GetParts()
		{
			// Base proxies have a single visual, the proxied element itself, which GetParts must
			// always list first.
			yield return (FrameworkElement)ProxiedObject;
		}

		protected virtual Size CalculateSizeForProportionalResizing(double expectedWidth, double expectedHeight)
		{
			FrameworkElement visual = (FrameworkElement)ProxiedObject;
			// Use the aspect ratio defined by min width/max width and min height/max height to resize the control
			double aspectRatioWidthHeight = visual.MinWidth / visual.MinHeight;
			// With MinWidth 40 and MinHeight 20 the ratio is 2, so an expected width of 100 gives
			// a height of 50.
			return new Size(expectedWidth, expectedWidth / aspectRatioWidthHeight);
		}

		protected internal virtual bool CanSetWidthDirectly(FrameworkElement visual)
		{
			if (IsUnderGuidelinePanel(visual))
			{
				// A NaN desired width means the width is layout-driven and must not be
				// overwritten.
				return !PlatformSupport.IsNaN(GuidelinePanel.GetDesiredWidth(ProxiedObject));
			}
			else
			{
				return !PlatformSupport.IsNaN(visual.Width);
			}
		}

		protected internal virtual bool CanSetHeightDirectly(FrameworkElement visual)
		{
			if (IsUnderGuidelinePanel(visual))
			{
				return !PlatformSupport.IsNaN(GuidelinePanel.GetDesiredHeight(ProxiedObject));
			}
			else
			{
				return !PlatformSupport.IsNaN(visual.Height);
			}
		}

		protected virtual void OnSizeChanged(Size oldSize, Size newSize)
		{
		}

		/// <summary>
		/// Gets the visible parts of this proxy.
		/// </summary>
		protected IEnumerable<FrameworkElement> GetPartsWithVisibleCurrentVisibility()
		{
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

				// Min and Max throw on an empty sequence, so at least one visible part is
				// required.
				minLeft = visuals.Select(GetLeft).Min();
				minTop = visuals.Select(GetTop).Min();

				maxRight = visuals.Select(e => GetLeft(e) + e.ActualWidth).Max();
				maxBottom = visuals.Select(e => GetTop(e) + e.ActualHeight).Max();
			});

			// With parts spanning left 10 to right 110 and top 5 to bottom 45, the result is
			// Rect(10, 5, 100, 40).
			return new Rect(minLeft, minTop, maxRight - minLeft, maxBottom - minTop);
		}

		private Size CoerceToAcceptableSize(double width, double height)
		{
			FrameworkElement visual = (FrameworkElement)ProxiedObject;

			// When MinWidth is larger than MaxWidth, Min takes precedence because Max is applied
			// last.
			double newWidth = Math.Max(visual.MinWidth, Math.Min(width, visual.MaxWidth));
			double newHeight = Math.Max(visual.MinHeight, Math.Min(height, visual.MaxHeight));

			switch (ResizingMode)
			{
				case ResizingMode.HorizontalOnly:
					// The fixed axis keeps the current GuidelinePanel desired value, which may be
					// NaN.
					return new Size(newWidth, GuidelinePanel.GetDesiredHeight(visual));
				case ResizingMode.VerticalOnly:
					return new Size(GuidelinePanel.GetDesiredWidth(visual), newHeight);
				case ResizingMode.Proportional:
					return CalculateSizeForProportionalResizing(newWidth, newHeight);
				case ResizingMode.None:
					// Callers treat Size as read-only in this mode, so reaching this point is an
					// internal error and it throws.
					Log.ReportError(1949538095u, "This method should never be called for ResizingMode.None because in this case we expect the Size to be readonly for users."); // There shouldn't be any external error to create this scenario.
					throw new NIErrorException(NIError.InternalError);
				default:
					return new Size(newWidth, newHeight);
			}
		}

		private Size GetActualSize(FrameworkElement visual)
		{
			Size actualSize = new Size();
			TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(visual.ToEnumerable(), () =>
			{
				EnsureVisuals(visual.ToEnumerable());

				actualSize = new Size(visual.ActualWidth, visual.ActualHeight);
			});

			return actualSize;
		}

		private static bool IsUnderGuidelinePanel(FrameworkElement visual)
		{
			// Only a parent that is a FrontPanelCanvas counts as a guideline panel; a null parent
			// yields false.
			return VisualTreeWalker.GetParent(visual).AsFrameworkElement is FrontPanelCanvas;
		}

		private static double GetLeft(FrameworkElement visual)
		{
			FrameworkElement parent = VisualTreeWalker.GetParent(visual).AsFrameworkElement;

			// The position is relative to the immediate parent, not to the panel or window.
			var point = visual.TranslatePoint(new Point(0, 0), parent);
			return point.X;
		}

		private static double GetTop(FrameworkElement visual)
		{
			FrameworkElement parent = VisualTreeWalker.GetParent(visual).AsFrameworkElement;

			var point = visual.TranslatePoint(new Point(0, 0), parent);
			return point.Y;
		}

		/// <summary>
		/// Making the partially visible controls visible first.
		/// </summary>
		protected void TemporarilyMakeCollapsedPartsHiddenAndPerformOperations(IEnumerable<UIElement> visuals, Action action)
		{
			bool isProxiedObjectCollapsed = ((FrameworkElement)ProxiedObject).Visibility == Visibility.Collapsed;
			// There are few cases where label can also be collapsed with control, See DE10076 for more details.
			UIElement label = AttachedFrontPanelControlLabelManager.GetLabel((UIElement)ProxiedObject);
			// store this local to avoid casting multiple times.
			FrameworkElement labelElement = (FrameworkElement)label;
			// A control may have no label, and then only the control's own visibility is adjusted.
			bool isLabelCollapsed = labelElement == null ? false : labelElement.Visibility == Visibility.Collapsed;
			// The finally block restores Collapsed even if the action throws, so a failed
			// measurement never leaves parts visible.
			try
			{
				if (isProxiedObjectCollapsed)
				{
					ChangeVisibilityOfVisual(ProxiedObject, Visibility.Hidden);
				}
				if (isLabelCollapsed)
				{
					ChangeVisibilityOfVisual(label, Visibility.Hidden);
				}
				action();
			}
			finally
			{
				if (isProxiedObjectCollapsed)
				{
					ChangeVisibilityOfVisual(ProxiedObject, Visibility.Collapsed);
				}
				if (isLabelCollapsed)
				{
					ChangeVisibilityOfVisual(label, Visibility.Collapsed);
				}
			}
		}

		private void ChangeVisibilityOfVisual(DependencyObject visual, Visibility newVisibility)
		{
			((FrameworkElement)visual).SetCurrentValue(UIElement.VisibilityProperty, newVisibility);
		}

		/// <summary>
		/// Forces the visual tree for the specified visuals to be constructed.
		/// </summary>
		protected void EnsureVisuals(IEnumerable<UIElement> visuals)
		{
			UIElement mostAncestralVisual = VisualTreeWalker.GetCommonVisualAncestor(visuals.WhereNotNull().Select(PlatformVisual.CastToVisual)).AsUIElement;

			// Check the parent of the most ancestral visual for visuals that are collapsed but not represented in the visual tree.
			if (mostAncestralVisual == null)
			{
				throw new NIErrorException(NIError.NoSpecifiedCommonAncestors);
			}
			else if (visuals.Contains(mostAncestralVisual))
			{
				mostAncestralVisual = VisualTreeWalker.GetParent(mostAncestralVisual).AsUIElement;
			}

			// Even if the visuals are not collapsed, we want their measures and arrangements to be valid if at all possible
			// if not, they will be improperly offset.
			if (visuals.All(v => v.IsMeasureValid) && mostAncestralVisual.IsArrangeValid)
			{
				return;
			}

			// A missing renderer export gives null here and leads to a null reference on the next
			// line.
			IVisualRenderer visualRenderer = Host.GetSharedExportedValueOrDefault<IVisualRenderer>();

			visualRenderer.EnsureVisual(mostAncestralVisual);
		}

		protected virtual ResizingMode ResizingMode
		{
			get
			{
				return ResizingMode.Any;
			}
		}
	}
}
