/*
 * Builds the edit box that the rename adorner lays over a document tab. It is a borderless text
 * box with a transparent background and transparent text, placed in the grid's stack panel. The
 * box starts with the given name and takes its layout and font from the tab's text block. The box
 * is exposed so the adorner can hook key and text events and read the typed name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.Shell.Restricted
{
	/// <summary>
	/// Draws a an edit box with a background that grows as needed.
	/// </summary>
	public partial class DocumentNameEditorVisual : Grid
	{
		private X3ThinTextBox _text;

		/// <summary>
		/// Constructor
		/// </summary>
		public DocumentNameEditorVisual(TextBlock source, string initialText)
		{
			// InitializeComponent has to run first, because it sets up the _stackPanel that the
			// text box is added to below.
			InitializeComponent();
			_text = new X3ThinTextBox();
			_text.Background = Brushes.Transparent;
			_text.Foreground = Brushes.Transparent;
			_text.BorderThickness = new Thickness(0);
			_stackPanel.Children.Add(_text);

			Initialize(source, initialText);
		}

		/// <summary>
		/// Provides access to the inner textbox
		/// </summary>
		internal X3ThinTextBox ThinTextBox
		{
			get
			{
				return _text;
			}
		}

		internal void Initialize(TextBlock source, string initialText)
		{
			// Alignment, wrapping and padding are copied once, so later changes on the source text
			// block are not followed here.
			_text.Text = initialText;
			_text.TextAlignment = source.TextAlignment;
			_text.TextWrapping = source.TextWrapping;
			_text.Padding = source.Padding;
			{
				// Each font property is bound with the text block as its source, so the box keeps
				// matching the tab text if its font changes while editing.
				Binding binding = new Binding("FontSize");
				binding.Source = source;
				_text.SetBinding(Control.FontSizeProperty, binding);
			}
			{
				Binding binding = new Binding("FontFamily");
				binding.Source = source;
				_text.SetBinding(Control.FontFamilyProperty, binding);
			}
			{
				Binding binding = new Binding("FontStretch");
				binding.Source = source;
				_text.SetBinding(Control.FontStretchProperty, binding);
			}
			{
				Binding binding = new Binding("FontStyle");
				binding.Source = source;
				_text.SetBinding(Control.FontStyleProperty, binding);
			}
			{
				Binding binding = new Binding("FontWeight");
				binding.Source = source;
				_text.SetBinding(Control.FontWeightProperty, binding);
			}
		}
	}
}
