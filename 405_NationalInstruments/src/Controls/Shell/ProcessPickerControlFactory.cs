using NationalInstruments.Core;
using NationalInstruments.Design;
using System;

namespace NationalInstruments.Controls.Shell
{
	/// <summary>
	/// This class is the process picker button factory that is used to create instances of <see cref="ProcessPickerControl"/>.
	/// </summary>
	/// <seealso cref="NationalInstruments.Design.ButtonBaseFactory{NationalInstruments.Design.ButtonFactory}" />
	public class ProcessPickerControlFactory : ButtonBaseFactory<ProcessPickerControlFactory>
	{
		/// <summary>
		/// Shared instance, built on first use, with CreateLabel turned off.
		/// </summary>
		private static readonly Lazy<ProcessPickerControlFactory> _forConfigurationPane = new Lazy<ProcessPickerControlFactory>(() =>
		{
			return new ProcessPickerControlFactory()
			{
				CreateLabel = false
			};
		});

		/// <summary>
		/// Gets the configuration pane.
		/// </summary>
		/// <value>
		/// The configuration pane.
		/// </value>
		public static ICommandVisualFactory ForConfigurationPane { get { return _forConfigurationPane.Value; } }

		/// <summary>
		/// Creates the visual.
		/// </summary>
		/// <returns></returns>
		protected override PlatformVisual CreateVisual()
		{
			// Create the button
			ProcessPickerControl button = ButtonBaseFactory<ButtonFactory>.CreateButton<ProcessPickerControl>(Large, RenderImageAsMask);

			// Create the view model and bind it to the control
			ProcessPickerViewModel viewModel = new ProcessPickerViewModel();
			// BindToView sets the button's DataContext to this view model and attaches its mouse
			// handlers, so the button's ViewModel property returns it.
			viewModel.BindToView(button);

			return button;
		}
	}
}
