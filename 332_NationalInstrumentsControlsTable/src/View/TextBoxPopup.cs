using NationalInstruments.Controls.Tables.Model;
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using DispatcherExtensions = NationalInstruments.Core.DispatcherExtensions;

namespace NationalInstruments.Controls.Tables.View
{
  /// <summary>
  /// TextBox popup to edit Cells.
  /// </summary>
  public class TextBoxPopup : CellPopup
  {
    #region Fields

    /// <summary>
    /// Shared by every popup instance, so while one popup commits, IsEditorFor turns down any other
    /// popup created as a side effect of that commit.
    /// </summary>
    private static bool _isCommitting;

    /// <summary>
    /// Flag whether the edited value should be committed on close.
    /// </summary>
    private bool _shouldCommit = true;

    #endregion 

    #region Construction

    /// <summary>
    /// Initializes new instance of <see cref="TextBoxPopup"/>.
    /// </summary>
    /// <param name="table">Edited table.</param>
    /// <param name="cell">Edited cell.</param>
    public TextBoxPopup(IScalableConfigurationTable table, ICell cell) : base(table, cell)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the popup's child as a TextBox.
    /// </summary>
    public TextBox TextBox { get; private set; }

    /// <summary>
    /// Whether popup is ready for input.
    /// </summary>
    public bool IsReadyForInput { get; private set; }

    /// <summary>
    /// Whether popup has closed.
    /// </summary>
    public bool IsFinished { get; private set; }

    /// <summary>
    /// Whether the popup's textbox content should be selected when the popup opens.
    /// </summary>
    protected virtual bool SelectOnFocus { get { return false; } }

    #endregion

    #region Methods

    /// <inheritdoc/>
    public override void Edit()
    {
      // The TextBox must be created and made the child before the popup opens, because the sizing
      // and mouse capture below act on it.
      TextBox = CreateTextBox();
      Child = TextBox;
      IsOpen = true;

      // Positioning happens after IsOpen so the popup has been opened when it is placed over the
      // cell.
      SetPositionOverCell(CalculateIndent());

      TextBox.Height = CalculateTextBoxHeight();
      TextBox.Width = CalculateTextBoxWidth();
      var handler = new PopupMouseCaptureHandler(this);
      handler.CaptureMouseForTextBox(TextBox);

      // Deferred to Input priority so the text, caret and focus are set once the opened popup has
      // been laid out and ActualWidth and ActualHeight are meaningful for caret placement.
      DispatcherExtensions.IgnoreAwait(Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)(() =>
      {  
        // Keystrokes that started the edit replace the cell text, so typing over a cell begins a
        // fresh value.
        var popupKeyStrokes = Table.ReadPopupKeystrokes();
        if (!string.IsNullOrEmpty(popupKeyStrokes))
        {
          // Control characters such as a carriage return or backspace captured with the keystrokes
          // would otherwise land in the text.
          var cleanedKeyStrokes = RemoveControlCharacters(popupKeyStrokes);

          TextBox.Text = cleanedKeyStrokes;
          TextBox.CaretIndex = TextBox.Text.Length;
        }
        else if (SelectOnFocus)
        {
          TextBox.Text = CellText;
          TextBox.SelectAll();
        }
        else
        {
          // The mouse position is read before the text is assigned so the caret lands where the
          // user clicked.
          var mousePosition = Mouse.GetPosition(TextBox);
          TextBox.Text = CellText;
          TextBox.CaretIndex = GetCaretIndexFromPoint(mousePosition);
        }

        // Win32 focus is set on the popup's window handle first, because WPF keyboard focus alone
        // does not reach a TextBox inside a separate popup window.
        NativeMethods.SetFocus(TextBox);
        TextBox.Focus();
        IsReadyForInput = true;
      })));

      MonitorKeyAndMouseEvents();

      MonitorClosedEvent();
    }

    /// <summary>
    /// Removes control characters from a given strings.
    /// </summary>
    /// <returns>The cleaned string.</returns>
    private static string RemoveControlCharacters(string popupKeyStrokes)
    {
      return new string(popupKeyStrokes.Where(c => !char.IsControl(c)).ToArray());
    }

    /// <summary>
    /// The string representation of the cell's value.
    /// </summary>
    private string CellText
    {
      // A null cell or null value shows as an empty string rather than throwing.
      get { return Cell?.Value?.ToString() ?? string.Empty; }
    }

    /// <summary>
    /// Gets the caret index based on a visual's point within the display space.
    /// </summary>
    /// <param name="point">Logical point within the texbox.</param>
    /// <returns>TextBox's caret index.</returns>
    protected int GetCaretIndexFromPoint(Point point)
    {
      var textLength = TextBox.Text.Length;

      // A click outside the box, for example an edit started from the keyboard, puts the caret at
      // the end.
      if (!IsPointWithinBounds(point))
        return textLength;

      var pointIndex = TextBox.GetCharacterIndexFromPoint(point, true);
      var lastCharRight = TextBox.GetRectFromCharacterIndex(textLength).Right;
      // A click to the right of the last character would otherwise snap to the nearest index, so
      // it is sent to the end instead.
      return point.X < lastCharRight ? pointIndex : textLength;
    }
    
    private bool IsPointWithinBounds(Point point)
    {
       return point.X >= 0 && point.Y >= 0 && point.X <= TextBox.ActualWidth && point.Y <= TextBox.ActualHeight;
    }

    /// <summary>
    /// Creates the text box control.
    /// </summary>
    protected virtual TextBox CreateTextBox()
    {
      // Numeric columns are right aligned with padding that mirrors the left padding used for
      // text, keeping the edited text near where the cell drew it.
      var isNumeric = Cell.Column.IsNumericType();
      var textBox = new TextBox
      {
        TextAlignment = isNumeric ? TextAlignment.Right : TextAlignment.Left,
        Padding = isNumeric ? new Thickness(0, 1, 2, 0) : new Thickness(1, 1, 0, 0),
        VerticalContentAlignment = VerticalAlignment.Center,
      };

      return textBox;
    }

    /// <summary>
    /// Calculates the new width of the text box.
    /// </summary>
    protected virtual double CalculateTextBoxWidth()
    {
      // The box is kept slightly inside the visible part of the cell so it does not cover the cell
      // borders.
      return Cell.VisibleBounds.Width - 5;
    }

    /// <summary>
    /// Calculates the new height of the text box.
    /// </summary>
    protected virtual double CalculateTextBoxHeight()
    {
      return Cell.Bounds.Height - 3;
    }

    /// <summary>
    /// Calculates the amount that the popup should by indented from the cell.
    /// </summary>
    protected virtual double CalculateIndent()
    {
      return 0;
    }

    #endregion

    #region Static Methods

    // Issue 22788 - Further usages of CellPopups bypass the PreparingCell event. This event is uses for
    // implementing editors for polymorphic DataColumns based on the contents of the cell. If this is done interactively,
    // such that the first editor is created, followed by the second editor, special care needs to be made to ensure
    // we aren't doing any commits when we create the second editor.
    /// <inheritdoc/>
    public static bool IsEditorFor(ICell cell)
    {
      // Returns false while any popup is committing, so no editor opens in the middle of a commit.
      if (_isCommitting)
        return false;

      if (cell.IsInPolymorphicBatch())
        return false;

      var column = GetColumnIfEditable(cell);
      // Polymorphic columns are decided per value: only string or numeric values get a text box.
      if (column.IsPolymorphic())
      {
        var value = cell.Value;
        return value is string || value.IsNumericValue();
      }

      return column.Type == typeof(string) || column.IsNumericType();
    }

    #endregion
    #region ICellEditor Overrides

    /// <summary>
    /// Cancels editing a Cell and closes the editor.
    /// </summary>
    public override void Cancel()
    {
      // Must be cleared before base.Cancel, which may close the popup and run the Closed handler
      // that reads this flag.
      _shouldCommit = false;

      base.Cancel();
    }

    #endregion

    #region Helper Methods
    
    private void MonitorKeyAndMouseEvents()
    {
      PreviewKeyDown += (_, args) =>
      {
        // Tab and Enter commit. ClosedKey records which key was used, so the table can decide
        // where to move next.
        if (args.Key == Key.Tab || args.Key == Key.Enter)
        {
          _shouldCommit = true;
          args.Handled = true;
          ClosedKey = args.Key;
          // The close goes through the table rather than setting IsOpen directly, so the table can
          // follow its own steps for ending an edit.
          ScalableConfigurationTable.CloseCellPopup();
        }

        if (args.Key == Key.Escape)
        {
          _shouldCommit = false;
          args.Handled = true;
          ScalableConfigurationTable.CloseCellPopup();
        }
      };
    }

    private ScalableConfigurationTableBase ScalableConfigurationTable
    {
      get
      {
        return (ScalableConfigurationTableBase)Table;
      }
    }

    /// <summary>
    /// Commits <paramref name="textValue"/> to the edited Cell.
    /// </summary>
    protected virtual void CommitValue(string textValue)
    {
      Cell.Value = textValue;
    }

    /// <summary>
    /// Monitor for when the editor closes and update the cell if needed.
    /// </summary>
    private void MonitorClosedEvent()
    {
      Closed += (sender, args) =>
      {
        IsReadyForInput = false;

        // The static flag stops a commit that reenters from causing a second, nested commit.
        if (_shouldCommit && !_isCommitting)
        {
          _isCommitting = true;

          try
          {
            // A FormatException from an unparsable entry is swallowed, so bad text leaves the cell
            // unchanged and the popup still finishes.
            CommitValue(TextBox.Text);
          }
          catch (FormatException)
          {
          }
          finally
          {
            // The flag is reset however the commit ends, including when an exception escapes.
            _isCommitting = false;
          }
        }

        IsFinished = true;
      };
    }
    #endregion

    #region Nested Types

    private sealed class NativeMethods
    {
      [System.Runtime.InteropServices.DllImport("User32.dll")]
      public static extern IntPtr SetFocus(IntPtr hWnd);

      private NativeMethods()
      {
      }

      public static void SetFocus(UIElement element)
      {
        // FromVisual gives the HwndSource of the popup's own window, and its handle is what Win32
        // SetFocus needs.
        SetFocus(((HwndSource)PresentationSource.FromVisual(element)).Handle);
      }
    }

    #endregion
  }
}
