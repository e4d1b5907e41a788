namespace NationalInstruments.SourceModel.Designer
{
	#region Using directives

	using System;
	using System.Windows.Controls;
	using System.Windows;
	using System.Windows.Media;

	using NationalInstruments.SourceModel.Modeling;

	#endregion

	/// <summary>
	/// A TextEditor that uses the Content property of a ContentControl 
	/// (Button, Expander, Label, CheckBox, ToggleButton, RadioButton) in conjunction 
	/// with the ITextEditable service.
	/// </summary>
	public class ContentControlTextEditor : TextEditor
	{
		/// <summary>
		/// Initializes a new instance of the ContentControlTextEditor class.
		/// </summary>
		/// <param name="textEditable">ITextEditable instance for the TextEditor to use.</param>
		/// <param name="adornedElement">ContentControl within textEditable that has the TextProperty (Content).</param>
		public ContentControlTextEditor(ITextEditable textEditable, ContentControl adornedElement)
			: base(textEditable, adornedElement)
		{
		}

		/// <summary>
		/// The text as defined by the FrameworkElement.
		/// </summary>
		protected override string AdornedElementText
		{
			get
			{
				// Non-string content such as a nested element is treated as empty text.
				if (this.Control.Content != null && this.Control.Content is String)
				{
					return this.Control.Content as String;
				}
				return String.Empty;
			}
		}

		/// <summary>
		/// Gets the ContentControl of the FrameworkElement being edited.
		/// </summary>
		protected ContentControl Control
		{
			get
			{
				return AdornedElement as ContentControl;
			}
		}

		/// <summary>
		/// Begins the editing operation.
		/// </summary>
		public override void BeginEdit()
		{
			base.BeginEdit();
			AdornedElementForeground = this.Control.Foreground;
			// Records whether Foreground was set locally, so FinishEdit restores a local value or
			// clears it back to inherited or styled.
			AdornedElementForegroundSet = Control.ReadLocalValue(System.Windows.Controls.Control.ForegroundProperty) != DependencyProperty.UnsetValue;
			// Hides the control's own text so only the overlay TextBox is seen while editing.
			this.Control.Foreground = Brushes.Transparent;
		}

		/// <summary>
		/// Finishes the edit on an element.
		/// </summary>
		public override void FinishEdit()
		{
			base.FinishEdit();
			if (AdornedElementForegroundSet)
			{
				Control.Foreground = AdornedElementForeground;
			}
			else
			{
				Control.ClearValue(System.Windows.Controls.Control.ForegroundProperty);
			}
		}

		/// <summary>
		/// Customizes the text (foreground, etc) of the given TextBox to match that
		/// of overlaying text currently.
		/// </summary>
		/// <param name="box">TextBox to customize.</param>
		public override void CustomizeTextBox(TextBox box)
		{
			box.FontSize = this.Control.FontSize;
			box.FontFamily = this.Control.FontFamily;
			// Keeps an empty box wide enough to click and type in.
			box.MinWidth = 14;
			box.HorizontalAlignment = this.Control.HorizontalContentAlignment;
			box.VerticalAlignment = this.Control.VerticalContentAlignment;
			// Called last so the base, and then TextEditable, can override the settings made here.
			base.CustomizeTextBox(box);
		}

		/// <summary>
		/// Gets the name of the property that is exposed for editing.
		/// </summary>
		/// <returns>"Content".</returns>
		protected override String GetPropNameForElement()
		{
			return "Content";
		}

		/// <summary>
		/// When a transaction isn't available, call this to set the text.
		/// </summary>
		/// <param name="value">The text to set.</param>
		protected override void ManuallySetText(string value)
		{
			Control.Content = value;
		}
	}
}
