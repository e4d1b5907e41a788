using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using System.Collections;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.LabVIEW;
using System.Windows.Interop;
using System.Windows.Controls.Primitives;
using NationalInstruments.Restricted;
using System.Diagnostics.CodeAnalysis;

using LocalizationHelpers = NationalInstruments.Controls.Internal.LocalizationHelpers;
namespace NationalInstruments.Controls
{
	/// <summary>
	/// The color picker control allows users to select a color.
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "The ColorPicker requires more than 80 connections to classes to perform the many tasks necessary.")]
#pragma warning disable CS0618 // Type or member is obsolete
    [TemplatePart(Name = "PART_RecentPalette", Type = typeof(ColorList))]
	[TemplatePart(Name = "PART_PaletteColorsList", Type = typeof(ColorList))]
	[TemplatePart(Name = "PART_GradientMenuItem", Type = typeof(Button))]
	[TemplatePart(Name = "PART_CustomColorsList", Type = typeof(ColorList))]
	[TemplatePart(Name = "PART_HsvMenuItem", Type = typeof(Button))]
	public class ColorPicker : Control
#pragma warning restore CS0618 // Type or member is obsolete
    {
		/// <summary>
		/// TRUE if the control is applying the template currently, otherwise FALSE.
		/// </summary>
		public bool IsApplyingTemplate { get; private set; }
		bool _blockBrushUpdate = false;
		SolidColorBrush _solidBrush;
		IBrushHistory _history;

		/// <summary>
		/// Identifies the <see cref="Advanced"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AdvancedProperty = DependencyProperty.Register(
			"Advanced", typeof(bool), typeof(ColorPicker), new PropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="CustomColors"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CustomColorsProperty = DependencyProperty.Register(
			"CustomColors", typeof(IEnumerable<Color>), typeof(ColorPicker), new PropertyMetadata(new List<Color>()));

		/// <summary>
		/// Identifies the <see cref="CustomColorsTitle"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CustomColorsTitleProperty = DependencyProperty.Register(
			"CustomColorsTitle", typeof(string), typeof(ColorPicker), new PropertyMetadata(LocalizedStrings.ColorPicker_DataTypePalette));

		/// <summary>
		/// Identifies the <see cref="PaletteColors"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PaletteColorsProperty = DependencyProperty.Register(
			"PaletteColors", typeof(ColorList), typeof(ColorPicker), new PropertyMetadata(default(ColorList)));

		/// <summary>
		/// Identifies the <see cref="RecentColors"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty RecentColorsProperty = DependencyProperty.Register(
			"RecentColors", typeof(ColorList), typeof(ColorPicker), new PropertyMetadata(default(ColorList)));

		/// <summary>
		/// Identifies the <see cref="SelectedBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register(
			"SelectedBrush", typeof(Brush), typeof(ColorPicker),
			new PropertyMetadata(default(Brush), (d, e) => ((ColorPicker)d).OnSelectedBrushChanged()));

		/// <summary>
		/// Identifies the <see cref="SelectedColor"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
			"SelectedColor", typeof(Color), typeof(ColorPicker),
			new PropertyMetadata(default(Color), (d, e) => ((ColorPicker)d).OnSelectedColorChanged()));

		/// <summary>
		/// Identifies the <see cref="ShowAdvanced"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowAdvancedProperty = DependencyProperty.Register(
			"ShowAdvanced", typeof(bool), typeof(ColorPicker),
			new PropertyMetadata(true, (d, e) => ((ColorPicker)d).OnShowAdvancedChanged()));

		/// <summary>
		/// Identifies the <see cref="ShowGradientPicker"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowGradientPickerProperty = DependencyProperty.Register(
			"ShowGradientPicker", typeof(bool), typeof(ColorPicker),
			new PropertyMetadata(true, (d, e) => ((ColorPicker)d).OnShowGradientPickerChanged()));

		/// <summary>
		/// Identifies the <see cref="ShowCustomColors"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ShowCustomColorsProperty = DependencyProperty.Register(
			"ShowCustomColors", typeof(bool), typeof(ColorPicker), new PropertyMetadata(true));

		static ColorPicker()
		{
			// Makes the control look up its default template keyed by ColorPicker.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPicker), new FrameworkPropertyMetadata(typeof(ColorPicker)));
		}

		/// <summary>
		/// Instantiates a new instance of the color picker without a brush history object passed in.
		/// </summary>
		public ColorPicker() : this(history: null)
		{
		}

		/// <summary>
		/// Instantiates a new instance of the color picker with a supplied brush history.
		/// </summary>
		/// <param name="history">Transient color store to reference for the color picker's recent palette.</param>
		[CLSCompliant(false)]
		public ColorPicker(IBrushHistory history)
		{
			// The picker must be focusable to receive the key presses handled in OnKeyDown.
			Focusable = true;
			_history = history;
		}

		/// <summary>
		/// Occurs when the selected brush changes.
		/// </summary>
		public event EventHandler<EventArgs> SelectedBrushChanged;

		/// <summary>
		/// Occurs when the selected color changes.
		/// </summary>
		public event EventHandler<EventArgs> SelectedColorChanged;

		/// <summary>
		/// The brushes recently used in the color picker.
		/// </summary>
		public IList<Brush> RecentBrushes
		{
			get
			{
				if (_history != null)
				{
					return _history.RecentBrushes;
				}
				// Without a history the shared empty list is returned, so callers never receive
				// null.
				return Default<Brush>.EmptyList;
			}
		}

		/// <summary>
		/// TRUE while one of the color picker's dialogs is open, otherwise FALSE.
		/// </summary>
		public bool IsDialogOpened { get; private set; }

		/// <summary>
		/// Gets or sets whether the advanced mode is used.
		/// </summary>
		public bool Advanced
		{
			get { return (bool)GetValue(AdvancedProperty); }
			set { SetValue(AdvancedProperty, value); }
		}

		/// <summary>
		/// Gets or sets the custom colors shown by the color picker.
		/// </summary>
		public IEnumerable<Color> CustomColors
		{
			get { return (IEnumerable<Color>)GetValue(CustomColorsProperty); }
			set { SetValue(CustomColorsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the title of the custom colors section.
		/// </summary>
		public string CustomColorsTitle
		{
			get { return (string)GetValue(CustomColorsTitleProperty); }
			set { SetValue(CustomColorsTitleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the list of palette colors.
		/// </summary>
		public ColorList PaletteColors
		{
			get { return (ColorList)GetValue(PaletteColorsProperty); }
			set { SetValue(PaletteColorsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the list of recent colors.
		/// </summary>
		public ColorList RecentColors
		{
			get { return (ColorList)GetValue(RecentColorsProperty); }
			set { SetValue(RecentColorsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selected brush.
		/// </summary>
		public Brush SelectedBrush
		{
			get { return (Brush)GetValue(SelectedBrushProperty); }
			set { SetValue(SelectedBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selected color.
		/// </summary>
		public Color SelectedColor
		{
			get { return (Color)GetValue(SelectedColorProperty); }
			set { SetValue(SelectedColorProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the HSV dialog entry is shown.
		/// </summary>
		public bool ShowAdvanced
		{
			get { return (bool)GetValue(ShowAdvancedProperty); }
			set { SetValue(ShowAdvancedProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the gradient editor entry is shown.
		/// </summary>
		public bool ShowGradientPicker
		{
			get { return (bool)GetValue(ShowGradientPickerProperty); }
			set { SetValue(ShowGradientPickerProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the custom colors are shown.
		/// </summary>
		public bool ShowCustomColors
		{
			get { return (bool)GetValue(ShowCustomColorsProperty); }
			set { SetValue(ShowCustomColorsProperty, value); }
		}

		ColorList RecentPalette { get; set; }

		ColorList PaletteColorsList { get; set; }

		Button GradientMenuItem { get; set; }

		ColorList CustomColorsList { get; set; }

		Button HsvMenuItem { get; set; }

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			RecentPalette = GetTemplateChild("PART_RecentPalette") as ColorList;
			PaletteColorsList = GetTemplateChild("PART_PaletteColorsList") as ColorList;
			GradientMenuItem = GetTemplateChild("PART_GradientMenuItem") as Button;
			CustomColorsList = GetTemplateChild("PART_CustomColorsList") as ColorList;
			HsvMenuItem = GetTemplateChild("PART_HsvMenuItem") as Button;
			InitializeTemplateParts();
		}

		void InitializeTemplateParts()
		{
			// Both dialog buttons are required. If the template lacks either one, no parts are
			// wired and the history is not set up here.
			if (HsvMenuItem == null || GradientMenuItem == null)
			{
				return;
			}

			IsApplyingTemplate = true;
			InitializeBrushHistory(_history);
			_solidBrush = SelectedBrush as SolidColorBrush;
			// Handlers are removed before being added again, so applying the template more than
			// once does not subscribe twice.
			RemoveCustomHandlers();
			// SetCurrentValue points the public list properties at the template parts without
			// replacing bindings set on them.
			SetCurrentValue(PaletteColorsProperty, PaletteColorsList);
			SetCurrentValue(RecentColorsProperty, RecentPalette);
			// A null history makes this comparison false, so defaults are only added when a
			// history exists and holds fewer than 10 brushes.
			if (_history?.RecentBrushes.Count < 10)
			{
				AddDefaultBrushes();
			}
			// Falls back to an empty list so the recent palette still has a source when there is
			// no history.
			if (RecentColors != null)
			{
				RecentColors.ItemsSource = _history != null ? _history.RecentBrushes : new List<Brush>();
			}
			// Visibility is applied here because the change callbacks may have run before the
			// parts existed.
			HsvMenuItem.Visibility = ShowAdvanced ? Visibility.Visible : Visibility.Collapsed;
			GradientMenuItem.Visibility = ShowGradientPicker ? Visibility.Visible : Visibility.Collapsed;
			AddCustomHandlers();
			IsApplyingTemplate = false;
			// Takes focus so arrow-key and Enter navigation work as soon as the template is
			// applied.
			Focus();
		}

	    private void InitializeBrushHistory(IBrushHistory history)
		{
			// A history passed to the constructor wins; otherwise one is built. This can still
			// leave _history null when the DataContext is not an LVColorBox, and later steps must
			// allow for that.
			_history = history ?? CreateBrushHistory();
			if (_history?.RecentBrushes.Count < 10)
			{
				AddDefaultBrushes();
			}
		}

		[CLSCompliant(false)]
		public virtual IBrushHistory CreateBrushHistory()
		{
		    if (_history == null)
		    {
		        // Without an LVColorBox context there is nowhere to store the history, so null is
		        // returned and the recent palette stays empty.
		        if (!(DataContext is LVColorBox context)) return null;
		        var recentBrushes = BrushHistoryHelper.GetRecentBrushes(context);
		        _history = new SimpleBrushHistory();
		        if (recentBrushes != null)
		        {
		            // Seeds the new history from the brushes stored on the context. Each one gets
		            // an indexed "DefaultHistory" name, so the first is "DefaultHistory0".
		            recentBrushes.ForEach((item, index) => _history.AddToRecentColors(this, LocalizationHelpers.NotLocalizedControls("DefaultHistory") + index, item));
		        }
		        ((ObservableCollection<Brush>)_history.RecentBrushes).CollectionChanged +=
		            (sender, e) => BrushHistoryHelper.SetRecentBrushes(context, _history.RecentBrushes.ToList());
		    }

		    return _history;
		}

		public void AddToRecentColors(string propertyName, Brush brush)
		{
			_history?.AddToRecentColors(this, propertyName, brush);
		}

		void AddDefaultBrushes()
		{
			// duplicate colors from Diagram Color Defaults.vi
			Color[] colors =
			{
				Color.FromRgb(192, 0, 0),
				Color.FromRgb(255, 0, 0),
				Color.FromRgb(255, 192, 0),
				Color.FromRgb(255, 255, 0),
				Color.FromRgb(146, 208, 80),
				Color.FromRgb(0, 176, 80),
				Color.FromRgb(0, 176, 240),
				Color.FromRgb(0, 112, 192),
				Color.FromRgb(0, 32, 96),
				Color.FromRgb(112, 48, 160)
			};

			// Stops at 10 entries as well as at the end of the array. A history that skips
			// duplicate colors may not grow on every call, so fewer than 10 can remain.
			for (var i = 0; i < colors.Length && _history.RecentBrushes.Count < 10; i++)
			{
				AddToRecentColors(LocalizationHelpers.NotLocalizedControls("DefaultHistory") + i, new SolidColorBrush(colors[i]));
			}
		}

		#region Abstract/Virtual event handlers
		/// <summary>
		/// Event handler function for OnSelectedBrushChanged to set the control's SolidColorBrush properly and fire OnSelectedColorChanged.
		/// </summary>
		protected virtual void OnSelectedBrushChanged()
		{
			SolidColorBrush solidColorBrush = SelectedBrush as SolidColorBrush;
			LinearGradientBrush gradientBrush = SelectedBrush as LinearGradientBrush;
			if (solidColorBrush != null)
			{
				// Skips the work when the brush is the one already cached, so SelectedColor is
				// only written when the brush really differs.
				if (!Equals(solidColorBrush, _solidBrush))
				{
					_solidBrush = solidColorBrush;
					// Comparing the colors first avoids a round trip where setting SelectedColor
					// would build yet another SolidColorBrush.
					if (SelectedColor != _solidBrush.Color)
					{
						SelectedColor = solidColorBrush.Color;
					}
				}
			}
			else if (gradientBrush != null)
			{
				// The flag keeps OnSelectedColorChanged from replacing the gradient with a solid
				// brush while SelectedColor is synced to the gradient's last stop. A gradient with
				// no stops reports black.
				_blockBrushUpdate = true;
				GradientStop lastGradientStop = gradientBrush.GradientStops.LastOrDefault();
				SelectedColor = lastGradientStop != null ? lastGradientStop.Color : Colors.Black;
				_blockBrushUpdate = false;
			}

			OnSelectedBrushChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Event handler function which fires upon the SelectedColor changing.
		/// </summary>
		protected virtual void OnSelectedColorChanged()
		{
            OnSelectedColorChanged(EventArgs.Empty);

            if (!_blockBrushUpdate)
            {
				var solidBrush = SelectedBrush as SolidColorBrush;
				// A new brush is only created when the current one is not solid or has a different
				// color. This stops the brush and color callbacks from setting each other in an
				// endless loop.
				if (solidBrush == null || solidBrush.Color != SelectedColor)
				{
					SelectedBrush = new SolidColorBrush(SelectedColor);
				}
            }
			// The flag is cleared here as well as by the caller, so it never outlives one color
			// change.
			_blockBrushUpdate = false;
		}

		/// <summary>
		/// Raises the <see cref="SelectedBrushChanged"/> event.
		/// </summary>
		protected virtual void OnSelectedBrushChanged(EventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(nameof(e));
			}
			SelectedBrushChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedColorChanged"/> event.
		/// </summary>
		protected virtual void OnSelectedColorChanged(EventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException(nameof(e));
			}
			SelectedColorChanged?.Invoke(this, e);
		}
		#endregion

		public void UpdateColorLists()
		{
			var colorLists = new List<ColorList>()
			{
				PaletteColors,
				CustomColorsList,
				RecentColors
			}.Where(x => x != null);

			foreach (var palette in colorLists)
			{
				// Buttons are generated before marking the selection, so a list that has not been
				// populated yet still shows the selected color.
				if (palette.ColorButtons == null || palette.ColorButtons.Count == 0)
				{
					palette.PopulateColorButtons(null);
				}
				foreach (var colorButton in palette.ColorButtons)
				{
					var brush = colorButton.Background as SolidColorBrush;
					// Only solid brushes can match. When the selection is a gradient, _solidBrush
					// keeps its last solid value or null, and nothing new is marked.
					if (brush != null && _solidBrush != null && brush.Color == _solidBrush.Color)
					{
						colorButton.IsSelectedColor = true;
					}
					else
					{
						colorButton.IsSelectedColor = false;
					}
				}
			}
		}

		void OnShowAdvancedChanged()
		{
			if (HsvMenuItem != null)
			{
				HsvMenuItem.Visibility = ShowAdvanced ? Visibility.Visible : Visibility.Collapsed;
			}
		}
		
		void OnShowGradientPickerChanged()
		{
			if (GradientMenuItem != null)
			{
				GradientMenuItem.Visibility = ShowGradientPicker ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		static readonly Dictionary<Key, FocusNavigationDirection> KeyMoveDictionary = new Dictionary<Key, FocusNavigationDirection>()
		{
			{Key.Up, FocusNavigationDirection.Up},
			{Key.Down, FocusNavigationDirection.Down},
			{Key.Left, FocusNavigationDirection.Left},
			{Key.Right, FocusNavigationDirection.Right},
		};

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Only Enter and the arrow keys are marked handled; other keys reach parent elements.
			e.Handled = e.Key == Key.Return || KeyMoveDictionary.ContainsKey(e.Key);
            var focusedElement = Keyboard.FocusedElement as FrameworkElement;
			if (focusedElement == null)
			{
				return;
			}

			var focusedColorButton = focusedElement as ColorButton;

			switch (e.Key)
			{
				case Key.Return:
					if (focusedColorButton == null) break;
					// Enter applies the focused button's background, which may be any brush, as
					// the selection.
					SelectedBrush = focusedColorButton.Background;
					break;
				case Key.Up:
				case Key.Down:
					focusedElement.MoveFocus(new TraversalRequest(KeyMoveDictionary[e.Key]));
					break;
				case Key.Left:
				case Key.Right:
					// Normal traversal is used unless a color button has no neighbor in that
					// direction. Only at the edge of a row does the jump or wrap logic below run.
					if (focusedColorButton == null
						|| focusedElement.PredictFocus(KeyMoveDictionary[e.Key]) != null)
					{
						focusedElement.MoveFocus(new TraversalRequest(KeyMoveDictionary[e.Key]));
						break;
					}

					var colorList = VisualTreeWalker.FindAncestorOfType<ColorList>(focusedColorButton);
					var buttons = colorList.ColorButtons;
					ColorButton nextButton;
					if (colorList.ShowGraduations)
					{
						// With graduations, Left and Right jump by Count - 5 buttons, clamped to
						// the list. For example, with 30 buttons the step is 25. Left from index 3
						// goes to 28, and Right from index 3 clamps to 0.
						int graduationSize = buttons.Count - 5;
						int currentButtonIndex = buttons.IndexOf(focusedColorButton);
						var newButtonIndex = MathUtility.Clamp(e.Key == Key.Left ? currentButtonIndex + graduationSize : currentButtonIndex - graduationSize, 0, buttons.Count - 1);
						nextButton = buttons.ElementAt(newButtonIndex);
					}
					else
					{
						// Without graduations, the focus wraps. Left goes to the last button and
						// Right goes to the first.
						nextButton = e.Key == Key.Left ? buttons.Last() : buttons.First();
					}
					nextButton.Focus();
					break;
			}
		}

		void HsvMenuItemClick(object sender, RoutedEventArgs e)
		{
			var dialog = new HsvColorDialog
			{
				SelectedColor = SelectedColor,
				Style = FindResource("HsvColorDialogStyle") as Style
			};

			var owner = Application.Current.MainWindow;
			dialog.Owner = owner;
			// IsDialogOpened stays true for the span of the ShowModal call.
			IsDialogOpened = true;
			dialog.ShowModal(owner, OnHsvColorDialogClosed, null);
			IsDialogOpened = false;
		}

		void OnHsvColorDialogClosed(BaseWindow window, object userstate)
		{
			HsvColorDialog dlg = window as HsvColorDialog;
			if (dlg != null && dlg.DialogResult == true)
			{
				// Setting SelectedColor first refreshes SelectedBrush through the color callback,
				// so the brush that gets recorded is the new one.
				SelectedColor = dlg.SelectedColor;
				AddToRecentColors("RecentlyUsed", SelectedBrush);
				dlg.Owner = null;
			}
		}

		void GradientMenuItemClick(object sender, RoutedEventArgs e)
		{
			var dialog = new GradientEditorDialog
			{
				// If the selected brush is already a gradient, need to show the current brush to the user.
				// Otherwise show a default gradient from white to the selected color.
				SelectedBrush = SelectedBrush is GradientBrush
					? SelectedBrush.CloneCurrentValue() as GradientBrush
					: new LinearGradientBrush(Colors.White, SelectedColor, 0),
				Style = FindResource("GradientEditorDialogStyle") as Style
			};

			var owner = Application.Current.MainWindow;
			dialog.Owner = owner;
			IsDialogOpened = true;
			dialog.ShowModal(owner, OnGradientEditorDialogClosed, null);
			IsDialogOpened = false;
		}

		void OnGradientEditorDialogClosed(BaseWindow who, object userstate)
		{
			var dlg = who as GradientEditorDialog;
			if (dlg != null && dlg.DialogResult == true)
			{
				SelectedBrush = dlg.SelectedBrush;
				dlg.Owner = null;
			}
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// Records the solid selection when the picker is hidden, so recent-color indicators
			// reflect the last choice.
			if (e.Property == IsVisibleProperty
				&& !(bool)e.NewValue
				&& SelectedBrush is SolidColorBrush) // if the color won't update because the dialog is closing
			{
				// The timestamp makes each property name distinct. SimpleBrushHistory still drops
				// a color it already holds.
				AddToRecentColors("RecentlyUsed" + DateTime.Now, SelectedBrush); // update history so focus use indicators update properly
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (IsMouseCaptured)
			{
				var mousePoint = e.GetPosition(this);
				// Mouse capture is released once the pointer is back inside the control's bounds.
				if ((mousePoint.X >= 0) && (mousePoint.X <= ActualWidth) && (mousePoint.Y >= 0) && (mousePoint.Y <= ActualHeight))
				{
					ReleaseMouseCapture();
				}
			}
		}

		// Clear mouse capture before input is sent to an object so clicked color buttons are unselected.
		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseDown(e);
			if (IsMouseCaptured)
			{
				ReleaseMouseCapture();
			}
		}

		/// <summary>
		/// Event handler function for <see cref="ColorPicker.AddCustomHandlers"/> to catch the ColorPicked event and set the control's SelectedBrush accordingly.
		/// </summary>
		void HandleColorPickedEvent(object sender, ColorListEventArgs e)
		{
			SelectedBrush = e.Color;
		}

		private void RemoveCustomHandlers()
		{
			if (PaletteColors != null)
			{
				PaletteColors.ColorPicked -= HandleColorPickedEvent;
			}
			if (CustomColorsList != null)
			{
				CustomColorsList.ColorPicked -= HandleColorPickedEvent;
			}
			if (RecentColors != null)
			{
				RecentColors.ColorPicked -= HandleColorPickedEvent;
			}
			if (HsvMenuItem != null)
			{
				HsvMenuItem.Click -= HsvMenuItemClick;
			}
			if (GradientMenuItem != null)
			{
				GradientMenuItem.Click -= GradientMenuItemClick;
			}
		}

		/// <summary>
		/// Function to wire up the custom event handlers of the color picker control if not done already.
		/// </summary>
		private void AddCustomHandlers()
		{
			if (PaletteColors != null)
			{
				PaletteColors.ColorPicked += HandleColorPickedEvent;
			}
			if (CustomColorsList != null)
			{
				CustomColorsList.ColorPicked += HandleColorPickedEvent;
			}
			if (RecentColors != null)
			{
				RecentColors.ColorPicked += HandleColorPickedEvent;
			}
			if (HsvMenuItem != null)
			{
				HsvMenuItem.Click += HsvMenuItemClick;
			}
			if (GradientMenuItem != null)
			{
				GradientMenuItem.Click += GradientMenuItemClick;
			}
		}

		/// <summary>
		/// A history limited to 10 brushes that ignores duplicate solid colors. The element and
		/// propertyName arguments are not used.
		/// </summary>
		class SimpleBrushHistory : IBrushHistory
		{
			const int MaxHistoryItems = 10;

			public SimpleBrushHistory()
			{
				RecentBrushes = new ObservableCollection<Brush>();
			}

			public IList<Brush> RecentBrushes { get; }


			public void AddToRecentColors(object element, string propertyName, Brush brush)
			{
				// Don't keep the same color recorded multiple times
				if ((brush == null) || RecentBrushes.Any(b => IsEqualBrush(b, brush)))
				{
					return;
				}

				// Verify if the max amount of items is setup in property
				if (RecentBrushes.Count < MaxHistoryItems)
				{
					// Below the limit, new brushes are appended at the end.
					RecentBrushes.Add(brush);
				}
				else
				{
					// At the limit, the last brush is dropped and the new one goes first. For
					// example, with 10 entries A..J, adding K gives K, A..I.
					RecentBrushes.RemoveAt(RecentBrushes.Count - 1);
					RecentBrushes.Insert(0, brush);
				}
			}

			private static bool IsEqualBrush(Brush firstBrush, Brush secondBrush)
			{
				var firstSolidBrush = firstBrush as SolidColorBrush;
				if (firstSolidBrush != null)
				{
					var secondSolidBrush = secondBrush as SolidColorBrush;
					// A solid brush never equals a non-solid one, because a Color compared with a
					// null Color? is false. Gradient brushes are therefore never treated as
					// duplicates.
					if (firstSolidBrush.Color == (secondSolidBrush != null ? secondSolidBrush.Color : (Color?)null))
					{
						return true;
					}
				}

				return false;
			}
		}
	}
}
