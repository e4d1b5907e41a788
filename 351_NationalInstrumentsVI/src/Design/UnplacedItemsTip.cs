using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// A UI element to display the 'orphaned' items tip.
    /// </summary>
    [TemplatePart(Name = "PART_DismissButton", Type = typeof(Button))]
    public class UnplacedItemsTip : Control, INotifyPropertyChanged
	{
		private readonly ObservableCollection<Point> _framePolyPoints;

		/// <summary>
		/// Creates a new instance of <see cref="UnplacedItemsTip"/>.
		/// </summary>
		public UnplacedItemsTip()
		{
			DefaultStyleKey = typeof(UnplacedItemsTip);
			Loaded += OnLoaded;
			_framePolyPoints = new ObservableCollection<Point>();
			// Binding to itself lets the template bind directly to Text, ButtonText and
			// FramePolyPoints.
			DataContext = this;
		}

		/// <summary>
		/// Gets the points of the item to be framed.
		/// </summary>
		public ObservableCollection<Point> FramePolyPoints
		{
			get { return _framePolyPoints; }
		}

		/// <summary>
		/// Gets the text for the dismiss button.
		/// </summary>
		public string ButtonText
		{
			get { return LocalizedStrings.UnplacedItemsTip_Dismiss; }
		}

		/// <summary>
		/// Gets the message text.
		/// </summary>
		public string Text
		{
			get { return LocalizedStrings.UnplacedItemsTip_Message; }
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// DesiredSize is only meaningful once the control has been measured, so the points are
			// computed on Loaded rather than in the constructor.
			UpdatePaletteFramePoints();
		}

		/// <summary>
		/// Override when template is loaded.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			var button = GetTemplateChild("PART_DismissButton") as Button;

			// A template without the dismiss button is tolerated; DismissButtonClicked then never
			// fires.
			if (button != null)
			{
				button.Click += OnDismissButtonClick;
			}
		}

		/// <summary>
		/// Event for when button is clicked.
		/// </summary>
		public event EventHandler DismissButtonClicked;

		private void OnDismissButtonClick(object sender, RoutedEventArgs e)
		{
			this.OnDismissButtonClicked(sender, e);
		}

		/// <summary>
		/// Fires the DismissButtonClicked event.
		/// </summary>
		protected virtual void OnDismissButtonClicked(object sender, RoutedEventArgs e)
		{
			// Copying the delegate to a local keeps a concurrent unsubscribe from nulling it
			// between the check and the call.
			var Handler = DismissButtonClicked;
			if (Handler != null)
			{
				Handler(sender, e);
			}
		}

		private void UpdatePaletteFramePoints()
		{
			// Clearing first keeps repeated loads from appending a second outline to the
			// collection.
			FramePolyPoints.Clear();

			// The frame is an arrow pointing left: its tip sits at half the desired height, and
			// the chamfer points are 6 units above and below it. For a height of 40, the tip is at
			// y 20.5 and the chamfers at 14.5 and 25.5.
			double midHeight = DesiredSize.Height / 2;

            // left point of the arrow
            FramePolyPoints.Add(new Point(.5, midHeight + .5));

			// chamfer-top-left
            FramePolyPoints.Add(new Point(6.5, midHeight - 6 + .5));

			// top-left
            FramePolyPoints.Add(new Point(6.5, .5));

			// top-right
			FramePolyPoints.Add(new Point(DesiredSize.Width - .5, .5));

			// bottom-right
			FramePolyPoints.Add(new Point(DesiredSize.Width - .5, DesiredSize.Height - .5));

			// bottom-left
			FramePolyPoints.Add(new Point(6.5, DesiredSize.Height - .5));

			// chamfer-bottom-left
			FramePolyPoints.Add(new Point(6.5, midHeight + 6 - .5));

			// close shape
			FramePolyPoints.Add(new Point(.5, midHeight + .5));

			OnPropertyChanged("FramePolyPoints");
		}

		#region INotifyPropertyChanged Members

		/// <summary>
		/// Event to notify when properties have changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fires the PropertyChanged event.
		/// </summary>
		protected virtual void OnPropertyChanged(string info)
		{
			PropertyChangedEventHandler handler = PropertyChanged;

			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(info));
			}
		}

		#endregion
	}
}
