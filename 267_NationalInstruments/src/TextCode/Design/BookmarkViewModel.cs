/*
 * Backs the small gutter marker drawn for one text code bookmark, sized 6 by 8. The constructor
 * subscribes to the bookmark as a model observer and to its bookmark highlight setting for
 * property changes, then builds the brushes from that setting's colors. The setting's Background
 * color always becomes the marker's Foreground, and it fills the marker while the bookmark is
 * enabled; otherwise the setting's Foreground color fills it. A change to the bookmark's Enabled
 * property reaches UpdateEnabled through ModelPropertyChanged, and color changes in the setting
 * rebuild the brushes in HandlePropertyChanged.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Design
{
	internal class BookmarkViewModel : GutterControlViewModel, NationalInstruments.SourceModel.IModelObserver
	{
		public BookmarkViewModel(IEditorView view, TextCodeBookmark bookmark, EditorUserSettingsManager settingsManager)
			: base(view)
		{
			Bookmark = bookmark;

			Bookmark.AddObserver(this);

			_bookmarkHighlight = settingsManager.BookmarkEnabledHighlight;

			Foreground = GetStrokeBrush();
			Background = Enabled ? GetStrokeBrush() : GetBorderBrush();
			PropertyChangedEventManager.AddListener(_bookmarkHighlight, this, string.Empty);
			Height = 8;
			Width = 6;
		}
		
		public TextCodeBookmark Bookmark { get; set; }

		public Brush BorderBrush => GetBorderBrush();

		/// <summary>
		/// The inner shape is 2 smaller in each dimension, so the default 8 by 6 marker gives a 6
		/// by 4 inner area.
		/// </summary>
		public float InnerHeight => Height - 2;

		public float InnerWidth => Width - 2;

		public int Line => Bookmark.Range.StartPosition.Line;

		public bool Enabled => Bookmark.Enabled;

		public const string EnabledPropertyName = nameof(Enabled);

		public override PlatformVisual Visual => _visual;

		private PlatformVisual _visual;
		public override PlatformVisual CreateVisualControl()
		{
			// The control is created on first request and the same instance is returned
			// afterwards.
			if (_visual.IsEmpty)
			{
				_visual = new BookmarkControl();
			}
			return _visual;
		}

		public void UnregisterBookmark(TextCodeBookmark bookmark)
		{
			// Requests for any other bookmark are ignored, so this view model keeps observing its
			// own bookmark.
			if (bookmark != Bookmark)
			{
				return;
			}
			Bookmark.RemoveObserver(this);
		}

		public void UpdateEnabled()
		{
			Foreground = GetStrokeBrush();
			Background = Enabled ? GetStrokeBrush() : GetBorderBrush();
			// Raising the Enabled change lets bindings re-read the state after the brushes are
			// replaced.
			NotifyPropertyChanged(EnabledPropertyName);
		}

		private readonly EditorDefinedSetting _bookmarkHighlight;

		private SolidColorBrush GetStrokeBrush()
		{
			// Each call returns a new frozen brush built from the setting's current color string.
			var stroke = new SolidColorBrush(StringToColorConverter.ConvertFromString(_bookmarkHighlight.Background));
			stroke.Freeze();
			return stroke;
		}

		private SolidColorBrush GetBorderBrush()
		{
			var border = new SolidColorBrush(StringToColorConverter.ConvertFromString(_bookmarkHighlight.Foreground));
			border.Freeze();
			return border;
		}

		#region IModelObserver Members

		public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			if (propertyName == EnabledPropertyName)
			{
				UpdateEnabled();
			}
		}

		#endregion
		public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
		}

		public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
		}

		public bool ModelDetached(Element modelElement)
		{
			return true;
		}
		/// <summary>
		/// Handles the PropertyChanged event of a highlighter.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event data.</param>
		protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes from this marker's own highlight setting are handled.
			if (sender != _bookmarkHighlight)
			{
				return;
			}

			switch (e.PropertyName)
			{
				case BackgroundPropertyName:
					Foreground = GetStrokeBrush();
					Background = Enabled ? GetStrokeBrush() : GetBorderBrush();
					break;
				// The setting's Foreground color feeds both BorderBrush and the disabled fill, so
				// a change to it refreshes both.
				case nameof(EditorDefinedSetting.Foreground):
					Background = Enabled ? GetStrokeBrush() : GetBorderBrush();
					NotifyPropertyChanged(nameof(BorderBrush));
					break;
			}
		}
	}
}
