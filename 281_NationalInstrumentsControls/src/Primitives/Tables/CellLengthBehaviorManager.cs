namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Manages a default <see cref="CellLengthBehavior"/> that all cells use while allowing specific cells to have
/// behavior exceptions.
/// </summary>
public class CellLengthBehaviorManager : ICellLengthBehaviorManager
{
  private readonly Dictionary<int, CellLengthBehavior> _behaviorExceptions = new();
  private CellLengthBehavior _defaultCellBehavior;

  /// <summary>
  /// Gets or sets that default cell behavior that all cells use.
  /// </summary>
  /// <value>
  /// The default cell behavior.
  /// </value>
  /// <remarks>
  /// Any cells contained in the behavior exceptions collection will override the default.
  /// Setting this property does not invalidate the behavior exceptions collection.
  /// </remarks>
  public CellLengthBehavior DefaultCellBehavior
  {
    get => _defaultCellBehavior;
    set
    {
      // If the old default was star, the current flag may only reflect that default, so it is
      // rebuilt from the exceptions. Otherwise the flag came from exceptions alone and is kept.
      HasStarSizedCells = value.IsStar || (_defaultCellBehavior.IsStar ? false : HasStarSizedCells) ||
                          HasStarExceptions;
      _defaultCellBehavior = value;
    }
  }

  /// <inheritdoc />
  public bool HasStarSizedCells { get; private set; }

  /// <inheritdoc />
  public CellLengthBehavior GetCellBehavior(int cellIndex) =>
    _behaviorExceptions.TryGetValue(cellIndex, out CellLengthBehavior exception)
      ? exception
      : DefaultCellBehavior;

  /// <inheritdoc />
  public void SetCellBehaviorExceptions(IDictionary<int, CellLengthBehavior> exceptions)
  {
    _behaviorExceptions.Clear();
    HasStarSizedCells = DefaultCellBehavior.IsStar;

    foreach ((int cellIndex, CellLengthBehavior exception) in exceptions)
    {
      SetCellBehavior(cellIndex, exception);
    }
  }

  /// <inheritdoc />
  public void SetCellBehavior(int cellIndex, CellLengthBehavior exception)
  {
    // This only ever sets the flag. ClearCellBehavior, SetCellBehaviorExceptions and the
    // DefaultCellBehavior setter are where it is recomputed.
    HasStarSizedCells |= exception.IsStar;
    _behaviorExceptions[cellIndex] = exception;
  }

  /// <inheritdoc />
  public void ClearCellBehavior(int cellIndex)
  {
    _behaviorExceptions.Remove(cellIndex);
    HasStarSizedCells = DefaultCellBehavior.IsStar || HasStarExceptions;
  }

  /// <inheritdoc />
  public IDictionary<int, CellLengthBehavior> GetStarSizedCells(int cellCount)
  {
    Dictionary<int, CellLengthBehavior> starSized;

    // Example with a star default, exceptions {1: fixed, 7: star} and cellCount 4: the result
    // holds 0, 2 and 3 with the default. Index 7 is beyond the count and is left out.
    if (DefaultCellBehavior.IsStar)
    {
      starSized = new Dictionary<int, CellLengthBehavior>(cellCount);

      for (int i = 0; i < cellCount; i++)
      {
        if (!_behaviorExceptions.TryGetValue(i, out var exception))
        {
          starSized[i] = DefaultCellBehavior;
        }
        else if (exception.IsStar)
        {
          starSized[i] = exception;
        }
      }
    }
    else
    {
      // With a non-star default, only star exceptions below cellCount are returned.
      starSized = _behaviorExceptions
        .Where(kvp => kvp.Key < cellCount && kvp.Value.IsStar)
        .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
    }

    return starSized;
  }

  private bool HasStarExceptions => _behaviorExceptions.Values.Any(e => e.IsStar);
}
