using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// The TextCodeDiagramControl enables viewing / editing text code using the SyntaxEditor
	/// </summary>
	[TemplatePart(Name = EditorHostPartName, Type = typeof(ContentPresenter))]
	public class TextCodeDiagramControl : DiagramControl, ISyntaxEditorOwner
	{
		#region Constructor

		/// <summary>
		/// Default constructor.
		/// </summary>
		public TextCodeDiagramControl()
		{
			// Make sure it stays on top of InlineEditingControls so it can draw it's content over the InlineEditingControls' content
			Panel.SetZIndex(this, 5);
		}
		#endregion

		#region Static Constructor

		/// <summary>
		/// Each override routes the inherited property to the hosted editor through UpdateProperty,
		/// so changes after the template is applied reach the editor; values set earlier are copied
		/// once in OnApplyTemplate.
		/// </summary>
		static TextCodeDiagramControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TextCodeDiagramControl), new FrameworkPropertyMetadata(typeof(TextCodeDiagramControl)));
			BackgroundProperty.OverrideMetadata(typeof(TextCodeDiagramControl), new FrameworkPropertyMetadata(new PropertyChangedCallback((s, e) => UpdateProperty<Brush>((editor, v) => editor.Background = v, s, e))));
			ForegroundProperty.OverrideMetadata(typeof(TextCodeDiagramControl), new FrameworkPropertyMetadata(new PropertyChangedCallback((s, e) => UpdateProperty<Brush>((editor, v) => editor.Foreground = v, s, e))));
			// The line number margin follows the editor font so its digits line up with the text
			// rows.
			FontFamilyProperty.OverrideMetadata(typeof(TextCodeDiagramControl), new FrameworkPropertyMetadata(new PropertyChangedCallback((s, e) => UpdateProperty<FontFamily>((editor, v) =>
			{
				editor.FontFamily = v;
				editor.LineNumberMarginFontFamily = v;
			}, s, e))));
			// Font size is mirrored to the line number margin for the same reason as the font
			// family.
			FontSizeProperty.OverrideMetadata(typeof(TextCodeDiagramControl), new FrameworkPropertyMetadata(new PropertyChangedCallback((s, e) => UpdateProperty<double>((editor, v) =>
			{
				editor.FontSize = v;
				editor.LineNumberMarginFontSize = v;
			}, s, e))));
		}

		#endregion

		#region Fields

		/// <summary>
		/// The name of the editor host.
		/// </summary>
		public const string EditorHostPartName = "PART_EditorHost";

		/// <summary>
		/// The dependency property for IsMultiline.
		/// </summary>
		public static readonly DependencyProperty IsMultiLineProperty = DependencyProperty.Register(nameof(IsMultiLine), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			true, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.IsMultiLine = v, s, e))));
		/// <summary>
		/// The dependency property for IsOutliningMarginVisible.
		/// </summary>
		public static readonly DependencyProperty IsOutliningMarginVisibleProperty = DependencyProperty.Register(nameof(IsOutliningMarginVisible), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			false, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.IsOutliningMarginVisible = v, s, e))));

		/// <summary>
		/// The dependency property for IsCollapsibleRegionHighlightingEnabled.
		/// </summary>
		public static readonly DependencyProperty IsCollapsibleRegionHighlightingEnabledProperty = DependencyProperty.Register(nameof(IsCollapsibleRegionHighlightingEnabled), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			false, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.IsCollapsibleRegionHighlightingEnabled = v, s, e))));

		/// <summary>
		/// The dependency property for IsLineNumberMarginVisible.
		/// </summary>
		public static readonly DependencyProperty IsLineNumberMarginVisibleProperty = DependencyProperty.Register(nameof(IsLineNumberMarginVisible), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			true, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.IsLineNumberMarginVisible = v, s, e))));

		/// <summary>
		/// The dependency property for CanSplitHorizontally.
		/// </summary>
		public static readonly DependencyProperty CanSplitHorizontallyProperty = DependencyProperty.Register(nameof(CanSplitHorizontally), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			false, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.CanSplitHorizontally = v, s, e))));
		/// <summary>
		/// The dependency property for CanSplitVertically.
		/// </summary>
		public static readonly DependencyProperty CanSplitVerticallyProperty = DependencyProperty.Register(nameof(CanSplitVertically), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			false, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.CanSplitVertically = v, s, e))));

		/// <summary>
		/// The dependency property for IsCurrentLineHighlightingEnabled.
		/// </summary>
		public static readonly DependencyProperty IsCurrentLineHighlightingEnabledProperty = DependencyProperty.Register(nameof(IsCurrentLineHighlightingEnabled), typeof(bool), typeof(TextCodeDiagramControl), new PropertyMetadata(
			true, new PropertyChangedCallback((s, e) => UpdateProperty<bool>((editor, v) => editor.IsCurrentLineHighlightingEnabled = v, s, e))));

		/// <summary>
		/// The dependency property for LineNumberMarginBackground.
		/// </summary>
		public static readonly DependencyProperty LineNumberMarginBackgroundProperty = DependencyProperty.Register(nameof(LineNumberMarginBackground), typeof(Brush), typeof(TextCodeDiagramControl), new PropertyMetadata(
			null, new PropertyChangedCallback((s, e) => UpdateProperty<Brush>((editor, v) => editor.LineNumberMarginBackground = v, s, e))));
		/// <summary>
		/// The dependency property for LineNumberMarginForeground.
		/// </summary>
		public static readonly DependencyProperty LineNumberMarginForegroundProperty = DependencyProperty.Register(nameof(LineNumberMarginForeground), typeof(Brush), typeof(TextCodeDiagramControl), new PropertyMetadata(
			null, new PropertyChangedCallback((s, e) => UpdateProperty<Brush>((editor, v) => editor.LineNumberMarginForeground = v, s, e))));
		/// <summary>
		///  The dependency property for CaretBrush.
		/// </summary>
		public static readonly DependencyProperty CaretBrushProperty = DependencyProperty.Register(nameof(CaretBrush), typeof(Brush), typeof(TextCodeDiagramControl), new PropertyMetadata(
			null, new PropertyChangedCallback((s, e) => UpdateProperty<Brush>((editor, v) => editor.CaretBrush = v, s, e))));

		/// <summary>
		/// The dependency property for Text code.
		/// </summary>
		public static readonly DependencyProperty CodeContentProperty = DependencyProperty.Register(nameof(TextCodeContent), typeof(ITextCodeContent), typeof(TextCodeDiagramControl), new PropertyMetadata(
			null, new PropertyChangedCallback((s, e) => UpdateProperty<TextCodeContentDocument>((editor, v) => editor.Document = v.EditorDocument, s, e))));
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the flag that controls whether the editor allows multiline selection or newline insertion.
		/// </summary>
		public bool IsMultiLine
		{
			get { return (bool)GetValue(IsMultiLineProperty); }
			set { SetValue(IsMultiLineProperty, value); }
		}

		/// <summary>
		/// Gets or sets the flag that controls whether the outlining margin is visible.
		/// </summary>
		public bool IsOutliningMarginVisible
		{
			get { return (bool)GetValue(IsOutliningMarginVisibleProperty); }
			set { SetValue(IsOutliningMarginVisibleProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether IsCollapsibleRegionHighlightingEnabled.
		/// </summary>
		public bool IsCollapsibleRegionHighlightingEnabled
		{
			get { return (bool)GetValue(IsCollapsibleRegionHighlightingEnabledProperty); }
			set { SetValue(IsCollapsibleRegionHighlightingEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets the flag that controls whether the line number margin is visible within the selection margin.
		/// </summary>
		public bool IsLineNumberMarginVisible
		{
			get { return (bool)GetValue(IsLineNumberMarginVisibleProperty); }
			set { SetValue(IsLineNumberMarginVisibleProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether CanSplitHorizontally.
		/// </summary>
		public bool CanSplitHorizontally
		{
			get { return (bool)GetValue(CanSplitHorizontallyProperty); }
			set { SetValue(CanSplitHorizontallyProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether CanSplitVertically.
		/// </summary>
		public bool CanSplitVertically
		{
			get { return (bool)GetValue(CanSplitVerticallyProperty); }
			set { SetValue(CanSplitVerticallyProperty, value); }
		}

		/// <summary>
		/// Gets or sets the flag that controls whether the current line highlighting is enabled.
		/// </summary>
		public bool IsCurrentLineHighlightingEnabled
		{
			get { return (bool)GetValue(IsCurrentLineHighlightingEnabledProperty); }
			set { SetValue(IsCurrentLineHighlightingEnabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets the brush that paints the background of the line number margin.
		/// </summary>
		public Brush LineNumberMarginBackground
		{
			get { return (Brush)GetValue(LineNumberMarginBackgroundProperty); }
			set { SetValue(LineNumberMarginBackgroundProperty, value); }
		}

		/// <summary>
		/// Gets or sets the brush that paints the foreground of the line number margin.
		/// </summary>
		public Brush LineNumberMarginForeground
		{
			get { return (Brush)GetValue(LineNumberMarginForegroundProperty); }
			set { SetValue(LineNumberMarginForegroundProperty, value); }
		}

		/// <summary>
		/// The brush caret text color
		/// </summary>
		public Brush CaretBrush
		{
			get { return (Brush)GetValue(CaretBrushProperty); }
			set { SetValue(CaretBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text code content.
		/// </summary>
		public ITextCodeContent TextCodeContent
		{
			get { return (ITextCodeContent)GetValue(CodeContentProperty); }
			set { SetValue(CodeContentProperty, value); }
		}
		#endregion

		#region Methods

		internal TextCodeEditor Editor
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the view model as a text editor view model.
		/// </summary>
		public ITextEditorViewModel EditorViewModel => ViewModel as ITextEditorViewModel;
		/// <summary>
		/// Walks only the root grid and one level of nested grids; a scroll bar nested deeper keeps
		/// its own background.
		/// </summary>
		static void SetScrollBarBackground(Grid rootGrid, Brush brush)
		{
			foreach (object child in rootGrid.Children)
			{
				if (child is ScrollBarBlock scrollBarBlock)
				{
					scrollBarBlock.Background = brush;
					// The block's border content is painted separately, since setting the block
					// background alone leaves the border's own brush showing.
					if (scrollBarBlock.Content is Border border)
					{
						border.Background = brush;
					}
				}
				else if (child is Grid innerGrid)
				{
					foreach (object innerChild in innerGrid.Children)
					{
						if (innerChild is System.Windows.Controls.Primitives.ScrollBar innerBar)
						{
							// The inner grid is repainted together with the bar so no strip of the
							// old colour shows around it.
							innerGrid.Background = brush;
							innerBar.Background = brush;
						}
					}
				}
			}
		}
		/// <summary>
		/// Does nothing until OnApplyTemplate has created the editor, so changes before that are
		/// picked up only by the copy there.
		/// </summary>
		private static void UpdateProperty<T>(Action<SyntaxEditor, T> setter, DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			if (sender is TextCodeDiagramControl textCodeDiagram && textCodeDiagram.Editor != null)
			{
				// A null or wrongly typed new value fails the pattern test and is dropped, so
				// clearing a brush to null never clears the editor's brush.
				if (e.NewValue is T value)
				{
					setter.Invoke(textCodeDiagram.Editor, value);
				}
			}
		}

		/// <summary>
		/// Forwards view changes, including the initial one with a null old view, to whoever holds
		/// ActiveEditorViewHasChanged.
		/// </summary>
		internal virtual void OnActiveViewChanged(IEditorView oldView, IEditorView newView)
		{
			ActiveEditorViewHasChanged?.Invoke(oldView, newView);
		}

		private void SetDocumentToTheEditor()
		{
			// The cast with "as" gives null for any other ITextCodeContent type, so this expects
			// TextCodeContent to be a TextCodeContentDocument.
			var textCodeContentDocument = TextCodeContent as TextCodeContentDocument;
			Editor.Document = textCodeContentDocument.EditorDocument;
		}

		/// <summary>
		/// Applies the template.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The template must supply PART_EditorHost as a ContentPresenter; a new editor is
			// created each time the template is applied.
			var editorHost = GetTemplateChild(EditorHostPartName) as ContentPresenter;
			var editor = new TextCodeEditor();
			editorHost.Content = editor;

			Editor = editor;
			// Clears the editor's default command and input bindings so its built-in shortcuts do
			// not act inside the diagram.
			Editor.ResetCommandBindings();
			Editor.ResetInputBindings();

			//Bind the DP to the Editor's actual Property
			Editor.IsMultiLine = IsMultiLine;
			Editor.IsOutliningMarginVisible = IsOutliningMarginVisible;
			Editor.IsCollapsibleRegionHighlightingEnabled = IsCollapsibleRegionHighlightingEnabled;
			Editor.IsLineNumberMarginVisible = IsLineNumberMarginVisible;
			Editor.CanSplitHorizontally = CanSplitHorizontally;
			Editor.CanSplitVertically = CanSplitVertically;
			Editor.IsCurrentLineHighlightingEnabled = IsCurrentLineHighlightingEnabled;
			// The margin and editor backgrounds pass through ConvertToTransparentBrush before use.
			Editor.LineNumberMarginBackground = LineNumberMarginBackground.ConvertToTransparentBrush();
			Editor.LineNumberMarginForeground = LineNumberMarginForeground;
			Editor.CaretBrush = CaretBrush;
			Editor.Background = Background.ConvertToTransparentBrush();

			// Runs after the editor background is set so the scroll bars receive that converted
			// brush; it expects the active view's content to be a Grid and throws otherwise.
			SetScrollBarBackground((Grid)((ContentControl)Editor.ActiveView).Content, Editor.Background);

			Editor.Foreground = Foreground;
			Editor.FontFamily = FontFamily;
			Editor.FontSize = FontSize;
			Editor.LineNumberMarginFontFamily = FontFamily;
			Editor.LineNumberMarginFontSize = FontSize;
			// Raised by hand for the view that already exists, because the event subscription
			// below only reports later changes.
			OnActiveViewChanged(null, editor.ActiveView);
			Editor.ActiveViewChanged += new EventHandler<EditorViewChangedEventArgs>((s, e) => OnActiveViewChanged(e.OldValue, e.NewValue));

			// Runs after the view-change handler is attached, so listeners are in place before the
			// document is shown.
			SetDocumentToTheEditor();

			//Turn off uneeded margins
			Editor.IsIndicatorMarginVisible = false;
			Editor.IsRulerMarginVisible = false;
			Editor.IsSelectionMarginVisible = true;
			//Turn off the context menu
			ContextMenuService.SetIsEnabled(Editor, false);
			Editor.BorderThickness = new Thickness(0);
			// The handlers are removed before being added, so applying the template again does not
			// raise the load and unload events twice.
			Loaded -= OnLoaded;
			Loaded += OnLoaded;
			Unloaded -= OnUnloaded;
			Unloaded += OnUnloaded;
		}

		internal delegate void ActiveEditorViewChanged(IEditorView oldEditorView, IEditorView newEditorView);
		// The event will be raised when the diagram control is no longer in visual tree
		internal delegate void TextCodeDiagramControlUnload(IEditorView editorView);
		// The event will be raised when the diagram control is loaded/inserted into visual tree (eg. Switching tabs)
		internal delegate void TextCodeDiagramControlLoad(IEditorView editorView);
		internal ActiveEditorViewChanged ActiveEditorViewHasChanged;
		internal TextCodeDiagramControlUnload TextCodeDiagramControlUnloading;
		internal TextCodeDiagramControlLoad TextCodeDiagramControlLoading;

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			TextCodeDiagramControlLoading?.Invoke(Editor.ActiveView);
		}

		private void OnUnloaded(object sender, RoutedEventArgs e)
		{
			TextCodeDiagramControlUnloading?.Invoke(Editor.ActiveView);
		}

		/// <summary>
		/// Gets the parse result.
		/// </summary>
		public IParseResult ParseResult => EditorViewModel.TextCodeElement.GetParseResult();
		/// <summary>
		/// Gets the token reader.
		/// </summary>
		public ITextCodeTokenReader TokenReader
		{
			get
			{
				var view = Editor.ActiveView;
				// The reader starts at the end offset of the current selection in the active
				// view's snapshot.
				return new TextCodeTokenReader(view.CurrentSnapshot.GetReader(view.Selection.EndOffset));
			}
		}

		/// <summary>
		/// Returns null when there is no editor yet or it has been moved out of this control's
		/// visual tree, so callers must handle a null hit.
		/// </summary>
		IHitTestResult ISyntaxEditorOwner.HitTestEditor(UIPosition position)
		{
			if (Editor == null || !Editor.IsDescendantOf(this))
			{
				return null;
			}
			else
			{
				return Editor.HitTest(position.GetPosition(Editor));
			}
		}

		#endregion
	}
}
