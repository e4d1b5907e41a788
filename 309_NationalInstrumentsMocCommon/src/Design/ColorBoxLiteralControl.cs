using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// Color box control for use on a diagram.
	/// </summary>
	public class ColorBoxLiteralControl : LVColorBox
	{
		/// <summary>
		/// Identifies the ForegroundImage dependency property
		/// </summary>
		public static readonly DependencyProperty ForegroundImageProperty =
			DependencyProperty.Register(
			"ForegroundImage", 
			typeof(NineGridData),
			typeof(ColorBoxLiteralControl),
			null);

		/// <summary>
		/// Identifies the TypeDefinitionImageData dependency property
		/// </summary>
		public static readonly DependencyProperty TypeDefinitionImageDataProperty =
			DependencyProperty.Register(
			"TypeDefinitionImageData",
			typeof(NineGridData),
			typeof(ColorBoxLiteralControl),
			null);

		/// <summary>
		/// Creates a new instance of ColorBoxLiteralControl
		/// </summary>
		public ColorBoxLiteralControl()
		{
			DefaultStyleKey = typeof(ColorBoxLiteralControl);
			// Built in the constructor so the foreground is set before any brush change. Later
			// changes replace it with a new instance.
			ForegroundImage = new ColorLiteralForegroundData(this, ForegroundResourcePath);
			TypeDefinitionImageData = new SimpleResourceImageData("Resources/TypeDef_Source");
		}

		/// <summary>
		/// The Foreground Image.
		/// </summary>
		public NineGridData ForegroundImage
		{
			get { return (NineGridData)GetValue(ForegroundImageProperty); }
			set { SetValue(ForegroundImageProperty, value); }
		}

		/// <summary>
		/// The TypeDefinition Image.
		/// </summary>
		public NineGridData TypeDefinitionImageData
		{
			get { return (NineGridData)GetValue(TypeDefinitionImageDataProperty); }
			set { SetValue(TypeDefinitionImageDataProperty, value); }
		}

		private bool _showNub = true;

		/// <summary>
		/// Whether to show the orientation nub.
		/// </summary>
		public bool ShowNub  
		{
			get { return _showNub; }
			set 
			{ 
				_showNub = value; 
				// A new instance is assigned so the ForegroundImage change notifies bindings and
				// the view redraws. The resource path stays the same.
				ForegroundImage = new ColorLiteralForegroundData(this, ForegroundResourcePath);
			}
		}

		/// <summary>
		/// Called when the Brush changes.
		/// </summary>
		protected override void OnBrushChanged()
		{
			base.OnBrushChanged();
			// Rebuilt after every brush change so the picker's foreground image follows the chosen
			// colour.
			ForegroundImage = new ColorLiteralForegroundData(this, ForegroundResourcePath);
		}

		private string ForegroundResourcePath => "Resources/Diagram/Nodes/ColorPickerConstant";
		
		private sealed class ColorLiteralForegroundData: SimpleResourceImageData
		{
			private readonly ColorBoxLiteralControl _view;

			public ColorLiteralForegroundData(ColorBoxLiteralControl view, string path): base(path)
			{
				_view = view;
			}

			public override PlatformBrush ResolveBrush(string color)
			{
				// The "SelectedColor" placeholder resolves to the control's current brush when it
				// is drawn. All other names fall back to normal resolution.
				if (color == "SelectedColor")
				{
					return _view.Brush;
				}
				
				return base.ResolveBrush(color);
			}
		}
	}
}
