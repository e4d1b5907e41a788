/*
 * A WPF user control that passes hover and click input from its add button and its hidden-software
 * element to a shared diagram view model. The view model holds the hover flags and carries out the
 * popup and table actions. The constructor must run InitializeComponent before the button can
 * receive the view model. The click helper for the hidden-software element is attached only when
 * the control loads.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	internal partial class SystemHardwareItemControl : UserControl
	{
		public SystemHardwareItemControl(SystemHardwareDiagramViewModel diagramViewModel)
		{
			// DataContext is set before InitializeComponent so the markup's bindings resolve
			// against the diagram view model from the start.
			DiagramViewModel = diagramViewModel;
			this.DataContext = diagramViewModel;
			this.InitializeComponent();
			// _addButton is created by InitializeComponent, so this call has to come after it; it
			// gives the button the same diagram view model.
			ViewModelBase.SetViewModel(_addButton, DiagramViewModel);
		}

		internal SystemHardwareDiagramViewModel DiagramViewModel { get; }

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void SystemHardwareItemGridControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Visibility is tested only once, on Loaded, so an element that becomes visible later
			// never gets a click helper; the is object test skips the case where the element is
			// absent.
			if (_hiddenSoftware is object && _hiddenSoftware.Visibility == Visibility.Visible)
			{
				// Clicks on the hidden-software element reach the view model only through this
				// helper's PerformClick event.
				var dragOrClickHelper = new DragOrClickHelper(_hiddenSoftware);
				dragOrClickHelper.PerformClick += Helper_PerformClick;
			}
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void Helper_PerformClick(object sender, System.EventArgs e) => DiagramViewModel.OnTableButtonClick();

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void HiddenSoftware_MouseLeave(object sender, MouseEventArgs e)
		{
			// This clears the hover flag that HiddenSoftware_MouseEnter sets.
			DiagramViewModel.HiddenSoftwareButtonHover = false;
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void HiddenSoftware_MouseEnter(object sender, MouseEventArgs e)
		{
			DiagramViewModel.HiddenSoftwareButtonHover = true;
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void AddButton_MouseEnter(object sender, MouseEventArgs e)
		{
			HandleMouseEnter();
		}

		/// <summary>
		/// Separate from the event handler, so code holding the control can raise the add-button
		/// hover state without a mouse event; AddButton_MouseLeave clears the flag again.
		/// </summary>
		internal void HandleMouseEnter()
		{
			DiagramViewModel.AddButtonHover = true;
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void AddButton_MouseLeave(object sender, MouseEventArgs e)
		{
			DiagramViewModel.AddButtonHover = false;
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			DiagramViewModel.OpenContextPopup();
		}
	}
}
