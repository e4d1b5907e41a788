/*
 * Draws a narrow overview strip beside the text editor that maps the whole document onto its
 * height and shows short colored lines for compiler messages, saved and unsaved edits, breakpoints
 * and find results. Document lines are grouped into bands ("classes"), and GetMarker keeps one
 * marker per band for each marker family, collecting one info per line or message. Message,
 * breakpoint, undo/redo, find-result, zoom and size events trigger either a full rebuild through
 * UpdateAllMarkers or a rebuild of one family through UpdateSpecificMarkers. The gutter tracks the
 * marker type with the highest enum value, and the glyph area at the top cycles through markers of
 * that type on click. OnApplyTemplate must run before any update, since it fills in the document,
 * settings, find view model and template parts those methods use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Undo;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Linq;
using System.Globalization;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// The template must supply these parts; OnApplyTemplate looks them up by the name constants
	/// below, and the update, geometry and tooltip code reads GlyphArea and MarkersArea directly.
	/// </summary>
	[TemplatePart(Name = "PART_GlyphArea", Type = typeof(TextCodeMarkerGlyphControl))]
	[TemplatePart(Name = "PART_MarkersArea", Type = typeof(Control))]
	[TemplatePart(Name = "PART_TrayArea", Type = typeof(TextCodeMarkerTrayControl))]
	internal sealed class TextCodeMarkerGutter : Control, ITextCodeEditorViewMargin, IModelObserver, IWeakEventListener
	{
		private const string GlyphAreaPartName = "PART_GlyphArea";
		private const string MarkersAreaPartName = "PART_MarkersArea";
		private const string TrayAreaPartName = "PART_TrayArea";
		private const string MarkerGutterKey = "TextCodeMarkerGutter";
		/// <summary>
		/// Message markers start this far from the left edge and span the rest of the markers area,
		/// while modification, breakpoint and find markers use left 0 and width 4, so the two
		/// groups sit side by side.
		/// </summary>
		internal const double MessageMarkerLeftOffset = 5;
		/// <summary>
		/// Serves as the pen thickness in OnRender, the height handed to every created marker and
		/// the lower bound on band height when the document is squeezed into the strip.
		/// </summary>
		internal const double MarkerHeight = 2;

		static TextCodeMarkerGutter()
		{
			// Makes WPF resolve the default style keyed by this type, which is where the template
			// with the three parts comes from.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TextCodeMarkerGutter), new FrameworkPropertyMetadata(typeof(TextCodeMarkerGutter)));
		}

		/// <summary>
		/// Every marker currently shown: OnRender draws them all, hit testing scans them, a full
		/// rebuild clears them and partial updates remove them by type.
		/// </summary>
		private readonly ObservableCollection<ITextCodeMarker> _markers = new ObservableCollection<ITextCodeMarker>();
		private readonly IEditorView _editorView;
		private readonly Content _content;
		private TextCodeContentDocument _textCodeContentDocument;
		private TextCodeNodeDocumentViewModel _textCodeNodeDocumentViewModel;
		private EditorUserSettingsManager _editorUserSettingsManager;
		/// <summary>
		/// Supplies breakpoints through BreakpointControl items whose DataContext is a
		/// BreakpointViewModel.
		/// </summary>
		private ObservableCollection<object> _breakpoirenreVo;
		private FindViewModel _findViewModel;
		/// <summary>
		/// Position in HighlightMarkers of the marker the next glyph click will navigate to.
		/// </summary>
		private int _highlightMarkersIndex;

		private readonly IMessageCollection _messageCollection;

		/// <summary>
		/// Find results last turned into markers; UpdateFindMarkers compares new results against
		/// this to skip rebuilds when nothing changed.
		/// </summary>
		internal IEnumerable<IFindResult> CurrentFindResults;

		internal TextCodeMarkerGutter()
		{
			if (GlobalTestingState.IsDebugOrTestCode)
			{
			}
		}

		/// <summary>
		/// Subscribes only to sources reachable through the editor view: model changes for zoom,
		/// the content's messages, breakpoints and size. Document-level subscriptions wait for
		/// OnApplyTemplate because they need the DataContext. ZoomLevel starts at 1.0, so line
		/// heights stay unscaled until the definition reports a zoom.
		/// </summary>
		internal TextCodeMarkerGutter(IEditorView editorView, ObservableCollection<object> breakpoirenreVo)
		{
			_editorView = editorView;
			// The setter subscribes nothing here because the backing field is still null, so the
			// explicit subscription below is what hooks the breakpoint collection.
			BreakpoirenreVo = breakpoirenreVo;

			_content = EditorViewHelpers.GetContent(EditorView);

			_content.AddObserver(this);
			_messageCollection = _content.MessageScope.AllMessages;
			_messageCollection.CollectionChanged += OnMessageCollectionChanged;

			ZoomLevel = 1.0;

			if (BreakpoirenreVo != null)
			{
				BreakpoirenreVo.CollectionChanged += OnBreakpointCollectionChanged;
			}

			SizeChanged += OnSizeChanged;
		}

		public ObservableCollection<ITextCodeMarker> Markers
        {
            get { return _markers; }
        }

		internal IEditorView EditorView
        {
            get { return _editorView; }
        }

		/// <summary>
		/// On a change the setter detaches from the old collection, and attaches to the new one
		/// only when an old collection was present and the new one is not null.
		/// </summary>
		internal ObservableCollection<object> BreakpoirenreVo
		{
			get
			{
				return _breakpoirenreVo;
			}
			set
			{
				if (_breakpoirenreVo != value)
				{
					var breakpointMarkerRequiringEventsOff = _breakpoirenreVo != null;
					if (breakpointMarkerRequiringEventsOff) { _breakpoirenreVo.CollectionChanged -= OnBreakpointCollectionChanged; }

					_breakpoirenreVo = value;
					if (breakpointMarkerRequiringEventsOff && _breakpoirenreVo != null)
					{
						_breakpoirenreVo.CollectionChanged += OnBreakpointCollectionChanged;
					}
				}
            }
        }

		internal Content Content
        {
            get { return _content; }
        }

		internal TextCodeContentDocument TextCodeContentDocument
        {
            get { return _textCodeContentDocument; }
        }

		internal TextCodeNodeDocumentViewModel TextCodeNodeDocumentViewModel
        {
            get { return _textCodeNodeDocumentViewModel; }
        }

		internal EditorUserSettingsManager EditorUserSettingsManager
        {
            get { return _editorUserSettingsManager; }
        }

		internal double ZoomLevel { get; private set; }

		internal TextCodeMarkerGlyphControl GlyphArea { get; private set; }

		internal Control MarkersArea { get; private set; }

		internal TextCodeMarkerTrayControl TrayArea { get; private set; }

		/// <summary>
		/// Changing the index resets each highlight marker's own info index, so cycling within a
		/// marker starts again from its first info.
		/// </summary>
		internal int HighlightMarkersIndex
		{
			get
			{
				return _highlightMarkersIndex;
			}
			set
			{
				if (value == HighlightMarkersIndex)
				{
					return;
				}
				_highlightMarkersIndex = value;
				HighlightMarkers.SafeForEach(hm => hm.ResetHighlightMarkerInfoIndex());
			}
		}

		/// <summary>
		/// Markers whose type equals HighestMarkerType, in Markers order; rebuilt by
		/// UpdateHighlightMarkers and set to null at the start of a full rebuild.
		/// </summary>
		internal ITextCodeMarker[] HighlightMarkers { get; private set; }

		/// <summary>
		/// Stored on the glyph control so the glyph reflects it, which means it can only be read or
		/// set after the template is applied.
		/// </summary>
		internal TextCodeMarkerType HighestMarkerType
		{
			get
			{
				return GlyphArea.HighestMarkerType;
			}
			set
			{
				if (HighestMarkerType == value)
				{
					return;
				}
				GlyphArea.HighestMarkerType = value;
            }
        }

		internal FindViewModel FindViewModel
        {
            get { return _findViewModel; }
        }

		/// <summary>
		/// The last marker outside the highlight set that reported activity to
		/// DoUpdateHighlightMarkersIndex.
		/// </summary>
		internal ITextCodeMarker CurrentMarker { get; set; }

		#region IModelObserver

		/// <summary>
		/// Only definition properties matter here; OnDefinitionPropertyChanged reacts to ZoomLevel
		/// alone.
		/// </summary>
		void IModelObserver.ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
		{
			if (modelElement is TextCodeDefinition definition)
			{
				OnDefinitionPropertyChanged(definition, propertyName);
			}
		}

		void IModelObserver.ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
		{
		}

		void IModelObserver.ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
		{
		}

		bool IModelObserver.ModelDetached(Element modelElement)
		{
			return true;
		}
		#endregion

		#region EventHandling

		/// <summary>
		/// Find view model changes arrive through the weak PropertyChangedEventManager subscription
		/// made in OnApplyTemplate; true tells the manager the event was handled.
		/// </summary>
		bool IWeakEventListener.ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			if (managerType == typeof(PropertyChangedEventManager))
			{
				OnViewModelPropertyChanged(sender, (PropertyChangedEventArgs)(object)e);
			}
			return true;
		}
        #endregion

		/// <summary>
		/// Puts the strip on the right side of the scrollable editor area.
		/// </summary>
		public EditorViewMarginPlacement Placement
		{
			get
			{
				return EditorViewMarginPlacement.ScrollableRight;
			}
		}

		public FrameworkElement VisualElement
		{
			get
			{
				return this;
			}
		}

		public IEnumerable<Ordering> Orderings
		{
			get
			{
				return null;
			}
		}

		public string Key
		{
			get
			{
				return MarkerGutterKey;
			}
		}

		/// <summary>
		/// Reads the original DataContext as a TextCodeDocumentViewModel, pulls the node view
		/// model, settings, find view model and content document from it, hooks the modified flag
		/// and both undo stacks, and resolves the template parts. DataContext is switched to the
		/// gutter itself only after those reads, because the incoming view model would otherwise be
		/// unreachable; template bindings then target this control.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			var textCodeDocumentViewModel = DataContext as TextCodeDocumentViewModel;
			_textCodeNodeDocumentViewModel = textCodeDocumentViewModel.TextCodeNodeDocumentViewModel;
			_editorUserSettingsManager = TextCodeNodeDocumentViewModel.UserSettings;
			_findViewModel = TextCodeNodeDocumentViewModel.FindViewModel;
			_textCodeContentDocument = TextCodeNodeDocumentViewModel.TextCodeContentDocument;

			TextCodeContentDocument.IsModifiedChanged += OnQuaneniaIsModifiedChanged;
			TextCodeContentDocument.EditorDocument.UndoHistory.UndoStack.StackChanged += OnQuaneniaStackHasChanged;
			TextCodeContentDocument.EditorDocument.UndoHistory.RedoStack.StackChanged += OnQuaneniaStackHasChanged;

			if (FindViewModel != null)
			{
				// Listens to every find view model property; filtering by name happens in
				// OnViewModelPropertyChanged.
				PropertyChangedEventManager.AddListener(FindViewModel, this, string.Empty);
			}

			GlyphArea = this.GetTemplateChild(GlyphAreaPartName) as TextCodeMarkerGlyphControl;
			GlyphArea.MouseLeftButtonUp += OnGlyphMouseLeftButtonUp;

			MarkersArea = this.GetTemplateChild(MarkersAreaPartName) as Control;

			DataContext = this;
			TrayArea = this.GetTemplateChild(TrayAreaPartName) as TextCodeMarkerTrayControl;
        }

		/// <summary>
		/// Markers are painted directly rather than as child elements: each becomes a horizontal
		/// line MarkerHeight thick at its Top, running from Left to Left plus Width in its
		/// background brush.
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			for (int i = 0; i < Markers.Count; i++)
			{
				var marker = Markers[i];
				var pen = new Pen(marker.Background, MarkerHeight);
				drawingContext.DrawLine(pen, new Point(marker.Left, marker.Top), new Point(marker.Left + marker.Width, marker.Top));
			}
		}

		/// <summary>
		/// Hovering a marker shows its tooltip and a hand cursor; anywhere else both are cleared
		/// back to their defaults.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			var marker = GetMarkerForPosition(e.GetPosition(this));
			if (marker == null)
			{
				ToolTip = null;
				Cursor = null;
			}
			else
			{
				ToolTip = marker.GetToolTip();
				Cursor = Cursors.Hand;
			}
		}

		/// <summary>
		/// Clicking the strip navigates to whichever marker is under the pointer, if any.
		/// </summary>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonUp(e);
			MarkerHighlightCurrentLocation(e.GetPosition(this));
		}

		private void OnMessageCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			UpdateMessagenMarkers();
		}

		private void OnBreakpointCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
            UpdateBreakpointMarkers();
        }

		private void OnQuaneniaIsModifiedChanged(object sender, EventArgs e)
		{
            UpdateModificationMarkers();
        }

		/// <summary>
		/// Cycles through markers of the highest type. The marker's HighlightCurrentLocation calls
		/// back into DoHighlightRange, which moves HighlightMarkersIndex on to the next marker.
		/// </summary>
		private void OnGlyphMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (HighlightMarkers == null || HighlightMarkers.Length == 0)
			{
				return;
			}

			// The index can point past the end after markers were removed, so it wraps to the
			// first marker.
			if (HighlightMarkersIndex >= HighlightMarkers.Count())
			{
				HighlightMarkersIndex = 0;
			}
			HighlightMarkers[HighlightMarkersIndex].HighlightCurrentLocation();
		}

		/// <summary>
		/// A new size changes the available height and therefore the band geometry of every marker,
		/// so everything is rebuilt.
		/// </summary>
		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateAllMarkers();
        }

		private void OnQuaneniaStackHasChanged(object sender, UndoableTextChangeStackChangedEventArgs e)
		{
			UpdateModificationMarkers();
        }

		/// <summary>
		/// A find view model may serve other editor views, so results meant for a different view
		/// are ignored; only FindResults changes trigger an update.
		/// </summary>
		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (sender is FindViewModel viewModel && viewModel.EditorView != EditorView)
			{
				return;
			}

			switch (e.PropertyName)
			{
				case nameof(FindViewModel.FindResults):
					UpdateFindMarkers();
					break;
			}
		}

		/// <summary>
		/// Reverses the subscriptions made in the constructor and OnApplyTemplate; it reads
		/// TextCodeContentDocument, so it expects OnApplyTemplate to have run.
		/// </summary>
		public void Cleanup()
		{
			_content.RemoveObserver(this);
			_messageCollection.CollectionChanged -= OnMessageCollectionChanged;

			TextCodeContentDocument.IsModifiedChanged -= OnQuaneniaIsModifiedChanged;
			TextCodeContentDocument.EditorDocument.UndoHistory.UndoStack.StackChanged -= OnQuaneniaStackHasChanged;
			TextCodeContentDocument.EditorDocument.UndoHistory.RedoStack.StackChanged -= OnQuaneniaStackHasChanged;

			if (FindViewModel != null)
			{
				PropertyChangedEventManager.RemoveListener(FindViewModel, this, string.Empty);
			}

			if (BreakpoirenreVo != null)
			{
				BreakpoirenreVo.CollectionChanged -= OnBreakpointCollectionChanged;
			}
		}

		/// <summary>
		/// Counts individual infos rather than markers: for two highlight markers holding 3 and 1
		/// infos of the highest type it returns 4. Every highlight marker is cast to
		/// TextCodeMarker, and HighlightMarkers must not be null.
		/// </summary>
		internal int GetHighlightMarkersCount()
		{
            return HighlightMarkers.Cast<TextCodeMarker>().Sum(textCodeMarker => textCodeMarker.MarkerInfos.Where(mi => mi.TextCodeMarkerType == HighestMarkerType).Count());
        }

		private void OnDefinitionPropertyChanged(TextCodeDefinition definition, string propertyName)
		{
			switch (propertyName)
			{
				case nameof(TextCodeDefinition.ZoomLevel):
					// The 0.001 tolerance skips rebuilds for tiny floating-point differences; the
					// zoom scales line height in the band geometry.
					if (Math.Abs(ZoomLevel - definition.ZoomLevel) > 0.001)
					{
						ZoomLevel = definition.ZoomLevel;
						UpdateAllMarkers();
                    }
                    break;
            }
        }

		internal void MarkerHighlightCurrentLocation(Point position)
		{
			var marker = GetMarkerForPosition(position);
			if (marker == null)
			{
				return;
			}
			marker.HighlightCurrentLocation();
        }

		/// <summary>
		/// Scans marker types from the highest enum value down, so where markers overlap (for
		/// example a breakpoint and a find result in the same band, both at left 0 with width 4)
		/// the higher-valued type wins. Bounds are inclusive on all four edges.
		/// </summary>
		private ITextCodeMarker GetMarkerForPosition(Point position)
		{
			var markerTypeValues = Enum.GetValues(typeof(TextCodeMarkerType));
			Array.Reverse(markerTypeValues);
            foreach (TextCodeMarkerType markerType in markerTypeValues)
            {
                var markers = Markers.Where(m => m.HighestMarkerType == markerType);
                foreach (var marker in markers)
                {
                    if (position.X >= marker.Left &&
                        position.X <= (marker.Left + marker.Width) &&
                        position.Y >= marker.Top &&
                        position.Y <= (marker.Top + marker.Height))
                    {
                        return marker;
                    }
                }
            }
            return null;
		}

		private void UpdateHighlightMarkers()
		{
			HighlightMarkers = Markers.Where(m => m.HighestMarkerType == HighestMarkerType).ToArray();
		}

		/// <summary>
		/// Only ever raises the highest type, resetting the cycle index when it rises; the
		/// highlight set is refreshed either way because new markers of the current type may have
		/// been added.
		/// </summary>
		private void CheckAndSetHighestMarker(TextCodeMarkerType markerType)
		{
			int currentHighestMarkerTypeValue = (int)HighestMarkerType;
			if ((int)markerType > currentHighestMarkerTypeValue)
			{
				HighestMarkerType = markerType;
				HighlightMarkersIndex = 0;
			}
			UpdateHighlightMarkers();
		}

		/// <summary>
		/// Recomputes the highest type from scratch starting at Nothing, so unlike
		/// CheckAndSetHighestMarker it can lower the value; needed after markers of the top type
		/// were removed.
		/// </summary>
		private void RefreshHighestMarkerType()
		{
			var markerType = TextCodeMarkerType.Nothing;
			Markers.SafeForEach(m => {
				if ((int)m.HighestMarkerType > (int)markerType)
				{
					markerType = m.HighestMarkerType;
				}
			});

			HighestMarkerType = markerType;
			UpdateHighlightMarkers();
		}

		/// <summary>
		/// Builds the glyph tooltip from the info count of the highest type; Nothing and unlisted
		/// types leave it null.
		/// </summary>
		internal string GetToolTip()
		{
			string tooltip = null;
			switch (HighestMarkerType)
			{
				case TextCodeMarkerType.Find:
					tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfFindResults, GetHighlightMarkersCount());
					break;
				case TextCodeMarkerType.ModificationSaved:
					tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfSavedModifications, GetHighlightMarkersCount());
					break;
				case TextCodeMarkerType.Modification:
					tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfModifications, GetHighlightMarkersCount());
					break;
				case TextCodeMarkerType.Breakpoint:
					tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfBreakpoints, GetHighlightMarkersCount());
                    break;
                case TextCodeMarkerType.Information:
                    tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfInformation, GetHighlightMarkersCount());
                    break;
                case TextCodeMarkerType.Warning:
					tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfWarnings, GetHighlightMarkersCount());
                    break;
                case TextCodeMarkerType.Error:
					tooltip = string.Format(CultureInfo.InvariantCulture, TextCodeStrings.NumberOfErrors, GetHighlightMarkersCount());
                    break;
                case TextCodeMarkerType.Nothing:
                    break;
                default:
                    break;
			}
			return tooltip;
		}

		/// <summary>
		/// Reuses any marker at this band whose type is in the allowed family, otherwise creates
		/// one. The three message types share one marker per band, so a band with a warning and an
		/// error holds a single marker whose type rises to Error. A reused marker keeps its
		/// original left, width and top.
		/// </summary>
		private ITextCodeMarker GetMarker(IEnumerable<TextCodeMarkerType> allowedMarkerTypes, int classIndex, double left, double width, double classHeight)
		{
			var markerControl = Markers.FirstOrDefault(mc => mc.ClassIndex == classIndex && allowedMarkerTypes.Contains(mc.HighestMarkerType));
			if (markerControl == null)
			{
				// Places the marker at the band's centre: with band height 4 and band 10, top is 4
				// × 10.5 = 42, clamped to the usable area height, then shifted down by the glyph
				// area's height.
				double top = (classHeight * (classIndex + 0.5));
				top = Math.Min(top, GetRelevarenreVoAreaHeight()) + GlyphArea.ActualHeight;
				// The two callbacks let each marker report navigation back to the gutter so the
				// cycle index and the editor selection stay in step.
				markerControl = TextCodeMarker.Create(classIndex, EditorUserSettingsManager, left, top, width, MarkerHeight, this.DoHighlightRange, this.DoUpdateHighlightMarkersIndex);
				Markers.Add(markerControl);
			}
			return markerControl;
		}

		/// <summary>
		/// Takes only front- or back-end compiler messages reported by this Content that resolve to
		/// a line and range in the document; anything else is skipped.
		/// </summary>
		private void AddMessages(ITextSnapshotLineCollection lines, double linesPerClass, double classHeight)
        {
            // Message list should only contain Front and Back End Messages (i.e., no User Execution or Generation Messages)
            foreach (var message in Content.GetMessages())
            {
                if (message is FrontOrBackEndCompilerMessage feMessage &&
                    Content == feMessage.ReportingElement &&
                    feMessage.TryGetLineAndTextOffsetRange(TextCodeContentDocument, out int line, out ITextOffsetRange textOffsetRange))
                {
					// Brings the message line to the zero-based numbering used by the other Add
					// methods, which add 1 back in their display text.
					line--;
					int classIndex = CalculateClassIndex(line, linesPerClass);
                    var markerControl = GetMarker(new[] { TextCodeMarkerType.Information, TextCodeMarkerType.Warning, TextCodeMarkerType.Error }, classIndex, MessageMarkerLeftOffset, MarkersArea.ActualWidth - MessageMarkerLeftOffset, classHeight);
                    markerControl.AddMessage(line, feMessage, textOffsetRange);
                    // Checked per message because each added message can raise the shared marker's
                    // type, for example from Warning to Error.
                    CheckAndSetHighestMarker(markerControl.HighestMarkerType);
                }
            }
		}

		private void AddModifications(TextCodeMarkerType textCodeMarkerType, IEnumerable<Range> changesLayer, ITextSnapshotLineCollection lines, double linesPerClass, double classHeight)
		{
			bool modificationExists = false;
			string infoText = textCodeMarkerType == TextCodeMarkerType.ModificationSaved ? TextCodeStrings.SavedModificationsInLine : TextCodeStrings.UnsavedModificationsInLine;
			foreach (Range range in changesLayer)
            {
                for (int line = range.Min; line < range.Max; line++)
                {
                    int classIndex = CalculateClassIndex(line, linesPerClass);
                    var markerControl = GetMarker(new[] { textCodeMarkerType }, classIndex, 0, 4, classHeight);
                    // Indexes the current snapshot, so every changed line must exist in it.
                    ITextSnapshotLine snapshotLine = lines[line];
                    TextOffsetRange textOffsetRange = new TextOffsetRange(snapshotLine.StartOffset);
                    markerControl.AddMarker(line, textCodeMarkerType, textOffsetRange, string.Format(CultureInfo.InvariantCulture, infoText, line + 1));
                    modificationExists = true;
                }
            }
			if (modificationExists)
			{
				CheckAndSetHighestMarker(textCodeMarkerType);
			}
		}

		/// <summary>
		/// Saved changes go in before unsaved ones, and because GetMarker filters by the single
		/// type given, the two kinds end up in separate markers even within the same band.
		/// </summary>
		private void AddModifications(ITextSnapshotLineCollection lines, double linesPerClass, double classHeight)
        {
            var saved = TextCodeContentDocument.EditorDocument.UndoHistory.SavedChangesLayer;
			AddModifications(TextCodeMarkerType.ModificationSaved, saved, lines, linesPerClass, classHeight);
            var unsaved = TextCodeContentDocument.EditorDocument.UndoHistory.UnsavedChangesLayer;
			AddModifications(TextCodeMarkerType.Modification, unsaved, lines, linesPerClass, classHeight);
        }

		/// <summary>
		/// Only BreakpointControl items whose DataContext is a BreakpointViewModel contribute; each
		/// breakpoint is placed by the line and offset where its range starts.
		/// </summary>
		private void AddBreakpoints(ITextSnapshotLineCollection lines, double linesPerClass, double classHeight)
		{
			if (BreakpoirenreVo == null)
			{
				return;
			}

			bool breakpointExists = false;
			foreach (BreakpointControl breakpointControl in BreakpoirenreVo.OfType<BreakpointControl>())
			{
				if (!(breakpointControl.DataContext is BreakpointViewModel breakpointViewModel))
                {
                    continue;
                }

				foreach (var breakpoint in breakpointViewModel.Breakpoints)
				{
					int line = breakpoint.Range.StartPosition.Line;
					int classIndex = CalculateClassIndex(line, linesPerClass);
					var markerControl = GetMarker(new[] { TextCodeMarkerType.Breakpoint }, classIndex, 0, 4, classHeight);
					TextOffsetRange textOffsetRange = new TextOffsetRange(breakpoint.Range.StartOffset);
					markerControl.AddMarker(line, TextCodeMarkerType.Breakpoint, textOffsetRange, string.Format(CultureInfo.InvariantCulture, TextCodeStrings.BreakpointInLine, line + 1));
					breakpointExists = true;
				}
			}
			if (breakpointExists)
			{
                CheckAndSetHighestMarker(TextCodeMarkerType.Breakpoint);
            }
        }

		/// <summary>
		/// Without a find view model or with null results there is nothing to show; each result is
		/// placed by the start line and offset of its match.
		/// </summary>
		private void AddFindResults(ITextSnapshotLineCollection lines, double linesPerClass, double classHeight)
		{
			if (FindViewModel == null || FindViewModel.FindResults == null)
			{
				return;
			}

			bool findResultExists = false;
			foreach (var findResult in FindViewModel.FindResults)
			{
				int line = findResult.MatchRange.StartLine.Index;
				int classIndex = CalculateClassIndex(line, linesPerClass);
				var markerControl = GetMarker(new[] { TextCodeMarkerType.Find }, classIndex, 0, 4, classHeight);
				TextOffsetRange textOffsetRange = new TextOffsetRange(findResult.MatchRange.StartOffset);
				markerControl.AddMarker(line, TextCodeMarkerType.Find, textOffsetRange, string.Format(CultureInfo.InvariantCulture, TextCodeStrings.FindResultInLine, line + 1));
				findResultExists = true;
			}
			if (findResultExists)
			{
				CheckAndSetHighestMarker(TextCodeMarkerType.Find);
			}
		}

		private static int CalculateClassIndex(int line, double linesPerClass)
        {
            return (int)(line / linesPerClass);
        }

		/// <summary>
		/// The usable height is the markers area minus the scroll bar button height, never below 0.
		/// </summary>
		private double GetRelevarenreVoAreaHeight()
		{
            return Math.Max(MarkersArea.ActualHeight - System.Windows.SystemParameters.VerticalScrollBarButtonHeight, 0);
        }

		/// <summary>
		/// When the whole document fits at zoomed line height, each line gets its own band of true
		/// line height. Otherwise band height is area height divided by line count, at least
		/// MarkerHeight: 1000 lines in 500 units gives 0.5, raised to 2, so 250 bands of 4 lines
		/// each. With a usable height of 0 there are 0 bands, linesPerClass becomes infinite and
		/// every line lands in band 0.
		/// </summary>
		private void GetLinesLinesPerClassAndClassHeight(out ITextSnapshotLineCollection lines, out double linesPerClass, out double classHeight)
		{
			double lineHeight = EditorView.SyntaxEditor.ActiveView.CurrentViewLine.Bounds.Height * ZoomLevel;
			lines = EditorView.SyntaxEditor.Document.CurrentSnapshot.Lines;
			double totalLineHeight = (lineHeight * lines.Count);
			double controlsAreaHeight = GetRelevarenreVoAreaHeight();
			if (totalLineHeight <= controlsAreaHeight)
			{
				linesPerClass = 1;
				classHeight = lineHeight;
			}
			else
			{
				classHeight = Math.Max((controlsAreaHeight / lines.Count), MarkerHeight);
				var numberOfClasses = (controlsAreaHeight / classHeight);
				linesPerClass = lines.Count / numberOfClasses;
			}
		}

		/// <summary>
		/// Invalidating the visual is enough because markers are painted in OnRender, not laid out
		/// as children.
		/// </summary>
		private void ForceNewLayoutpass()
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Full rebuild: resets the highest type to Nothing, then adds messages, modifications,
		/// breakpoints and find results in that order, each raising the highest type as needed, and
		/// finally refreshes the glyph tooltip and repaints.
		/// </summary>
		private void UpdateAllMarkers()
		{
			Markers.Clear();
			HighlightMarkers = null;
			HighestMarkerType = TextCodeMarkerType.Nothing;

			GetLinesLinesPerClassAndClassHeight(out ITextSnapshotLineCollection lines, out double linesPerClass, out double classHeight);

			AddMessages(lines, linesPerClass, classHeight);
			AddModifications(lines, linesPerClass, classHeight);
			AddBreakpoints(lines, linesPerClass, classHeight);
			AddFindResults(lines, linesPerClass, classHeight);

			GlyphArea.ToolTip = GetToolTip();
			ForceNewLayoutpass();
		}

		/// <summary>
		/// When the removed families include the current highest type, the highlight set is rebuilt
		/// and the cycle restarts at 0; the highest type itself is left for the caller to
		/// recompute.
		/// </summary>
		private void RemoveMarkersOfType(IEnumerable<TextCodeMarkerType> textCodeMarkerTypes)
		{
			Markers.RemoveWhere(m => textCodeMarkerTypes.Contains(m.HighestMarkerType));

			if (textCodeMarkerTypes.Contains(HighestMarkerType))
			{
				UpdateHighlightMarkers();
				HighlightMarkersIndex = 0;
			}
			ForceNewLayoutpass();
		}

		/// <summary>
		/// Partial rebuild of one family. The types are copied to an array so the sequence is
		/// evaluated once. If the top type was removed, it is recomputed from the remaining
		/// markers, so clearing all errors can let a warning become highest before the family is
		/// re-added, which may raise it again.
		/// </summary>
		private void UpdateSpecificMarkers(IEnumerable<TextCodeMarkerType> textCodeMarkerTypes, Action<ITextSnapshotLineCollection, double, double> updateAction)
		{
			TextCodeMarkerType[] textCodeMarkerTypesArray = textCodeMarkerTypes.ToArray();
			RemoveMarkersOfType(textCodeMarkerTypesArray);

			if (textCodeMarkerTypesArray.Contains(HighestMarkerType))
			{
				RefreshHighestMarkerType();
			}

			GetLinesLinesPerClassAndClassHeight(out ITextSnapshotLineCollection lines, out double linesPerClass, out double classHeight);
			updateAction(lines, linesPerClass, classHeight);

			GlyphArea.ToolTip = GetToolTip();
			ForceNewLayoutpass();
		}

		private bool IsModificationMarkersUpdateNeeded(TextCodeMarkerType textCodeMarkerType, IEnumerable<Range> changesLayer)
		{
			var lineLookUp = new HashSet<int>();
			foreach (var marker in Markers)
			{
				if (textCodeMarkerType != marker.HighestMarkerType)
				{
					continue;
				}
				// Each marker is cast to TextCodeMarker to reach its infos, so every marker of
				// this type must be that concrete type.
				foreach (ITextCodeMarkerInfo markerInfo in (marker as TextCodeMarker).MarkerInfos)
				{
					lineLookUp.Add(markerInfo.Line);
				}
			}

			int i = 0;
			foreach (var range in changesLayer)
			{
				for (int line = range.Min; line < range.Max; line++)
				{
					if (!lineLookUp.Contains(line))
					{
						return true;
					}

					++i;
				}
			}

			return i != lineLookUp.Count;
		}

		private bool IsModificationMarkersUpdateNeeded()
		{
			var saved = TextCodeContentDocument.EditorDocument.UndoHistory.SavedChangesLayer;
			var unsaved = TextCodeContentDocument.EditorDocument.UndoHistory.UnsavedChangesLayer;

			bool saveChanged = IsModificationMarkersUpdateNeeded(TextCodeMarkerType.ModificationSaved, saved);
			bool unsaveChanged = IsModificationMarkersUpdateNeeded(TextCodeMarkerType.Modification, unsaved);

			return saveChanged || unsaveChanged;
		}

		/// <summary>
		/// Undo, redo and modified-flag events fire often; the check skips a rebuild when the shown
		/// lines already match both change layers.
		/// </summary>
		private void UpdateModificationMarkers()
		{
			if (!IsModificationMarkersUpdateNeeded())
			{
				return;
			}

			// Both modification families are removed together because AddModifications re-adds
			// saved and unsaved changes in one pass.
			var textCodeMarkerTypes = new[] { TextCodeMarkerType.Modification, TextCodeMarkerType.ModificationSaved };
			UpdateSpecificMarkers(textCodeMarkerTypes, AddModifications);
		}

		private void UpdateMessagenMarkers()
        {
			var textCodeMarkerTypes = new[] { TextCodeMarkerType.Information, TextCodeMarkerType.Warning, TextCodeMarkerType.Error };
			UpdateSpecificMarkers(textCodeMarkerTypes, AddMessages);
		}

		private void UpdateBreakpointMarkers()
        {
			var textCodeMarkerTypes = new[] { TextCodeMarkerType.Breakpoint };
			UpdateSpecificMarkers(textCodeMarkerTypes, AddBreakpoints);
		}

		/// <summary>
		/// Two nulls are equal and one null is not; otherwise the sequences must have the same
		/// length and pairwise equal match ranges in order, so a mere reordering counts as a
		/// change.
		/// </summary>
		internal static bool FindResultsAreEqual(IEnumerable<IFindResult> findResults1, IEnumerable<IFindResult> findResults2)
		{
			if (findResults1 == null && findResults2 == null)
			{
				return true;
			}

			if (findResults1 != null && findResults2 == null)
			{
				return false;
			}

			if (findResults1 == null && findResults2 != null)
			{
				return false;
			}

			var findResults1Array = findResults1.ToArray();
			var findResults2Array = findResults2.ToArray();

            if (findResults1Array.Count() != findResults2Array.Count())
            {
                return false;
            }
            
			for (int i = 0; i < findResults1Array.Count(); i++)
			{
				var range1 = findResults1Array[i].MatchRange;
				var range2 = findResults2Array[i].MatchRange;
				
                if (!range1.Equals(range2))
				{
					return false;
				}
			}

			return true;
		}

		private void UpdateFindMarkers()
		{
			var textCodeMarkerTypes = new[] { TextCodeMarkerType.Find };
			var currentFindResults = FindViewModel.FindResults;
			// FindResults change notifications can carry the same matches, and comparing against
			// the last rendered set avoids a rebuild then.
			if (FindResultsAreEqual(currentFindResults, CurrentFindResults))
			{
				return;
			}

			// Stored before the rebuild so the next notification compares against what is about to
			// be drawn.
			CurrentFindResults = currentFindResults;
			UpdateSpecificMarkers(textCodeMarkerTypes, AddFindResults);
		}
		
		/// <summary>
		/// Called by a marker when it navigates. A marker of the highest type moves the glyph cycle
		/// to its own position, so the next glyph click continues from there. For any other marker,
		/// the first report makes it CurrentMarker and resets the info index of every marker
		/// outside the highlight set, the reporting one included.
		/// </summary>
		internal void DoUpdateHighlightMarkersIndex(ITextCodeMarker marker)
		{
			if (marker.HighestMarkerType == HighestMarkerType)
			{
				int activeMarkerIndex = HighlightMarkers.IndexOf(m => marker == m);
				if (activeMarkerIndex == HighlightMarkersIndex)
				{
					return;
				}
				HighlightMarkersIndex = activeMarkerIndex;
				return;
			}

			if (CurrentMarker == marker)
			{
				// Info found by subsequent mouse left button up on the glyph. Do not change the HighlightMarkersIndex.
				return;
			}
			
			CurrentMarker = marker;
			Markers.Except(HighlightMarkers).SafeForEach(m => m.ResetHighlightMarkerInfoIndex());
        }

		/// <summary>
		/// Once a highest-type marker has shown all its infos, the cycle moves to the following
		/// marker and wraps to 0 when the index reaches GetHighlightMarkersCount(). The text range
		/// is then attached to find options and handed to the parent searchable presentation, which
		/// selects that range in the editor.
		/// </summary>
		internal void DoHighlightRange(ITextCodeMarker marker, bool allInfosHighlighted, ITextOffsetRange textOffsetRange)
		{
			if (allInfosHighlighted && marker.HighestMarkerType == HighestMarkerType)
			{
				HighlightMarkersIndex = HighlightMarkers.IndexOf(m => marker == m) + 1;
				if (HighlightMarkersIndex >= GetHighlightMarkersCount())
				{
					HighlightMarkersIndex = 0;
				}
			}
			var findViewModelOptions = new FindViewModelOptions(true, false, true);
			findViewModelOptions.AttachService(textOffsetRange);
			(TextCodeNodeDocumentViewModel.ParentViewModel as ISearchablePresentation).FindViewModelForModelElement(Content, findViewModelOptions, null);
		}
	}
}
