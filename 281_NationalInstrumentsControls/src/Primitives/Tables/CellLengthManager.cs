using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Manages a default <see cref="CellLength"/> that all cells use while allowing specific cells to have
/// length exceptions.
/// </summary>
public sealed class CellLengthManager : ICellLengthManager
{
  private static readonly IDictionary<int, CellLength> _emptyExceptions = new Dictionary<int, CellLength>();

  private readonly Dictionary<int, CellLength> _lengthExceptions = new();
  private CellLength _defaultCellLength;
  private Pair<int, double> _cachedTotalLength;

  /// <summary>
  /// Initializes a new instance of the <see cref="CellLengthManager" /> class.
  /// </summary>
  /// <param name="defaultCellLength">
  /// The cell length used by all cells by default.
  /// </param>
  public CellLengthManager(CellLength defaultCellLength) => DefaultCellLength = defaultCellLength;

  /// <summary>
  /// Represents the event handler for the cell length changes.
  /// </summary>
  public event EventHandler CellLengthChanged;

  /// <summary>
  /// Called when the cell length changes.
  /// </summary>
  /// <param name="e">
  /// The arguments for the cell length changed event.
  /// </param>
  private void OnCellLengthChanged(EventArgs e)
  {
    DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
    // Reads the handler field atomically, so a subscriber removed on another thread cannot null it
    // between the check and the call.
    Interlocked.CompareExchange(ref CellLengthChanged, null, null)?.Invoke(this, e);
  }

  /// <summary>
  /// Gets or sets the default cell length all cells use.
  /// </summary>
  /// <value>
  /// The default cell length all cells use.
  /// </value>
  /// <remarks>
  /// Any cells contained in the length exceptions collection will override the default.
  /// Setting this property does not invalidate the length exceptions collection.
  /// </remarks>
  public CellLength DefaultCellLength
  {
    get => _defaultCellLength;
    set
    {
      // The length is truncated to a whole number of at least 1, then clipped to its range: 0.4
      // becomes 1 and 12.7 becomes 12. Under the default range this keeps the default positive,
      // and GetCellIndex divides by it.
      int updatedLength = Math.Max(1, (int)value.Value);
      CellLength updated = value.ChangeLength(updatedLength);
      // An unchanged value means no cache reset and no event.
      if (_defaultCellLength != updated)
      {
        _defaultCellLength = updated;
        ResetCachedTotalLength();
        OnCellLengthChanged(EventArgs.Empty);
      }
    }
  }

  /// <inheritdoc />
  public void SetCellLengthExceptions(IDictionary<int, CellLength> exceptions)
  {
    // Null counts as empty. An identical set returns without raising CellLengthChanged.
    if (EqualDictionaries(_lengthExceptions, exceptions ?? _emptyExceptions))
    {
      return;
    }

    _lengthExceptions.Clear();

    if (exceptions is not null)
    {
      foreach ((int cellIndex, CellLength length) in exceptions)
      {
        // Exception lengths are truncated to whole numbers but, unlike the default, not raised to
        // 1.
        _lengthExceptions.Add(cellIndex, length.ChangeLength((int)length.Value));
      }
    }

    ResetCachedTotalLength();
    OnCellLengthChanged(EventArgs.Empty);
  }

  /// <inheritdoc />
  public Dictionary<int, CellLength> GetCellLengthExceptions() => new(_lengthExceptions);

  /// <inheritdoc />
  /// <remarks>
  /// This value is cached based on the <paramref name="cellCount"/>, so repeated calls will
  /// provide approximately O(1) performance.
  /// Whenever a value is changed on this object, the cache will be invalidated.
  /// </remarks>
  public double GetTableLength(int cellCount)
  {
    // Negative counts are treated as 0.
    MathUtility.UseIfLarger(0, ref cellCount);
    // A reset leaves (0, 0), which is also the correct cached answer for 0 cells.
    if (_cachedTotalLength.Item1 != cellCount)
    {
      _cachedTotalLength = Create.Pair(cellCount, GetTablePosition(cellCount));
    }

    return _cachedTotalLength.Item2;
  }

  private void ResetCachedTotalLength() => _cachedTotalLength = default;

  /// <inheritdoc />
  public double GetTablePosition(int cellIndex)
  {
    double location = 0;
    int exceptionCount = 0;

    // The start of a cell equals the exception lengths before it plus the default times the
    // remaining cells. With default 20 and exception {1: 50}, cell 3 starts at 50 + 20 * 2 = 90.
    foreach ((int index, CellLength length) in _lengthExceptions)
    {
      if (index >= cellIndex)
      {
        continue;
      }

      exceptionCount++;
      location += length.Value;
    }

    location += DefaultCellLength.Value * (cellIndex - exceptionCount);
    return location;
  }

  /// <inheritdoc />
  public int GetCellIndex(double documentPosition, out double cellPosition)
  {
    double defaultLength = DefaultCellLength.Value;

    if (documentPosition < 0 || defaultLength <= 0)
    {
      // Document position can be any value and can be less than 0 due to scrolling
      // verses viewing.  Values less than 0 offset the viewport to display to the left
      // of the visible table.
      cellPosition = 0;
      return -1;
    }

    double tablePosition = 0;
    int remainingExceptions = 0;
    int cellIndex = 0;

    // Walks cell by cell only until every exception has been passed; the rest is computed
    // arithmetically.
    while (remainingExceptions < _lengthExceptions.Count)
    {
      if (!_lengthExceptions.TryGetValue(cellIndex, out CellLength length))
      {
        length = DefaultCellLength;
      }
      else
      {
        remainingExceptions++;
      }

      tablePosition += length.Value;
      if (tablePosition > documentPosition)
      {
        cellPosition = tablePosition - length.Value;
        return cellIndex;
      }

      cellIndex++;
    }

    // With default 20 and no exceptions, position 95 gives offset 4, which is cell 4 starting at
    // 80.
    double offset = Math.Floor((documentPosition - tablePosition) / defaultLength);
    cellPosition = tablePosition + (defaultLength * offset);
    double result = cellIndex + offset;
    // Very large positions saturate at int.MaxValue instead of overflowing the cast.
    return result > int.MaxValue ? int.MaxValue : (int)result;
  }

  /// <inheritdoc />
  public CellLength GetCellLength(int cellIndex) =>
    _lengthExceptions.TryGetValue(cellIndex, out CellLength exception) ? exception : DefaultCellLength;

  /// <inheritdoc />
  public void SetCellLength(int cellIndex, double length)
  {
    CellLength existingLength = GetCellLength(cellIndex);
    CellLength updatedLength = existingLength.ChangeLength(length);
    SetCellLength(cellIndex, updatedLength);
  }

  /// <inheritdoc />
  public void SetCellLength(int cellIndex, CellLength length)
  {
    // A length equal to the default is stored as no exception. Only the value is compared, not the
    // range.
    if (_defaultCellLength.Value.IsExactly(length.Value))
    {
      _lengthExceptions.Remove(cellIndex);
    }
    else
    {
      _lengthExceptions[cellIndex] = length;
    }

    ResetCachedTotalLength();
    OnCellLengthChanged(EventArgs.Empty);
  }

  /// <inheritdoc />
  public void RemoveCellLength(int cellIndex)
  {
    _lengthExceptions.Remove(cellIndex);
    ResetCachedTotalLength();
    OnCellLengthChanged(EventArgs.Empty);
  }

  /// <inheritdoc />
  public IEnumerable<CellLocation> GetCellsInViewport(double viewportPosition, double viewportLength)
  {
    int cellIndex = GetCellIndex(viewportPosition, out double position);
    if (cellIndex < 0)
    {
      // No cells are visible
      yield break;
    }

    // Keeps the first cell start at 0 or above.
    double tablePosition = Math.Max(0, position);
    // The - 1 means a cell that begins within the last unit of the viewport is not returned.
    double viewportLimit = viewportPosition + viewportLength - 1;
    while (tablePosition < viewportLimit)
    {
      CellLength cellLength = GetCellLength(cellIndex);
      yield return new CellLocation(cellIndex, tablePosition, tablePosition - viewportPosition, cellLength);
      tablePosition += cellLength.Value;
      if (cellIndex == int.MaxValue)
      {
        // Avoid integer overflow
        break;
      }

      cellIndex++;
    }
  }

  /// <inheritdoc />
  public int GetIndexOfLastCellInRange(double range, bool fullyVisible)
  {
    int currentIndex = GetCellIndex(range, out _);
    // When the next cell starts beyond the range, the found cell is cut off, so the cell before it
    // is the last one fully visible.
    if (fullyVisible && (GetTablePosition(currentIndex + 1) > range))
    {
      currentIndex--;
    }

    return currentIndex;
  }

  private static bool EqualDictionaries(Dictionary<int, CellLength> left, IDictionary<int, CellLength> right)
  {
    if (left.Count != right.Count)
    {
      return false;
    }

    foreach ((int key, CellLength value) in right)
    {
      if (!left.TryGetValue(key, out var cellLength) || cellLength != value)
      {
        return false;
      }
    }

    return true;
  }
}
