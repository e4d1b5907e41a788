using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace NationalInstruments.DataManagement.Design {
  /// <summary>
  /// Provides Selection Recall functionality to a TextBox on its TextChanged event.
  /// </summary>
  public static class SelectionRecallBehavior {
    /// <summary>
    /// The dependency property definition for the SelectionRecall Property.
    /// </summary>
    public static readonly DependencyProperty SelectionRecallProperty = DependencyProperty.RegisterAttached("SelectionRecall",
        typeof(bool), typeof(SelectionRecallBehavior), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, SelectionRecallChanged));

    /// <summary>
    /// Each TextBox gets its own SelectionInformation through this attached property, so the shared
    /// static handlers keep no state between text boxes.
    /// </summary>
    private static readonly DependencyProperty _selectionInformationProperty = DependencyProperty.RegisterAttached("_selectionInformation",
        typeof(SelectionInformation), typeof(SelectionRecallBehavior), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

    /// <summary>
    /// Enables or disable the Selection Recall behavior on a TextBox.
    /// </summary>
    /// <param name="obj">TextBox that has the behavior applied</param>
    /// <param name="recall">True to recall, false not to.</param>
    public static void SetSelectionRecall(DependencyObject obj, bool recall) {
      obj.SetValue(SelectionRecallProperty, recall);
    }

    /// <summary>
    /// Determines whether or not Selection Recall is on or off.
    /// </summary>
    /// <param name="obj">TextBox that has the behavior applied. </param>
    /// <returns>True if recalling, false if not.</returns>
    [SuppressMessage(
      "Microsoft.Design",
      "CA1062:Validate arguments of public methods",
      Justification = "Used only with the expected argument type.")]
    public static bool GetSelectionRecall(DependencyObject obj) {
      return (bool)obj.GetValue(SelectionRecallProperty);
    }

    private static void SelectionRecallChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
      var textBox = obj as TextBox;
      if (textBox == null) {
        return;
      }

      // A fresh record is set on every change, including when the behavior is turned off, so
      // earlier mouse points and selection are dropped.
      textBox.SetValue(_selectionInformationProperty, new SelectionInformation());

      // Handlers are added on true and removed on false; setting true twice without false in
      // between adds each handler twice.
      if ((bool)e.NewValue) {
        textBox.TextChanged += RecallSelection;
        textBox.SelectionChanged += UpdateSelectionInformation;
        textBox.PreviewMouseLeftButtonDown += UpdateMouseDown;
        textBox.PreviewMouseMove += UpdateMouseMove;
        textBox.PreviewMouseDown += UpdatePreviewMouseDown;
      } else {
        textBox.TextChanged -= RecallSelection;
        textBox.SelectionChanged -= UpdateSelectionInformation;
        textBox.PreviewMouseLeftButtonDown -= UpdateMouseDown;
        textBox.PreviewMouseMove -= UpdateMouseMove;
        textBox.PreviewMouseDown -= UpdatePreviewMouseDown;
      }
    }

    private static void UpdateMouseMove(object sender, MouseEventArgs e) {
      // Only drags are recorded; plain moves would overwrite the point that tells which way the
      // selection was made.
      if (e.LeftButton == MouseButtonState.Pressed) {
        var textBox = (TextBox)sender;
        var info = (SelectionInformation)textBox.GetValue(SelectionRecallBehavior._selectionInformationProperty);
        info.MouseMovePoint = e.GetPosition(textBox);
      }
    }

    private static void UpdateMouseDown(object sender, MouseButtonEventArgs e) {
      var textBox = (TextBox)sender;
      var info = (SelectionInformation)textBox.GetValue(SelectionRecallBehavior._selectionInformationProperty);
      info.MouseDownPoint = e.GetPosition(textBox);
    }

    private static void UpdateSelectionInformation(object sender, RoutedEventArgs e) {
      var textBox = (TextBox)sender;
      var info = (SelectionInformation)textBox.GetValue(SelectionRecallBehavior._selectionInformationProperty);
      info.SelectionStart = textBox.SelectionStart;
      info.SelectionLength = textBox.SelectionLength;
    }

    /// <summary>
    /// Restores the last selection recorded before the text changed, which keeps a selection made
    /// with the mouse in place across the change.
    /// </summary>
    private static void RecallSelection(object sender, TextChangedEventArgs e) {
      var textBox = (TextBox)sender;
      var info = (SelectionInformation)textBox.GetValue(SelectionRecallBehavior._selectionInformationProperty);

      // For a leftward drag the caret goes at the end and the selection is grown left one
      // character at a time, so the anchor stays on the right. Example: start 4, length 3 puts the
      // caret at 7, then selects 3 characters to the left.
      if (info.IsMouseLeftOfStart) {
        int selectionLength = info.SelectionLength;
        textBox.CaretIndex = info.SelectionStart + info.SelectionLength;
        for (int i = 0; i < selectionLength; i++) {
          EditingCommands.SelectLeftByCharacter.Execute(null, textBox);
        }
      } else {
        // For a rightward or click-only selection, setting start then length leaves the anchor on
        // the left.
        textBox.SelectionStart = info.SelectionStart;
        textBox.SelectionLength = info.SelectionLength;
      }
    }

    private static void UpdatePreviewMouseDown(object sender, MouseButtonEventArgs mouseArgs) {
      var tb = sender as TextBox;

      if (tb == null) {
        return;
      }

      // Nothing is raised when the parent is missing or is not a FrameworkElement.
      var container = tb.Parent as FrameworkElement;
      if (container == null) {
        return;
      }

      // A new MouseDown event is raised on the parent so that it sees presses the TextBox would
      // otherwise handle.
      var newArgs = new MouseButtonEventArgs(mouseArgs.MouseDevice, mouseArgs.Timestamp,
                    mouseArgs.ChangedButton) {
        RoutedEvent = UIElement.MouseDownEvent
      };

      container.RaiseEvent(newArgs);
    }

    /// <summary>
    /// Extra information required to recall selection for WPF to the way it used to be pre-4.0
    /// </summary>
    private sealed class SelectionInformation {
      internal Point MouseDownPoint { get; set; }

      internal Point MouseMovePoint { get; set; }

      internal int SelectionStart { get; set; }

      internal int SelectionLength { get; set; }

      internal bool IsMouseLeftOfStart {
        get {
          // Equal X values count as not left, so a click without a drag takes the plain restore
          // path.
          return MouseMovePoint.X < MouseDownPoint.X;
        }
      }
    }
  }
}
