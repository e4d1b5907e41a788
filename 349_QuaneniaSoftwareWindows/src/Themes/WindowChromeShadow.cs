using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Interop;



namespace QuaneniaSoftware.Windows.Themes
{
	/// <summary>
	/// Represents a shadow for a primary window that has no chrome.
	/// </summary>
	internal class WindowChromeShadow : Window
	{
		private DropShadowChrome dropShadow;
		/// <summary>
		/// Both the idle shadow and the active tint use alpha 24. Only the RGB is taken from the
		/// border brush.
		/// </summary>
		private Color defaultDropShadowColor = Color.FromArgb(24, 0, 0, 0);
		private IntPtr shadowHandle;
		private Window primaryWindow;
		private IntPtr primaryWindowHandle;
		/// <summary>
		/// One size drives the margin, thickness, Z offset, window offset, clip inset and resize
		/// hit band. For example, a primary at Left 100 and Width 800 gives a shadow at Left 91 and
		/// Width 818.
		/// </summary>
		private const int BorderSize = 9;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WindowChromeShadow"/> class.
		/// </summary>
		/// <param name="primaryWindow">The primary window.</param>
		/// <exception cref="ArgumentNullException"><paramref name="primaryWindow"/> is <see langword="null"/>.</exception>
		public WindowChromeShadow(Window primaryWindow)
		{
			if (primaryWindow == null)
				throw new ArgumentNullException("primaryWindow");
			// The binding set here raises OnPropertyChanged before dropShadow exists.
			// UpdateDropShadowAppearance returns early in that case, so line 55 applies the first
			// colour.
			this.AttachToPrimaryWindow(primaryWindow);
			
			this.dropShadow = this.CreateDropShadow();
			
			this.AllowsTransparency = true;
			this.Background = Brushes.Transparent;
			this.Content = this.dropShadow;
			this.ForceCursor = true;
			this.ShowActivated = false;
			this.ShowInTaskbar = false;
			this.Title = "QuaneniaWindowChromeShadow";
			this.WindowStartupLocation = WindowStartupLocation.Manual;
			this.WindowStyle = WindowStyle.None;

			this.UpdateDropShadowAppearance();
			this.Reposition();
			this.UpdateVisibility();
			this.UpdateZOrder();
			// This runs again after pending layout so SizeToContent windows report their final
			// size. It only runs if the primary is still attached by then.
			this.RepositionIfSizeToContentActive();
		}
		
		/// <summary>
		/// Attaches to the primary window.
		/// </summary>
		/// <param name="newPrimaryWindow">The new primary window instance.</param>
		private void AttachToPrimaryWindow(Window newPrimaryWindow)
		{
			this.primaryWindow = newPrimaryWindow;
			// The primary may have no HWND yet. The handle is fetched lazily by
			// EnsurePrimaryWindowHandle.
			this.primaryWindowHandle = IntPtr.Zero;
			
			this.primaryWindow.Activated += this.OnPrimaryWindowIsActiveChanged;
			this.primaryWindow.Closed += this.OnPrimaryWindowClosed;
			this.primaryWindow.Deactivated += this.OnPrimaryWindowIsActiveChanged;
			this.primaryWindow.IsVisibleChanged += this.OnPrimaryWindowIsVisibleChanged;
			this.primaryWindow.LocationChanged += this.OnPrimaryWindowLocationChanged;
			this.primaryWindow.SizeChanged += this.OnPrimaryWindowSizeChanged;
			this.primaryWindow.StateChanged += this.OnPrimaryWindowStateChanged;
			
			var newBinding = new Binding() { Source = this.primaryWindow, Path = new PropertyPath(Control.BorderBrushProperty), Mode = BindingMode.OneWay };
			this.SetBinding(Control.BorderBrushProperty, newBinding);
		}
		
		/// <summary>
		/// Creates the drop shadow.
		/// </summary>
		private DropShadowChrome CreateDropShadow()
		{
			return new DropShadowChrome()
			{
				BorderThickness = new Thickness(BorderSize),
				Color = this.defaultDropShadowColor,
				CornerRadius = new CornerRadius(6),
				IsHitTestVisible = false,
				Margin = new Thickness(BorderSize),
				XOffset = 0,
				YOffset = 0,
				ZOffset = BorderSize
			};
		}
		
		/// <summary>
		/// Detachs from the primary window.
		/// </summary>
		private void DetachFromPrimaryWindow()
		{
			if (this.primaryWindow != null)
			{
				BindingOperations.ClearBinding(this, Control.BorderBrushProperty);
				
				this.primaryWindow.Activated -= this.OnPrimaryWindowIsActiveChanged;
				this.primaryWindow.Closed -= this.OnPrimaryWindowClosed;
				this.primaryWindow.Deactivated -= this.OnPrimaryWindowIsActiveChanged;
				this.primaryWindow.IsVisibleChanged -= this.OnPrimaryWindowIsVisibleChanged;
				this.primaryWindow.LocationChanged -= this.OnPrimaryWindowLocationChanged;
				this.primaryWindow.SizeChanged -= this.OnPrimaryWindowSizeChanged;
				this.primaryWindow.StateChanged -= this.OnPrimaryWindowStateChanged;
				
				this.primaryWindow = null;
				this.primaryWindowHandle = IntPtr.Zero;
			}
		}
		
		/// <summary>
		/// Ensures a valid primary window handle.
		/// </summary>
		private void EnsurePrimaryWindowHandle()
		{
			// The handle stays zero until the primary's source exists, so each call retries until
			// one is obtained.
			if ((this.primaryWindowHandle == IntPtr.Zero) && (this.primaryWindow != null))
				this.primaryWindowHandle = new WindowInteropHelper(this.primaryWindow).Handle;
		}
		
		/// <summary>
		/// Performs a hit test using the specified location.
		/// </summary>
		/// <param name="location">The location.</param>
		/// <returns>The resize operation.</returns>
		private ResizeOperation HitTest(Point location)
		{
			bool supportedResizeMode = false;
			if (this.primaryWindow != null)
			{
				ResizeMode resizeMode = this.primaryWindow.ResizeMode;
				// Resizing from the shadow is offered only for resizable windows in the Normal
				// state. Maximized and minimized windows never show resize cursors.
				if ((resizeMode == ResizeMode.CanResize) || (resizeMode == ResizeMode.CanResizeWithGrip))
					supportedResizeMode = this.primaryWindow.WindowState == WindowState.Normal;
			}
			
			if (supportedResizeMode)
			{
				Rect rect = new Rect(0, 0, this.ActualWidth, this.ActualHeight);
				Thickness resizableBorderThickness = new Thickness(BorderSize); 
				return NativeMethods.HitTest(rect, resizableBorderThickness, location);
			}
			
			return ResizeOperation.None;
		}
		
		/// <summary>
		/// Called when the primary window is closed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPrimaryWindowClosed(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Called when the active state of the primary window changes.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPrimaryWindowIsActiveChanged(object sender, EventArgs e)
		{
			this.UpdateDropShadowAppearance();
			this.UpdateZOrder();
		}
		
		/// <summary>
		/// Called when the visibility changes on the primary window.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPrimaryWindowIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			this.UpdateVisibility();
		}
		
		/// <summary>
		/// Called when the location changes on the primary window.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPrimaryWindowLocationChanged(object sender, EventArgs e)
		{
			this.Reposition();
		}
		
		/// <summary>
		/// Called when the size changes on the primary window.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPrimaryWindowSizeChanged(object sender, SizeChangedEventArgs e)
		{
			this.Reposition();
		}
		
		/// <summary>
		/// Called when the state transitions on the primary window.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void OnPrimaryWindowStateChanged(object sender, EventArgs e)
		{
			this.UpdateVisibility();
			// Z-order is re-applied on restore only when the primary owns windows. Other state
			// changes only affect visibility.
			if ((this.primaryWindow != null) && (this.primaryWindow.OwnedWindows.Count > 0) && (this.primaryWindow.WindowState == WindowState.Normal))
				this.UpdateZOrder();
		}
		
		/// <summary>
		/// Repositions the shadow window.
		/// </summary>
		private void Reposition()
		{
			if (this.primaryWindow != null)
			{
				// Z-order is re-applied on every move or resize so the shadow stays directly
				// behind the primary.
				UpdateZOrder();

				// ActualWidth is 0 before the first layout, so the requested Width is used until
				// then.
				double currentWidth = (this.primaryWindow.ActualWidth > 0 ? this.primaryWindow.ActualWidth : this.primaryWindow.Width);
				double currentHeight = (this.primaryWindow.ActualHeight > 0 ? this.primaryWindow.ActualHeight : this.primaryWindow.Height);

				this.Left = this.primaryWindow.Left - BorderSize;
				this.Top = this.primaryWindow.Top - BorderSize;

				this.Width = currentWidth + 2 * BorderSize;
				this.Height = currentHeight + 2 * BorderSize;

				this.UpdateClip();
			}
		}

		/// <summary>
		/// Repositions the shadow window if the primary window is in normal state and SizeToContent is enabled.
		/// 
		/// Some window content (such as the bottom section that contains tips) needs to be laid out before
		/// repositioning the shadow window.
		/// </summary>
		private void RepositionIfSizeToContentActive()
		{
			this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
			{
				if (this.primaryWindow != null)
				{
					if ((this.primaryWindow.WindowState == WindowState
							.Normal) && (this.primaryWindow.SizeToContent != SizeToContent.Manual))
					{
						this.Reposition();
					}
				}
			}));
		}
		
		/// <summary>
		/// Updates the clip.
		/// </summary>
		private void UpdateClip()
		{
			// This excludes the area covered by the primary so only the 9-pixel frame is drawn.
			// For example, with Width 818 the hole is 799 wide at offset 9.
			this.Clip = new CombinedGeometry(
				GeometryCombineMode.Exclude, 
				new RectangleGeometry(new Rect(0, 0, this.Width, this.Height)), 
				// NOTE: We need to inset by 1 more pixel here because WPF rounds rendering sizes, which can result in a fractional value (e.g. sizes of 404.78 rendered as 405)
				new RectangleGeometry(new Rect(BorderSize, BorderSize, Math.Max(0, this.Width - (BorderSize * 2) - 1), Math.Max(0, this.Height - (BorderSize * 2) - 1)))
			);
		}
		
		/// <summary>
		/// Updates the drop shadow appearance.
		/// </summary>
		private void UpdateDropShadowAppearance()
		{
			if (this.dropShadow == null)
				return;

			bool isPrimaryWindowActive = (this.primaryWindow != null) && (this.primaryWindow.IsActive);

			Color color = defaultDropShadowColor;
			if (isPrimaryWindowActive)
			{
				SolidColorBrush solidColorBrush = this.BorderBrush as SolidColorBrush;
				if (solidColorBrush != null)
					color = Color.FromArgb(defaultDropShadowColor.A, solidColorBrush.Color.R, solidColorBrush.Color.G, solidColorBrush.Color.B);
			}

			// Assigning only on change avoids a redundant property change on every activation.
			if (this.dropShadow.Color != color)
				this.dropShadow.Color = color;
		}

		/// <summary>
		/// Updates the visibility.
		/// </summary>
		private void UpdateVisibility()
		{
			if (this.primaryWindow != null)
			{
				if (this.primaryWindow.IsVisible)
				{
					// The shadow is shown only while the primary is visible and Normal. Minimized
					// and maximized states hide it.
					switch (this.primaryWindow.WindowState)
					{
						case WindowState.Normal:
							if (!this.IsVisible)
								this.Show();
							break;
						default:
							if (this.IsVisible)
								this.Hide();
							break;
					}
				}
				else
				{
					if (this.IsVisible)
						this.Hide();
				}
			}
		}

		/// <summary>
		/// Updates the z-order.
		/// </summary>
		private void UpdateZOrder()
		{
			EnsurePrimaryWindowHandle();
			
			// The shadow mirrors the primary's owner so both stack within the same owner group.
			if ((this.primaryWindow != null) && (this.Owner != this.primaryWindow.Owner))
				this.Owner = this.primaryWindow.Owner;
			
			// Native reordering is skipped until both HWNDs exist. The shadow's handle is set in
			// OnSourceInitialized.
			if ((this.primaryWindowHandle != IntPtr.Zero) && (this.shadowHandle != IntPtr.Zero))
				NativeMethods.UpdateZOrderBehind(this.primaryWindowHandle, this.shadowHandle);
		}
		
		/// <summary>
		/// The window procedure (WndProc) used to hook the native window handle.
		/// </summary>
		private IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
		{
			const int WA_INACTIVE = 0;
			const int WM_SHOWWINDOW = 0x0018;
			
			switch (msg)
			{
				case NativeMethods.WM_ACTIVATE:
					// The shadow should not keep activation. Only activation messages are acted
					// on, not deactivation.
					if (wParam.ToInt32() != WA_INACTIVE)
					{
						// If the window we were asked to activate cannot be activated ...
						if (!NativeMethods.ActivateWindowByHandle(lParam))
						{
							// ... then take other measures to bring this window to the foreground
							if ((this.primaryWindow != null) && (this.primaryWindow.IsVisible))
								this.primaryWindow.Activate();
						}
					}
					break;
				case NativeMethods.WM_MOUSEACTIVATE:
					// Clicks on the shadow must not activate it, so focus and stacking stay with
					// the primary.
					return NativeMethods.WmMouseActivate_NoActivate(ref handled);
				case WM_SHOWWINDOW:
					// Check whether the window is being shown
					if (wParam.ToInt32() == 1)
						this.UpdateZOrder();
					break;
			}
			
			return IntPtr.Zero;
		}
		
		#region Event Handlers

		/// <summary>
		/// Called when the window is closed.
		/// </summary>
		/// <param name="e">The <see cref="T:System.EventArgs" /> that contains the event data.</param>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			// Detaching after close removes the event handlers, so later primary events no longer
			// reach this closed window.
			this.DetachFromPrimaryWindow();
		} 

		/// <summary>
		/// Called when the left mouse button is pressed down.
		/// </summary>
		/// <param name="e">The mouse event arguments.</param>
		protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);

			// Without the primary's HWND no resize or double-click can be forwarded, so clicks are
			// ignored.
			if ((e != null) && (this.primaryWindowHandle != IntPtr.Zero))
			{
				switch (e.ClickCount)
				{
					// Single left-click
					case 1:
						Point location = e.GetPosition(this);
						ResizeOperation resizeOperation = this.HitTest(location); 
						if (resizeOperation != ResizeOperation.None)
						{
							// The resize cursor is forced on the primary while the operation runs.
							// The previous cursor and ForceCursor are restored once
							// StartResizeOperation returns.
							this.Cursor = NativeMethods.GetCursor(resizeOperation);
							Cursor oldCursor = this.primaryWindow.Cursor; 
							this.primaryWindow.Cursor = this.Cursor;
							this.primaryWindow.ForceCursor = true; 
							NativeMethods.StartResizeOperation(this.primaryWindowHandle, resizeOperation);
							this.Cursor = null;
							this.primaryWindow.ForceCursor = false;
							this.primaryWindow.Cursor = oldCursor;
						}
						break;
					
					// Double left-click
					case 2:
						// A double-click on the edge is forwarded to the primary as a non-client
						// double-click. It is ignored outside the resize band.
						Point location2 = e.GetPosition(this);
						ResizeOperation resizeOperation2 = this.HitTest(location2);
						if (resizeOperation2 != ResizeOperation.None)
							NativeMethods.NotifyNonClientDoubleClick(this.primaryWindowHandle, resizeOperation2);
						break;
				}
			}
		}
		
		/// <summary>
		/// Called when the mouse cursor moves.
		/// </summary>
		/// <param name="e">The event argument.</param>
		protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
		{
			base.OnMouseMove(e);
			
			if (e != null)
			{
				Point location = e.GetPosition(this); 
				ResizeOperation resizeOperation = this.HitTest(location); 
				// GetCursor is called for every move, including ResizeOperation.None, so the
				// cursor resets once the pointer leaves the band.
				this.Cursor = NativeMethods.GetCursor(resizeOperation);
			}
		}
		
		/// <summary>
		/// Handles a change to a dependency property on this element.
		/// </summary>
		/// <param name="e">Event data that describes the property that changed, as well as old and new values.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// The bound border brush changes whenever the primary's changes, which re-tints the
			// shadow while active.
			if (e.Property == Control.BorderBrushProperty)
				this.UpdateDropShadowAppearance();
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Window.SourceInitialized" /> event.
		/// </summary>
		/// <param name="e">Arguments of the event being raised.</param>
		protected override void OnSourceInitialized(EventArgs e)
		{
			base.OnSourceInitialized(e);
			
			// The HWND exists only from this point on. Earlier UpdateZOrder calls skip the native
			// reorder.
			this.shadowHandle = new WindowInteropHelper(this).Handle;
			if (this.shadowHandle != IntPtr.Zero)
			{
				NativeMethods.ApplyToolWindowExStyle(this.shadowHandle);
				
				// Add a hook to the already-created window so we can intercept Windows messages
				HwndSource windowSource = HwndSource.FromHwnd(this.shadowHandle);
				// The hook is added here because the HwndSource is created only once the window's
				// source is initialized.
				windowSource.AddHook(new HwndSourceHook(this.WindowProc));
			}
		}
		
		#endregion
	} 
}
