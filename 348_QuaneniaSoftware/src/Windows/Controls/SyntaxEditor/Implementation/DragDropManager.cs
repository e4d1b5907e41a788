using System;
using System.Windows.Media;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using System.Windows.Controls;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using System.Collections.Generic;
using System.Security;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

  /// <summary>
  /// Represents a drag drop manager.
  /// </summary>
  internal class DragDropManager {

    #region DragDropData Class

    /// <summary>
    /// A serializable class that wraps drag and drop data for internal drag and drop have access to information about the source.
    /// </summary>
    [Serializable]
    private class DragDropData {
      /// <summary>
      /// The document ID is kept as a string, which is what the same-document checks compare
      /// against.
      /// </summary>
      public string DocumentUniqueId { get; set; }
      public TextPositionRange PositionRange { get; set; }
    }

    #endregion

    #region DragDropLayer Class

    /// <summary>
    /// Represents a class that acts as an absolutely positioned transparent layer that receives drag and drop events for an <see cref="EditorView"/>.
    /// </summary>
    private class DragDropLayer : Border {

      public DragDropLayer(EditorView view) {
        if (view == null) {
          throw new ArgumentNullException(nameof(view));
        }
        this.View = view;
        this.Background = CompatibilityHelper.CreateSolidColorBrush(Colors.Transparent);
        // The transparent background makes the layer hit-testable for drag events. The huge size
        // lets it cover the whole panel whatever its size or scroll.
        this.Width = 1000000;
        this.Height = 1000000;
      }

      protected override void OnDragLeave(DragEventArgs e) {
        base.OnDragLeave(e);

        this.View.SyntaxEditor.DragDropManager.NotifyDragLeave(this.View, e);
      }

      protected override void OnDragOver(DragEventArgs e) {
        base.OnDragOver(e);

        this.View.SyntaxEditor.DragDropManager.NotifyDragOver(this.View, e);
      }

      protected override void OnDrop(DragEventArgs e) {
        base.OnDrop(e);

        this.View.SyntaxEditor.DragDropManager.NotifyDrop(this.View, e);
      }

      public EditorView View { get; private set; }
    }

    #endregion

    private DragDropLayer dragDropLayer;
    private EditorView dragView;
    private bool dropAllowed;

    /// <summary>
    /// Initializes a new instance of the <see cref="DragDropManager"/> class.
    /// </summary>
    public DragDropManager() {
    }

    /// <summary>
    /// Notifies that a drag/drop operation has left a view.
    /// </summary>
    /// <param name="view">The <see cref="EditorView"/>.</param>
    /// <param name="e">A <see cref="DragEventArgs"/> that contains event data.</param>
    private void NotifyDragLeave(EditorView view, DragEventArgs e) {
      // Validate the parameters
      if (view == null) throw new ArgumentNullException(nameof(view));
      if (e == null) throw new ArgumentNullException(nameof(e));

      // Hide any drop caret
      view.IsDropCaretVisible = false;
      this.dropAllowed = false;

      // The layer is removed once the drag leaves. This stops it intercepting input over the text
      // area.
      this.RemoveDragDropLayer();

      e.Handled = true;
    }

    /// <summary>
    /// Notifies that a drag/drop operation is over a view.
    /// </summary>
    /// <param name="view">The <see cref="EditorView"/>.</param>
    /// <param name="e">A <see cref="DragEventArgs"/> that contains event data.</param>
    private void NotifyDragOver(EditorView view, DragEventArgs e) {
      // Validate the parameters
      if (view == null) throw new ArgumentNullException(nameof(view));
      if (e == null) throw new ArgumentNullException(nameof(e));

      e.Handled = true;
      if (this.dropAllowed) {
        // Set the drag/drop caret position
        var point = view.TransformToTextArea(e.GetPosition(view.VisualElement));
        var position = view.LocationToPosition(point, LocationToPositionAlgorithm.BestFit);
        var dragDropLayerView = this.dragDropLayer?.View;
        // Clears the drop caret left on the view that last held the layer, so only the view under
        // the pointer shows one.
        if ((dragDropLayerView != null) && (view != dragDropLayerView))
          dragDropLayerView.IsDropCaretVisible = false;

        // See if we need to ignore this drag/drop operation
        var data = e.Data.GetDataPresent(typeof(DragDropData).FullName) ? e.Data.GetData(typeof(DragDropData).FullName) as DragDropData : null;
        // A drop back onto the range being dragged within the same document does nothing.
        // Documents are matched by unique ID, so this also holds when the drop is over another
        // view of the same document.
        var ignoreDrop = (data != null) && (data.DocumentUniqueId == view.SyntaxEditor.Document.UniqueId.ToString()) && data.PositionRange.Contains(position);

        if (!ignoreDrop) {
          // Update the drag scroll and set caret position
          view.ProcessPossibleDragScroll(point, position);
          view.SetCaretPosition(position);

          // Show the caret since we have a (possibly) valid drop position
          view.IsDropCaretVisible = true;

          // Notify if a move drop is allowed
          if (((e.AllowedEffects & DragDropEffects.Move) == DragDropEffects.Move) && ((e.KeyStates & DragDropKeyStates.ControlKey) != DragDropKeyStates.ControlKey))
            e.Effects = DragDropEffects.Move;
          else
            e.Effects = DragDropEffects.Copy;
        }
        else {
          // Clear
          view.IsDropCaretVisible = false;
          e.Effects = DragDropEffects.None;
        }
      }
      else {
        // Clear
        view.IsDropCaretVisible = false;
        e.Effects = DragDropEffects.None;
      }
    }

    /// <summary>
    /// Notifies that a drag/drop operation completed on a view.
    /// </summary>
    /// <param name="view">The <see cref="EditorView"/>.</param>
    /// <param name="e">A <see cref="DragEventArgs"/> that contains event data.</param>
    private void NotifyDrop(EditorView view, DragEventArgs e) {
      // Validate the parameters
      if (view == null) throw new ArgumentNullException(nameof(view));
      if (e == null) throw new ArgumentNullException(nameof(e));

      // Get the drop position
      var point = view.TransformToTextArea(e.GetPosition(view.VisualElement));
      var position = view.LocationToPosition(point, LocationToPositionAlgorithm.BestFit);

      // Ignore drops into the same selected text on the same view
      var data = e.Data.GetDataPresent(typeof(DragDropData).FullName) ? e.Data.GetData(typeof(DragDropData).FullName) as DragDropData : null;
      var isSameDocument = (data != null) && (data.DocumentUniqueId == view.SyntaxEditor.Document.UniqueId.ToString());
      // Data from outside the editor (null data) is never treated as the same document.
      if ((!isSameDocument) || (!data.PositionRange.Contains(position))) {
        // See if this is a block selection
        var isBlockSelection = false;
        if (e.Data.GetDataPresent(typeof(ClipboardDataObject).FullName)) {
          var blockData = e.Data.GetData(typeof(ClipboardDataObject).FullName) as ClipboardDataObject;
          if (blockData != null)
            isBlockSelection = blockData.IsBlock;
        }

        // Determine the effect
        var effects = DragDropEffects.None;
        // When both Copy and Move are present, Move is chosen only if the source allows it and
        // Ctrl is not held. This matches the rule in NotifyDragOver.
        if ((e.Effects & (DragDropEffects.Copy | DragDropEffects.Move)) == (DragDropEffects.Copy | DragDropEffects.Move)) {
          if (((e.AllowedEffects & DragDropEffects.Move) == DragDropEffects.Move) && ((e.KeyStates & DragDropKeyStates.ControlKey) != DragDropKeyStates.ControlKey))
            effects = DragDropEffects.Move;
          else
            effects = DragDropEffects.Copy;
        }
        else if ((e.Effects & DragDropEffects.Copy) == DragDropEffects.Copy)
          effects = DragDropEffects.Copy;
        else if ((e.Effects & DragDropEffects.Move) == DragDropEffects.Move)
          effects = DragDropEffects.Move;

        // Perform the operation
        if (effects != DragDropEffects.None) {
          var changeOptions = new EditorViewTextChangeOptions(view) {
            CheckReadOnly = true,
            IsBlock = isBlockSelection,
            SelectInsertedText = view.SyntaxEditor.IsDragDropTextReselectEnabled
          };

          // Drag drop
          if (isSameDocument) {
            // Block selections handled as a block selection edit
            if (isBlockSelection) {
              string dragText;
              // A non-null dragView means the drag started in this manager, so the text is taken
              // from that view's live selection. Otherwise the position range carried in the drag
              // data is used.
              if (this.dragView != null) {
                dragText = this.dragView.SelectedText;
                if (effects == DragDropEffects.Move)
                  dragView.DeleteSelectedText(TextChangeTypes.DragAndDrop);
              }
              else {
                var deleteRange = view.CurrentSnapshot.PositionRangeToTextRange(data.PositionRange);
                dragText = view.CurrentSnapshot.GetSubstring(deleteRange);
                if (effects == DragDropEffects.Move)
                  view.CurrentSnapshot.Document.DeleteText(TextChangeTypes.DragAndDrop, deleteRange);
              }
              view.Selection.StartPosition = position;
              view.ReplaceSelectedText(TextChangeTypes.DragAndDrop, dragText, changeOptions);
            }
            else {  // Character and word selection:

              // Create the text change
              var change = view.CurrentSnapshot.Document.CreateTextChange(TextChangeTypes.DragAndDrop, changeOptions);

              // Perform the text change
              var deleteRange = view.CurrentSnapshot.PositionRangeToTextRange(data.PositionRange);
              var text = view.CurrentSnapshot.GetSubstring(deleteRange);
              var offset = view.PositionToOffset(position);

              if (effects == DragDropEffects.Move) {
                // For a move, the insertion follows the deletion in the same change, so the drop
                // offset is shifted to where it lands once the source text is gone. For example,
                // with a source range of 10–15 (length 5), a drop at 20 becomes 15. A drop at 12,
                // inside the range, is pulled back to 10.
                if (offset >= deleteRange.EndOffset)
                  offset -= deleteRange.Length;
                else if (offset >= deleteRange.StartOffset)
                  offset -= offset - deleteRange.StartOffset;
              }

              // The delete and insert are applied together through one change object, rather than
              // as two separate edits.
              if (effects == DragDropEffects.Move)
                change.DeleteText(deleteRange);
              change.InsertText(offset, text);
              change.Apply();
              // Selects the inserted text at its adjusted offset.
              if (changeOptions.SelectInsertedText)
                view.Selection.SelectRange(offset, text.Length);
            }

            // Update the effects now
            e.Effects = DragDropEffects.Copy;
          }
          else {
            // See if we can build up a text string from common formats
            var text = (string)null;
            // Unicode text is preferred and plain text is the fallback. Handlers raised below may
            // replace or clear it.
            if (e.Data.GetDataPresent(DataFormats.UnicodeText))
              text = e.Data.GetData(DataFormats.UnicodeText) as string;
            else if (e.Data.GetDataPresent(DataFormats.Text))
              text = e.Data.GetData(DataFormats.Text) as string;

            // Notify we're dropping a new selection
            e.Effects = effects;

            var args = new PasteDragDropEventArgs(PasteDragDropAction.DragDrop, e, text) {
              RoutedEvent = SyntaxEditor.PasteDragDropEvent,
              Source = view.SyntaxEditor
            };
            view.SyntaxEditor.RaiseEvent(args);

            // Do we have text to insert?
            if (!string.IsNullOrEmpty(args.Text)) {
              view.Selection.StartPosition = position;
              view.ReplaceSelectedText(TextChangeTypes.DragAndDrop, args.Text, changeOptions);
            }
          }
        }
      }
      else
        e.Effects = DragDropEffects.None;

      // Hide any drop caret
      view.IsDropCaretVisible = false;
      this.dropAllowed = false;

      this.RemoveDragDropLayer();

      e.Handled = true;
    }

    /// <summary>
    /// Notifies that the drag and drop interaction has entered a text panel.
    /// </summary>
    /// <param name="view">The <see cref="EditorView"/>.</param>
    /// <param name="e">A <see cref="DragEventArgs"/> that contains event data.</param>
    /// <param name="panel">The <see cref="TextViewLayerStack"/> the interaction has entered.</param>
    public void NotifyDragEnter(EditorView view, DragEventArgs e, TextViewLayerStack panel) {
      // Validate the parameters
      if (view == null) throw new ArgumentNullException(nameof(view));
      if (e == null) throw new ArgumentNullException(nameof(e));
      if (panel == null) throw new ArgumentNullException(nameof(panel));

      // See if we need to remove a previous drag/drop layer
      if ((this.dragDropLayer != null) && (this.dragDropLayer.View != view))
        this.RemoveDragDropLayer();

      // Add drag/drop layer
      if (this.dragDropLayer == null) {
        this.dragDropLayer = new DragDropLayer(view);
        panel.Children.Add(this.dragDropLayer);
      }

      // Default to a valid drop source if read-write
      this.dropAllowed = !view.SyntaxEditor.Document.IsReadOnly;

      // See if we can build up a text string from common formats
      var text = (string)null;
      if (e.Data.GetDataPresent(DataFormats.UnicodeText))
        text = e.Data.GetData(DataFormats.UnicodeText) as string;
      else if (e.Data.GetDataPresent(DataFormats.Text))
        text = e.Data.GetData(DataFormats.Text) as string;

      var args = new PasteDragDropEventArgs(PasteDragDropAction.DragEnter, e, text) {
        RoutedEvent = SyntaxEditor.PasteDragDropEvent,
        Source = view.SyntaxEditor
      };
      view.SyntaxEditor.RaiseEvent(args);

      // Ensure only pasteable data gets accepted
      this.dropAllowed &= (args.Text != null);

      // Always show drop caret since the move here would normally just change it
      view.IsDropCaretVisible = true;
    }

    /// <summary>
    /// Starts a drag operation.
    /// </summary>
    /// <param name="view">The <see cref="EditorView"/>.</param>
    public void StartDrag(EditorView view) {
      // Validate the parameters
      if (view == null) throw new ArgumentNullException(nameof(view));

      // No drag starts for an empty selection or without full clipboard permission.
      if ((view.Selection.IsZeroLength) || (!ClipboardAccessor.CallerHasAllClipboardPermission()))
        return;

      // Close any active IntelliPrompt sessions
      view.SyntaxEditor.IntelliPrompt.CloseAllSessions();

      // Set for the length of DoDragDrop, which blocks until the drop ends. NotifyDrop uses it to
      // recognise a drag started here.
      this.dragView = view;

      var dataStore = ClipboardAccessor.CreateDataStore();
      if (dataStore == null)
        return;

      // Set plain text
      var text = view.SelectedText;
      // Both text formats are set with conversion on, so targets that ask for related text formats
      // can still read the selection.
      dataStore.SetData(DataFormats.UnicodeText, text, true);
      dataStore.SetData(DataFormats.Text, text, true);

      // Handle a block selection
      if (view.Selection.Mode == SelectionModes.Block)
        dataStore.SetData(typeof(ClipboardDataObject).FullName, new ClipboardDataObject(false, true), false);

      // Create the exporter factory
      var exporterFactory = new TextExporterFactory(view.SyntaxEditor.HighlightingStyleRegistry);

      // Build the exporters used to create rich formats
      var exporters = new List<ITextExporter>();
      if (view.SyntaxEditor.CanCutCopyDragWithHtml)
        exporters.Add(exporterFactory.CreateHtmlClipboard());
      if (view.SyntaxEditor.CanCutCopyDragWithRtf)
        exporters.Add(exporterFactory.CreateRtf());

      // Process rich formats
      var snapshot = view.CurrentSnapshot;
      var ranges = view.Selection.GetTextRanges();
      // Rich formats are produced only if an HTML or RTF exporter is enabled and the selection
      // yields ranges.
      if ((exporters.Count > 0) && (ranges.Length > 0)) {
        foreach (var exporter in exporters) {
          if ((exporter != null) && !string.IsNullOrEmpty(exporter.DataFormat)) {
            var data = exporter.Export(snapshot, ranges);
            if (data != null)
              dataStore.SetData(exporter.DataFormat, data, true);
          }
        }
      }

      // Notify if a selection is about to get dragged
      view.SyntaxEditor.RaiseEvent(new CutCopyDragEventArgs(CutCopyDragAction.Drag, dataStore) { RoutedEvent = SyntaxEditor.CutCopyDragEvent, Source = view.SyntaxEditor });

      // Finish the wrapper object
      var data1 = new DragDropData() {
        DocumentUniqueId = view.SyntaxEditor.Document.UniqueId.ToString(),
        PositionRange = view.Selection.PositionRange.NormalizedTextPositionRange
      };

      // The drag data is stored without format conversion. Only a receiver asking for this exact
      // type name, such as NotifyDragOver and NotifyDrop, can read it.
      dataStore.SetData(typeof(DragDropData).FullName, data1, false);

      // Kick off the drag/drop
      var effect = DragDropEffects.None;
      try {
        // A read-only selection offers only Copy, so a drop can never cause the source text to be
        // deleted.
        if (view.Selection.IsReadOnly)
          effect = DragDrop.DoDragDrop(view, dataStore.ToDataObject(), DragDropEffects.Copy);
        else
          effect = DragDrop.DoDragDrop(view, dataStore.ToDataObject(), DragDropEffects.Copy | DragDropEffects.Move);
      }
      catch (SecurityException)
      {
        // Ignore
      }

      if (effect != DragDropEffects.None) {
        // A Move result from any target deletes the source selection here. Same-document drops
        // report Copy to avoid a second deletion.
        if (effect == DragDropEffects.Move)
          view.DeleteSelectedText(TextChangeTypes.DragAndDrop);
      }
      else {
        // The move had no effect, so restore position of scroll
        view.ScrollToCaret();
      }

      this.dragView = null;
    }

    /// <summary>
    /// Removes the drag drop layer from the visual tree.
    /// </summary>
    private void RemoveDragDropLayer() {
      var layer = this.dragDropLayer;
      if (layer != null) {
        // Remove the layer from the panel
        var panel = layer.Parent as Panel;
        if (panel != null)
          panel.Children.Remove(layer);

        // Null out reference
        this.dragDropLayer = null;
      }
    }
  }
}
