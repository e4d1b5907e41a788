using System;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// A SystemHardwareItemDiagram Control
	/// </summary>
	public class SystemHardwareItemDiagramControl : SystemDiagramControl
	{
		/// <summary>
		/// Initializes a new instance of the SystemHardwareItemDiagramControl class.
		/// </summary>
		public SystemHardwareItemDiagramControl()
		{
		}

		/// <summary>
		/// Raises the Initialized event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnInitialized(EventArgs e)
		{
			// Binds only when no view model is set yet, so one assigned earlier is kept. A
			// DataContext of another type passes null.
			if (HardwareDiagramViewModel is null)
			{
				// Bind the DiagramControl to the ViewModel provided as data context.
				BindToElement(DataContext as SystemHardwareDiagramViewModel);
			}
			// Called after binding, so Initialized handlers already see the bound view model.
			base.OnInitialized(e);
		}

		/// <summary>
		/// Gets the diagram view model.
		/// </summary>
		internal SystemHardwareDiagramViewModel HardwareDiagramViewModel => ViewModel as SystemHardwareDiagramViewModel;
	}
}
