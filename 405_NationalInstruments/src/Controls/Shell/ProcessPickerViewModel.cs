using NationalInstruments.Core;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// This class is the view model for the <see cref="ProcessPickerControl"/> class.
	/// </summary>
	/// <seealso cref="NationalInstruments.Core.ViewModelBase" />
	public sealed class ProcessPickerViewModel : ViewModelBase
	{
		/// <summary>
		/// The crosshairs cursor
		/// </summary>
		private static readonly System.Windows.Input.Cursor CrosshairsCursor = Cursors.Cross;

		/// <summary>
		/// The current process
		/// </summary>
		private Process _currentProcess = Process.GetCurrentProcess();

		/// <summary>
		/// Overrides to allow the view model to register view-specific actions.
		/// </summary>
		/// <param name="view">The view to bind to. The view's <see cref="P:System.Windows.FrameworkElement.DataContext" /> will also
		/// reference this view model instance. If you override show call the base
		/// method of this class to for the view to bind to this view model properly.</param>
		public override void BindToView(PlatformVisual view)
		{
			base.BindToView(view);

			// ProcessPickerControl.ViewModel reads DataContext, so this assignment is what makes
			// it return this instance.
			view.DataContext = this;

			// Runs after base.BindToView because the handlers attach to View, which reads
			// base.View.
			RegisterEventHandlersOnView();
		}

		/// <summary>
		/// Gets the view.
		/// </summary>
		/// <value>
		/// The view.
		/// </value>
		public ProcessPickerControl View
		{
			get
			{
				return base.View.AsType<ProcessPickerControl>();
			}
		}

		/// <summary>
		/// Registers the event handlers on view.
		/// </summary>
		public void RegisterEventHandlersOnView()
		{
			View.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
			View.PreviewMouseLeftButtonUp += OnPreviewMouseLeftButtonUp;

		}

		/// <summary>
		/// Called to handle the preview mouse left button down to get started with process picking.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Capture keeps the button-up event coming to this button even when the pointer is
			// released over another application's window.
			View.CaptureMouse();
			View.Cursor = CrosshairsCursor;
			// Minimize our main window so that the user can see and pick the window of another process.
			NativeWindowMethods.ShowWindow(_currentProcess.MainWindowHandle, ShowWindowCommand.ShowMinimized);
			// Handled so the button's normal press handling does not run; the bound command runs
			// on release instead.
			e.Handled = true;
		}

		/// <summary>
		/// Called to handle the preview mouse left button up to get the process info of selected window.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
		private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			// Capture and cursor are reset first, so they are also reset when no window is found
			// under the pointer.
			StopProcessPicking();

			IntPtr handle = NationalInstruments.NativeMethods.GetWindowUnderMouse();

			// With no window under the pointer, the parameter is left unchanged and the command
			// does not run.
			if (handle == IntPtr.Zero)
			{
				NativeWindowMethods.ShowWindow(_currentProcess.MainWindowHandle, ShowWindowCommand.Restore);
				return;
			}

			// The parameter object comes from the control's constructor and is reused, so each
			// pick replaces the previous selection.
			WindowProcessInfo wpi = new WindowProcessInfo(handle);
			((View.CommandParameter as ProcessPickerCommandParameter)).SelectedWindowInfo = wpi;
			e.Handled = true;

			// Now that we've got our new command parameter with the process ID then execute the command the client bound to.
			CommandHelpers.ExecuteCommandSource(View);
			// The host window is restored only after the client's command has run.
			NativeWindowMethods.ShowWindow(_currentProcess.MainWindowHandle, ShowWindowCommand.Restore);
		}

		/// <summary>
		/// Stops the process picking and releases mouse capture.
		/// </summary>
		private void StopProcessPicking()
		{
			View.ReleaseMouseCapture();
			View.Cursor = Cursors.Arrow;
		}
	}
}
