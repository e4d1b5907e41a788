using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Core;


namespace NationalInstruments.Controls
{
	/// <summary>
	/// A dialog box used to edit the GradientBrush.
	/// </summary>
	[CLSCompliant(false)]
	public class GradientEditorDialog : BaseWindow
	{
		/// <summary>Identifies the <see cref="SelectedBrush"/> dependency property.</summary>
		public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register(
			"SelectedBrush", typeof(GradientBrush), typeof(GradientEditorDialog), new PropertyMetadata((GradientBrush)null));

		/// <summary>
		/// Gets or sets the final color from the <see cref="GradientEditor"/> control.
		/// </summary>
		public GradientBrush SelectedBrush
		{
			get { return (GradientBrush)GetValue(SelectedBrushProperty); }
			set { SetValue(SelectedBrushProperty, value); }
		}

		static GradientEditorDialog()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GradientEditorDialog), new FrameworkPropertyMetadata(typeof(GradientEditorDialog)));
		}

		/// <summary>
		/// Initializes the Gradient Editor Dialog.
		/// </summary>
		public GradientEditorDialog()
			: base()
		{
			// A single handler on the window catches Click events that bubble up from any button
			// in the template. The buttons are told apart by name.
			AddHandler(Button.ClickEvent, new RoutedEventHandler(OnButtonClicked));
		}

		private void OnButtonClicked(object sender, RoutedEventArgs e)
		{
			var button = e.OriginalSource as Button;
			if (button == null)
			{
				return;
			}

			if (button.Name == "PART_OkButton")
			{
				// Setting DialogResult to true tells the ShowDialog caller to read SelectedBrush.
				// Cancel returns false.
				DialogResult = true;
				Close();
			}
			else if(button.Name == "PART_CancelButton")
			{
				DialogResult = false;
				Close();
			}
		}
	}
}
