using System.Windows;

namespace NationalInstruments.Controls
{
	// Written new (declared in no part): 362's switch model writes FalseContentVisibility as an attribute of the switch's
	// XAML and its view model sets it.
	public partial class Switch
	{
		/// <summary>
		/// Identifies the <see cref="FalseContentVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty FalseContentVisibilityProperty = DependencyProperty.Register(
			"FalseContentVisibility",
			typeof(Visibility),
			typeof(Switch),
			new PropertyMetadata(Visibility.Visible));

		/// <summary>
		/// Gets or sets the visibility of the switch's false content.
		/// </summary>
		public Visibility FalseContentVisibility
		{
			get { return (Visibility)GetValue(FalseContentVisibilityProperty); }
			set { SetValue(FalseContentVisibilityProperty, value); }
		}
	}
}
