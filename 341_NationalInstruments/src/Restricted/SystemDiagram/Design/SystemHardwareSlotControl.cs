/*
 * A WPF user control for a hardware slot that passes add-button clicks and hover changes to a
 * shared diagram view model. The constructor has to run InitializeComponent before the button
 * exists and can be given the view model. The hover flag is set on enter and cleared on leave.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	internal partial class SystemHardwareSlotControl : UserControl
	{
		public SystemHardwareSlotControl(SystemHardwareDiagramViewModel diagramViewModel)
		{
			DiagramViewModel = diagramViewModel;
			// DataContext is assigned before InitializeComponent so the markup's bindings start
			// out against the diagram view model.
			this.DataContext = diagramViewModel;
			this.InitializeComponent();
			// _addButton exists only after InitializeComponent, so this must follow it.
			ViewModelBase.SetViewModel(_addButton, DiagramViewModel);
		}

		internal SystemHardwareDiagramViewModel DiagramViewModel { get; }

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void AddButton_Click(object sender, RoutedEventArgs e)
		{
			DiagramViewModel.OpenContextPopup();
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void AddButton_MouseEnter(object sender, MouseEventArgs e)
		{
			HandleMouseEnter();
		}

		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "This method is called by the UI, so casing has to be preserved.")]
		private void AddButton_MouseLeave(object sender, MouseEventArgs e)
		{
			DiagramViewModel.AddButtonHover = false;
		}

		/// <summary>
		/// Also callable from outside the control to set the add-button hover flag without a mouse
		/// event.
		/// </summary>
		internal void HandleMouseEnter()
		{
			DiagramViewModel.AddButtonHover = true;
		}
	}
}
