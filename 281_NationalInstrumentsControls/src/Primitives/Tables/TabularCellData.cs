using System.ComponentModel;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// Provides access to the data stored in a cell
/// </summary>
public class TabularCellData : INotifyPropertyChanged, IProvideTabularCellDataKey
{
    private readonly ITabularDataProvider _tabularDataProvider;
    /// <summary>
    /// Not readonly, because RefreshTabularPropertiesFromProvider re-points this instance at
    /// another cell and Value and Key then follow the new index.
    /// </summary>
    private TableIndex _index;

    /// <inheritdoc/>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    /// Initializes a new TabularCellData instance
    /// </summary>
    /// <param name="index">The location of the cell</param>
    /// <param name="tabularDataProvider">provides access to the data</param>
    public TabularCellData(TableIndex index, ITabularDataProvider tabularDataProvider)
    {
        _index = index;
        _tabularDataProvider = tabularDataProvider;
    }
    /// <summary>
    /// Gets and sets the data in the cell
    /// </summary>
    public object? Value
    {
        // The value is not cached, so every read goes to the provider.
        get => _tabularDataProvider.GetCellValue(_index.RowIndex, _index.ColumnIndex);
        set
        {
            _tabularDataProvider.SetCellValue(_index.RowIndex, _index.ColumnIndex, value);
            // Raised after the provider write, so listeners re-read whatever the provider now
            // returns.
            OnPropertyChanged(nameof(Value));
        }
    }
    /// <summary>
    /// The current location of the cell
    /// </summary>
    public TableIndex Index
    {
        get { return _index; }
    }
    /// <summary>
    /// Invokes the PropertyChanged notification
    /// </summary>
    /// <param name="propertyName">name of property to raise notification for</param>
    protected virtual void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Updates the index of the cell
    /// </summary>
    /// <param name="newIndex">The new location of the cell</param>
    public virtual void RefreshTabularPropertiesFromProvider(TableIndex newIndex)
    {
        _index = newIndex;
        // Only Value is raised. No notification is raised for Index even though it changed.
        OnPropertyChanged(nameof(Value));
    }

    /// <summary>
    /// Provides a generic "value-type key" equatable to compare data type value
    /// </summary>
    public virtual TabularCellDataKey Key => new TabularCellDataKey(Value);
}
