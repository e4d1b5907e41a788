using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;
using DataTemplate = System.Windows.DataTemplate;

namespace NationalInstruments.Controls.Primitives
{
  /// <summary>
  /// A control used for editing arrays of digital data.
  /// </summary>
  public class DigitalArrayViewer : ArrayViewer
  {
    private static readonly DataTemplate _columnHeaderTemplate;
    private static readonly DataTemplate _rowHeaderTemplate;

    // This mapping is stored as a field, rather than being constructed in the OnKeyDown handler,
    // in order to ensure we use the same instance when checking for handled keys in OnPreviewKeyDown
    // (avoid textbox catching tunnelling event).
    private static readonly Dictionary<Key, string> _keyMapping = new Dictionary<Key, string>
    {
      { Key.D0, "0" },
      { Key.NumPad0, "0" },
      { Key.D1, "1" },
      { Key.NumPad1, "1" },
      { Key.L, "L" },
      { Key.H, "H" },
      { Key.X, "X" },
      { Key.Z, "Z" }
    };

    /// <summary>
    /// Handles the dependency property that determines whether digital values can be edited.
    /// </summary>
    public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
       "IsReadOnly",
       typeof(bool),
       typeof(DigitalArrayViewer),
       new PropertyMetadata(false));

    /// <summary>
    /// Gets or sets whether the digital values are read-only.
    /// </summary>
    public bool IsReadOnly
    {
      get
      {
        return (bool)GetValue(IsReadOnlyProperty);
      }
      set
      {
        SetValue(IsReadOnlyProperty, value);
      }
    }

    /// <summary>
    /// Value must hold a two-dimensional DigitalState array, or this cast throws.
    /// </summary>
    private DigitalState[,] DigitalData
    {
      get
      {
        return (DigitalState[,])Value;
      }
    }

    /// <inheritdoc />
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            var cellIndex = GetActiveCellIndex();

            // Typing does nothing with no active cell, in read-only mode, or for keys outside the
            // mapping.
            if (cellIndex == TableIndex.Invalid || !IsKeyValid(e.Key))
            {
                return;
            }

            // The lookup cannot miss, because IsKeyValid above already required the key to be in
            // the mapping.
            DigitalState digitalState = DigitalStateValueConverter.GetDigitalStateFromString(_keyMapping[e.Key]);
            SetCellValue(cellIndex.RowIndex, cellIndex.ColumnIndex, digitalState);

            // The column may step one past the last column; the row and column extents below allow
            // the same, so the active cell can sit just outside the data.
            var newCellIndex = new TableIndex(cellIndex.RowIndex, cellIndex.ColumnIndex + 1);
            SetActiveCellIndex(newCellIndex);
        }

    /// <inheritdoc />
    protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // The extents are read before the switch and used as the upper clamps, so Right and
            // Down can reach index rows or columns, one past the last element.
            var rows = ListHelper.GetLength(ArrayData, 0);
            var columns = ListHelper.GetLength(ArrayData, 1);

            // If alt or cntrl modifier is pressed then do not change the active cell.
            if (!Keyboard.Modifiers.HasFlag(ModifierKeys.Alt) && !Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                switch (e.Key)
                {
                    // These keys are handled by tabular control directly or need special handling below.
                    // Alt and Cntrl are already filtered out.
                    // This code relies on the fact that arrow keys don't change the active cell.
                    case Key.Tab:
                        break;

                    // Override the previous default tab stop functionality.
                    // Seek to next cell instead of the next control.
                    case Key.Right:
                        TableIndex cellIndexRight = GetActiveCellIndex();
                        cellIndexRight = new TableIndex(cellIndexRight.RowIndex, Math.Min(cellIndexRight.ColumnIndex + 1, columns));
                        SetActiveCellIndex(cellIndexRight);
                        e.Handled = true;
                        break;

                    // Override the previous default tab stop functionality.
                    // Seek backward one cell.
                    case Key.Left:
                        TableIndex cellIndexLeft = GetActiveCellIndex();
                        cellIndexLeft = new TableIndex(cellIndexLeft.RowIndex, Math.Max(0, cellIndexLeft.ColumnIndex - 1));
                        SetActiveCellIndex(cellIndexLeft);
                        e.Handled = true;
                        break;

                    // Override the previous default tab stop functionality.
                    // Seek to the top moving by one row.
                    case Key.Up:
                        TableIndex cellIndexUp = GetActiveCellIndex();
                        cellIndexUp = new TableIndex(Math.Max(0, cellIndexUp.RowIndex - 1), cellIndexUp.ColumnIndex);
                        SetActiveCellIndex(cellIndexUp);
                        e.Handled = true;
                        break;

                    // Override the previous default tab stop functionality.
                    // Seek to the lower move moving by one row.
                    case Key.Down:
                        TableIndex cellIndexDown = GetActiveCellIndex();
                        cellIndexDown = new TableIndex(Math.Min(cellIndexDown.RowIndex + 1, rows), cellIndexDown.ColumnIndex);
                        SetActiveCellIndex(cellIndexDown);
                        e.Handled = true;
                        break;

                    // The row and column heading are considered invisible for editing purposes.
                    // After setting a value the cursor will move to the next cell automatically.
                    // When hitting the return key the next cell to edit will be in the first column
                    // but the next row.
                    case Key.Return:
                        TableIndex cellIndexReturn = GetActiveCellIndex();
                        // Return moves to column 0 of the next row, clamped the same way as Down.
                        cellIndexReturn = new TableIndex(Math.Min(cellIndexReturn.RowIndex + 1, rows), 0);
                        SetActiveCellIndex(cellIndexReturn);
                        e.Handled = true;
                        break;

                    // For some reason having cases for all character keys
                    // as 'handled = true' and only catch the value keys above
                    // does not work. So the below code is used to only mark valid
                    // keys as handled.
                    default:

                        // Mark current event as handled if it not a valid key press.
                        // This way events do not get bubbled / re-routed to unwanted controls
                        // like the tree view.
                        string value;
                        // Keys with a digital value are left unhandled so OnKeyDown can write
                        // them; every other key is swallowed here.
                        if (!(_keyMapping.TryGetValue(e.Key, out value)))
                        {
                            e.Handled = true;
                        }
                        break;
                }
            }
        }

    /// <inheritdoc />
    protected override object GetCellValue(int row, int column)
    {
      DigitalState[,] digitalValues = DigitalData;
      // Cells outside the array, or with no data, show ForceDown instead of throwing on an
      // out-of-range index.
      if (ArrayData == null || row >= digitalValues.GetLength(0) || column >= digitalValues.GetLength(1))
      {
        return DigitalState.ForceDown;
      }

      return ListHelper.GetValue(ArrayData, row, column);
    }

    /// <inheritdoc />
    protected override object ConvertValue(System.Type elementType, object value)
    {
      // Values are passed through unchanged because cells already hold DigitalState values.
      return value;
    }

    /// <inheritdoc />
    protected override TabularCellLoader GetColumnHeaderTemplate(int column)
    {
      return new TabularCellLoader(_columnHeaderTemplate);
    }

    /// <inheritdoc />
    protected override TabularCellLoader GetRowHeaderTemplate(int row)
    {
      return new TabularCellLoader(_rowHeaderTemplate);
    }

    /// <inheritdoc />
    protected override IProvideTabularCellDataKey GetRowHeaderDataContext(int row)
    {
      return new DigitalArrayRowHeaderContext(row, DigitalData);
    }

    /// <inheritdoc />
    protected override IProvideTabularCellDataKey GetColumnHeaderDataContext(int column)
    {
      return new DigitalArrayColumnHeaderContext(column, DigitalData);
    }

    /// <summary>
    /// Determines whether the specified key is a digital element or a parameter key.
    /// </summary>
    internal bool IsKeyValid(Key key)
    {
      return !IsReadOnly && _keyMapping.ContainsKey(key);
    }

    /// <summary>
    /// Equality and hash use only the row index, so contexts with the same row are treated as the
    /// same key whatever array they hold.
    /// </summary>
    private struct DigitalArrayRowHeaderContext : IProvideTabularCellDataKey, IEquatable<DigitalArrayRowHeaderContext>
    {
      public DigitalArrayRowHeaderContext(int rowIndex, DigitalState[,] arrayData)
      {
        RowIndex = rowIndex;
        ArrayData = arrayData;
      }

      public int RowIndex { get; }

      public DigitalState[,] ArrayData { get; }

      public TabularCellDataKey Key => new TabularCellDataKey(this);

      public bool Equals(DigitalArrayRowHeaderContext other)
      {
        return RowIndex == other.RowIndex;
      }

      public override int GetHashCode()
      {
        return RowIndex;
      }
    }

    /// <summary>
    /// As with the row context, only the column index takes part in equality and hashing.
    /// </summary>
    private struct DigitalArrayColumnHeaderContext : IProvideTabularCellDataKey, IEquatable<DigitalArrayColumnHeaderContext>
    {
      public DigitalArrayColumnHeaderContext(int columnIndex, DigitalState[,] arrayData)
      {
        ColumnIndex = columnIndex;
        ArrayData = arrayData;
      }

      public int ColumnIndex { get; }

      public DigitalState[,] ArrayData { get; }

      public TabularCellDataKey Key => new TabularCellDataKey(this);

      public bool Equals(DigitalArrayColumnHeaderContext other)
      {
        return ColumnIndex == other.ColumnIndex;
      }

      public override int GetHashCode()
      {
        return ColumnIndex;
      }
    }

    /// <summary>
    /// Both header templates are built once and shared by every instance.
    /// </summary>
    static DigitalArrayViewer()
    {
      // The template uses a static, fixed color brush in order to support theming in Reports.
      // Without a fixed color brush the color would change depending on whether we're in edit mode or not.
      _columnHeaderTemplate = CreateHeaderTemplate(
        nameof(DigitalArrayColumnHeaderContext.ColumnIndex),
        nameof(DigitalArrayColumnHeaderContext.ArrayData),
        new ColumnHeaderInfoConverter());

      _rowHeaderTemplate = CreateHeaderTemplate(
        nameof(DigitalArrayRowHeaderContext.RowIndex),
        nameof(DigitalArrayRowHeaderContext.ArrayData),
        new RowHeaderInfoConverter());
    }

    /// <summary>
    /// Builds a TextBlock bound to the index and the array through the converter, inside a Viewbox
    /// that only shrinks, so long labels scale down to fit the header.
    /// </summary>
    private static DataTemplate CreateHeaderTemplate(string indexToBind, string dataToBind, IMultiValueConverter converter)
    {
      var textFactory = new FrameworkElementFactory(typeof(TextBlock));
      var multiBinding = new MultiBinding { Converter = converter };
      multiBinding.Bindings.Add(new Binding(indexToBind) { Mode = BindingMode.OneWay });
      multiBinding.Bindings.Add(new Binding(dataToBind) { Mode = BindingMode.OneWay });
      textFactory.SetBinding(TextBlock.TextProperty, multiBinding);
      textFactory.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
      textFactory.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
      // Transparent, fixed brushes keep the header look the same in and out of edit mode.
      textFactory.SetValue(BorderBrushProperty, new SolidColorBrush(Colors.Transparent));
      textFactory.SetValue(BackgroundProperty, new SolidColorBrush(Colors.Transparent));
      textFactory.SetValue(IsHitTestVisibleProperty, false);

      var dataTemplate = new DataTemplate { DataType = typeof(string) };
      var viewFactory = new FrameworkElementFactory(typeof(Viewbox));
      viewFactory.AppendChild(textFactory);
      viewFactory.SetValue(Viewbox.StretchDirectionProperty, StretchDirection.DownOnly);
      dataTemplate.VisualTree = viewFactory;
      // Sealing lets the template be shared across instances and threads without further changes.
      dataTemplate.Seal();
      return dataTemplate;
    }

    private class RowHeaderInfoConverter : IMultiValueConverter
    {
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
        // The index is unset before the data context is attached, so the header shows nothing.
        if (values[0] == DependencyProperty.UnsetValue)
        {
          return string.Empty;
        }

        int rowIndex = (int) values[0];
        DigitalState[,] digitalArray = values[1] as DigitalState[,];
        // Rows past the end of the array get an empty label.
        if (digitalArray != null && rowIndex < digitalArray.GetLength(0))
        {
          return rowIndex.ToString(CultureInfo.InvariantCulture);
        }

        return string.Empty;
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
        throw ExceptionBuilderBase.NotSupported();
      }
    }

    private class ColumnHeaderInfoConverter : IMultiValueConverter
    {
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
        if (values[0] == DependencyProperty.UnsetValue)
        {
          return string.Empty;
        }

        int columnIndex = (int) values[0];
        DigitalState[,] digitalArray = values[1] as DigitalState[,];
        if (digitalArray != null)
        {
          int columns = digitalArray.GetLength(1);
          // Columns are numbered from the right, and only every fourth sample is labeled. With 8
          // columns, column 3 gives 8 - 4 = 4, which is labeled; column 4 gives 3, which is not.
          int sampleNumber = columns - (columnIndex + 1);
          // Column indexes at or past the column count give a negative sample number, and the
          // index check keeps them unlabeled.
          if (columnIndex < columns && sampleNumber % 4 == 0)
          {
            return sampleNumber.ToString(CultureInfo.InvariantCulture);
          }
        }

        return string.Empty;
      }

      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
        throw ExceptionBuilderBase.NotSupported();
      }
    }
  }
}
