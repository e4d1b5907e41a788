using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a gradient stop control.
	/// </summary>
	[TemplatePart(Name = "PART_Preview", Type = typeof(Border))]
	[TemplatePart(Name = "PART_RibbonColorPickerItem", Type = typeof(ColorPicker))]
	[TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
	public class GradientStopControl : ContentControl
	{
		/// <summary>
		/// The Color property.
		/// </summary>
		public static readonly DependencyProperty ColorProperty = 
			DependencyProperty.Register("Color", typeof(Color), typeof(GradientStopControl), 
				new PropertyMetadata(default(Color), (s, e) => ((GradientStopControl)s).OnColorChanged()));

		/// <summary>
		/// The IsDropDownOpen property.
		/// </summary>
		public static readonly DependencyProperty IsDropDownOpenProperty =
			DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(GradientStopControl),
				new PropertyMetadata(false, (s, e) => ((GradientStopControl)s).OnIsDropDownOpenChanged()));

		/// <summary>
		/// The Offset property.
		/// </summary>
		public static readonly DependencyProperty OffsetProperty =
			DependencyProperty.Register("Offset", typeof(double), typeof(GradientStopControl), new PropertyMetadata(0.0));

		/// <summary>
		/// The SelectedBorderBrush property.
		/// </summary>
		public static readonly DependencyProperty SelectedBorderBrushProperty =
			DependencyProperty.Register("SelectedBorderBrush", typeof(Brush), typeof(GradientStopControl),
				new PropertyMetadata(Brushes.Transparent));

		/// <summary>
		/// The Stop property.
		/// </summary>
		public static readonly DependencyProperty StopProperty =
			DependencyProperty.Register("Stop", typeof(GradientStop), typeof(GradientStopControl), 
				new PropertyMetadata(null, (s, e) => ((GradientStopControl)s).OnStopChanged((GradientStop)e.OldValue, (GradientStop)e.NewValue)));

		/// <summary>
		/// Null when the parameterless constructor is used, so Delete in OnKeyDown only works for
		/// controls built with an editor.
		/// </summary>
		private readonly GradientStopsControl _editor;

		static GradientStopControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(GradientStopControl), new FrameworkPropertyMetadata(typeof(GradientStopControl)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GradientStopControl"/> class.
		/// </summary>
		public GradientStopControl()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GradientStopControl"/> class.
		/// </summary>
		/// <param name="editor">A GradientStopsControl.</param>
		/// <param name="stop">A GradientStop.</param>
		public GradientStopControl(GradientStopsControl editor, GradientStop stop)
			: this()
		{
			_editor = editor;
			Stop = stop;
		}

		/// <summary>
		/// Gets or sets the color.
		/// </summary>
		/// <value>
		/// The color.
		/// </value>
		public Color Color
		{
			get { return (Color)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is drop down open.
		/// </summary>
		/// <value>
		/// true if this instance is drop down open; otherwise, false.
		/// </value>
		public bool IsDropDownOpen
		{
			get { return (bool)GetValue(IsDropDownOpenProperty); }
			set { SetValue(IsDropDownOpenProperty, value); }
		}

		/// <summary>
		/// Gets or sets the offset.
		/// </summary>
		/// <value>
		/// The offset.
		/// </value>
		public double Offset
		{
			get { return (double)GetValue(OffsetProperty); }
			set { SetValue(OffsetProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selected border brush.
		/// </summary>
		/// <value>
		/// The selected border brush.
		/// </value>
		public Brush SelectedBorderBrush
		{
			get { return (Brush)GetValue(SelectedBorderBrushProperty); }
			set { SetValue(SelectedBorderBrushProperty, value); }
		}

		/// <summary>
		/// Click-tracking sentinel. (-1,-1) means no pending click. (-2,-2) marks that the
		/// drop-down just closed, so the next left press is taken as dismissal and does not start a
		/// drag or reopen it.
		/// </summary>
		private Point _mouseDownPosition = new Point(-1, -1);

		/// <summary>
		/// Gets or sets the stop.
		/// </summary>
		/// <value>
		/// The stop.
		/// </value>
		public GradientStop Stop
		{
			get { return (GradientStop)GetValue(StopProperty); }
			set { SetValue(StopProperty, value); }
		}

		private Border Preview { get; set; }

		private ColorPicker RibbonColorPickerItem { get; set; }

		private Popup Popup { get; set; }

		/// <summary>
		/// Builds the visual tree for the <see cref="T:NationalInstruments.Controls.GradientStopControl"/> control 
		/// when a new template is applied. 
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			Preview = GetTemplateChild("PART_Preview") as Border;
			RibbonColorPickerItem = GetTemplateChild("PART_RibbonColorPickerItem") as ColorPicker;
			Popup = GetTemplateChild("PART_Popup") as Popup;
			InitializeTemplateParts();
		}

		private void InitializeTemplateParts()
		{
			// Every part must be present, or no bindings are made and the control shows nothing
			// and edits nothing.
			if (Preview == null || RibbonColorPickerItem == null || OffsetProperty == null || Popup == null)
			{
				return;
			}

			Binding colorBinding = Create.Binding(this, ColorProperty);
			var previewBrush = new SolidColorBrush();
			BindingOperations.SetBinding(previewBrush, SolidColorBrush.ColorProperty, colorBinding);
			Preview.Background = previewBrush;

			// Seeds the picker before the bindings below exist, so the first SelectedColor it
			// reports matches the current Color.
			RibbonColorPickerItem.SelectedColor = Color;
			Binding selectedColorBinding = Create.Binding(RibbonColorPickerItem, ColorPicker.SelectedColorProperty);
			// Color follows the picker's SelectedColor, and the picker is bound two-way to
			// Stop.Color. A picker change therefore updates both the GradientStop and Color, and
			// through OnColorChanged it closes the popup.
			SetBinding(ColorProperty, selectedColorBinding);

			Binding stopColorBinding = Create.Binding(this, "Stop.Color", null, null, BindingMode.TwoWay);
			RibbonColorPickerItem.SetBinding(ColorPicker.SelectedColorProperty, stopColorBinding);

			Binding stopOffsetBinding = Create.Binding(this, "Stop.Offset", null, null, BindingMode.TwoWay);
			// Offset is two-way bound to Stop.Offset, so arrow keys and dragging move the
			// underlying GradientStop directly.
			SetBinding(OffsetProperty, stopOffsetBinding);

			Binding dropDownBinding = Create.Binding(this, IsDropDownOpenProperty, null, null, BindingMode.TwoWay);
			Popup.SetBinding(Popup.IsOpenProperty, dropDownBinding);
		}

		/// <summary>
		/// Picking a color closes the drop-down. This also fires when Color changes for other
		/// reasons, such as a new Stop.
		/// </summary>
		private void OnColorChanged()
		{
			if (Popup != null)
			{
				Popup.IsOpen = false;
			}
		}

		private void OnIsDropDownOpenChanged()
		{
			if (IsDropDownOpen)
			{
				// Capture moves from this control to the picker while it is open, so clicks
				// outside reach the picker rather than starting a drag here.
				this.ReleaseMouseCapture();
				if (RibbonColorPickerItem != null)
				{
					RibbonColorPickerItem.CaptureMouse();
				}
			}
			else
			{
				Focus();
				// Leaves the closed-popup marker so the press that dismissed the popup is not read
				// as a new click.
				_mouseDownPosition = new Point(-2,-2);
			}
		}

		private void OnStopChanged(GradientStop oldStop, GradientStop newStop)
		{
			if (newStop != null && !Equals(newStop, oldStop))
			{
				Color = newStop.Color;
				Offset = newStop.Offset;
			}
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.UIElement.KeyDown"/> event. This member overrides <see cref="M:System.Windows.UIElement.OnKeyDown(System.Windows.Input.KeyEventArgs)"/>.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (IsFocused)
			{
				switch (e.Key)
				{
					case Key.Up:
					case Key.Right:
						IsDropDownOpen = false;
						// Each key press moves the stop by 0.01 and clamps it to [0,1]. For
						// example, 0.995 goes to 1 instead of 1.005.
						Offset = Math.Min(1, Offset + 0.01f);
						e.Handled = true;
						break;

					case Key.Down:
					case Key.Left:
						IsDropDownOpen = false;
						Offset = Math.Max(0, Offset - 0.01f);
						e.Handled = true;
						break;

					case Key.Delete:
						// Ignored when _editor is null, as with the parameterless constructor.
						if (_editor != null)
						{
							IsDropDownOpen = false;
							_editor.DeleteStop(this);
							e.Handled = true;
						}
						break;
				}
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.UIElement.MouseDown"/> event. This member overrides <see cref="M:System.Windows.UIElement.OnMouseDown(System.Windows.Input.MouseButtonEventArgs)"/>.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			if (!e.Handled && !IsMouseCaptured && e.ChangedButton == MouseButton.Left)
			{
				e.Handled = true;
				Focus();
				// Compares against the -2 sentinel set when the drop-down closed. This press only
				// clears it.
				if (Math.Abs(_mouseDownPosition.X - -2) < double.Epsilon)
				{
					_mouseDownPosition = new Point(-1, -1);
				}
				else
				{
					_mouseDownPosition = e.GetPosition(this);
					// Capture starts only when the press lands inside the control's own bounds.
					if (_mouseDownPosition.X >= 0 && _mouseDownPosition.X <= RenderSize.Width 
						&& _mouseDownPosition.Y >= 0 && _mouseDownPosition.Y <= RenderSize.Height)
					{
						if (!Popup.IsOpen)
						{
							CaptureMouse();
						}
					}
				}
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.UIElement.MouseUp"/> event. This member overrides <see cref="M:System.Windows.UIElement.OnMouseUp(System.Windows.Input.MouseButtonEventArgs)"/>.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseUp(MouseButtonEventArgs e)
		{
			if (IsMouseCaptured)
			{
				ReleaseMouseCapture();
				// The drop-down opens only on a left release at exactly the press position. Any
				// mouse move resets _mouseDownPosition in OnMouseMove, so a drag never opens it.
				if (!e.Handled && e.GetPosition(this) == _mouseDownPosition && e.ChangedButton == MouseButton.Left)
				{
					IsDropDownOpen = true;
				}
				e.Handled = true;
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// Handles the <see cref="E:MouseMove" /> event.
		/// </summary>
		/// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Equals(Mouse.Captured, this) && _mouseDownPosition != e.GetPosition(this))
			{
				e.Handled = true;
				// Once a drag starts, the pending click is cancelled so the release cannot open
				// the drop-down.
				_mouseDownPosition = new Point(-1, -1);
				var parent = VisualParent as Grid;
				if (parent != null)
				{
					// Maps the pointer's X to an offset over the track, which is the parent width
					// minus one stop width, with the control centred on the pointer. Example:
					// parent 210, stop 10, pointer at 105 gives (105-5)/200 = 0.5. A parent no
					// wider than the stop makes the divisor zero or negative.
					Offset = Math.Max(0, Math.Min(1, (e.GetPosition(parent).X - ActualWidth/2)/(parent.RenderSize.Width - ActualWidth)));
				}
			}
		}

		/// <summary>
		/// Handles the VisualParentChanged event.
		/// </summary>
		/// <param name="oldParent">The old parent.</param>
		protected override void OnVisualParentChanged(DependencyObject oldParent)
		{
			base.OnVisualParentChanged(oldParent);
			var parent = VisualParent as Grid;
			if (parent != null)
			{
				// ActualWidth is needed for the margin binding, so it waits until the Grid has
				// loaded.
				if (!parent.IsLoaded)
				{
					parent.Loaded += ParentLoaded;
				}
				else
				{
					ParentLoaded(parent, new RoutedEventArgs());
				}
			}
		}

		private void ParentLoaded(object sender, RoutedEventArgs e)
		{
			var parent = sender as Grid;
			if (parent != null)
			{
				// Unsubscribes so the binding is set once per load, even when called directly.
				parent.Loaded -= ParentLoaded;
				var multiBinding = new MultiBinding
				{
					Converter = new OffsetToMarginMultiConverter(),
					ConverterParameter = this
				};
				Binding actualSizeBinding = Create.Binding(parent, ActualWidthProperty);
				multiBinding.Bindings.Add(actualSizeBinding);
				Binding offsetBinding = Create.Binding(this, OffsetProperty);
				multiBinding.Bindings.Add(offsetBinding);
				SetBinding(MarginProperty, multiBinding);
			}
		}

		private class OffsetToMarginMultiConverter : IMultiValueConverter
		{
			public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
			{
				// Falls back to Width before the first layout pass, when ActualWidth is still 0.
				var width = ((GradientStopControl) parameter).ActualWidth;
				if (width.IsExactly(0))
				{
					width = ((GradientStopControl) parameter).Width;
				}
				// The resulting left margin equals offset * (parentWidth - width). Example: parent
				// 210, width 10, offset 0.5 gives 0.5*210 - 5 - 0 = 100, which centres the stop
				// over the offset.
				double margin = (((double)values[1] - 0.5) * width) + width / 2;
				return new Thickness(((double)values[1] * (double)values[0]) - margin, 0, 0, 0);
			}

			public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
			{
				throw new NotSupportedException();
			}
		}
	}
}
