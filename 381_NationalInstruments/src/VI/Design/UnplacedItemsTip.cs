using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A tip that displays unplaced items in the palette.
	/// </summary>
	[TemplatePart(Name = "PART_DismissButton", Type = typeof(Button))]
	public class UnplacedItemsTip : Control, INotifyPropertyChanged
	{
		private readonly ObservableCollection<Point> _framePolyPoints;

		/// <summary>
		/// Unplaced items tip constructor
		/// </summary>
		public UnplacedItemsTip()
		{
			// The template comes from the style keyed to this type. It must contain
			// PART_DismissButton for dismissing to work.
			DefaultStyleKey = typeof(UnplacedItemsTip);
			Loaded += OnLoaded;
			_framePolyPoints = new ObservableCollection<Point>();
			// Template bindings read FramePolyPoints, ButtonText and Text from the control itself.
			DataContext = this;
		}
	   
		/// <summary>
		/// Gets the points in the arrow shaped frame
		/// </summary>
		public ObservableCollection<Point> FramePolyPoints
		{
			get { return _framePolyPoints; }
		}

		/// <summary>
		/// Gets the button text
		/// </summary>
		public string ButtonText
		{
			get { return LocalizedStrings.UnplacedItemsTip_Dismiss; }
		}

		/// <summary>
		/// Gets the text to be displayed on the tip
		/// </summary>
		public string Text
		{
			get { return LocalizedStrings.UnplacedItemsTip_Message; }
		}

		/// <summary>
		/// OnLoaded event for the canvas.
		/// </summary>
		/// <param name="sender">event sender</param>
		/// <param name="e">event args</param>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// The frame is computed once, on load, from DesiredSize. Later size changes do not
			// redraw it.
			UpdatePaletteFramePoints();
		}

		/// <summary>
		/// On apply template
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			var dismissBtn = GetTemplateChild("PART_DismissButton") as Button;
			// A template without the dismiss button is allowed; DismissButtonClicked then never
			// fires.
			if (dismissBtn != null)
			{
				dismissBtn.Click += OnDismissButtonClick;
			}
		}

		/// <summary>
		/// Fires when the dismiss button is pressed
		/// </summary>
		public event EventHandler DismissButtonClicked;

		/// <summary>
		/// Called when the dismiss button is clicked
		/// </summary>
		/// <param name="sender">Object fi</param>
		/// <param name="e">RoutedEventArgs</param>
		private void OnDismissButtonClick(object sender, RoutedEventArgs e)
		{
			OnDismissButtonClicked(sender, e);
		}

		/// <summary>
		/// Called when the dismiss button is clicked
		/// </summary>
		/// <param name="sender">Object fire</param>
		/// <param name="e">RoutedEventArgs</param>
		protected virtual void OnDismissButtonClicked(object sender, RoutedEventArgs e)
		{
			if (DismissButtonClicked != null)
			{
				DismissButtonClicked(sender, e);
			}
		}

		/// <summary>
		/// Updates the arrow shaped frame points for the tip
		/// </summary>
		private void UpdatePaletteFramePoints()
		{
			FramePolyPoints.Clear();
			// The arrow tip is at the left edge, half way down. For example, height 40 gives a tip
			// at y 20.5 and a notch from y 14.5 to 25.5, 6 px deep.
			var bodyHeight = DesiredSize.Height / 2;
			// Adding 0.5 centres a 1 px stroke on pixel rows so the lines stay crisp. The path
			// ends where it starts, closing the outline.
			FramePolyPoints.Add(new Point(0.5, bodyHeight + 0.5));
			FramePolyPoints.Add(new Point(6.5, bodyHeight - 6 + 0.5));
			FramePolyPoints.Add(new Point(6.5, 0.5));
			FramePolyPoints.Add(new Point(DesiredSize.Width - 0.5, 0.5));
			FramePolyPoints.Add(new Point(DesiredSize.Width - 0.5, DesiredSize.Height - 0.5));
			FramePolyPoints.Add(new Point(6.5, DesiredSize.Height - 0.5));
			FramePolyPoints.Add(new Point(6.5, bodyHeight + 6 - 0.5));
			FramePolyPoints.Add(new Point(0.5, bodyHeight + 0.5));
			// Raised after the points are rebuilt, so bindings refresh once the full set is in
			// place.
			OnPropertyChanged("FramePolyPoints");
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises the PropertyChanged event.
		/// </summary>
		/// <param name="info">The name of the property that changed.</param>
		protected virtual void OnPropertyChanged(string info)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(info));
		}
	}
}
