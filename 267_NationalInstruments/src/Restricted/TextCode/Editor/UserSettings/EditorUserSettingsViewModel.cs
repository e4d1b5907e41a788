using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.TextCode.Resources;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
/// <summary>
/// The data manager of All TextCode user editor settings pages.
/// </summary>
internal class EditorUserSettingsViewModel : INotifyPropertyChanged, IDataErrorInfo
{
    private ObservableCollection<IDecorationSetting> _availableDecorationSettings;
    private IDecorationSetting _selectedDecorationSetting;
    /// <summary>
    /// Validation messages keyed by property name, read by the IDataErrorInfo indexer below. Each
    /// check removes its own key before validating again, so a message disappears once the value is
    /// valid.
    /// </summary>
    private readonly Dictionary<string, string> _errors = new Dictionary<string, string>();

    /// <summary>
    /// Constructor that composes the "EditorUserSettingsViewModel" class with its dependencies
    /// </summary>
    /// <param name="userSettings"><see cref="EditorUserSettingsManager" /> dependency</param>
    public EditorUserSettingsViewModel(EditorUserSettingsManager userSettings)
    {
        _userSettings = userSettings;
        // Removed again only in CommitOptionsUpdates and CancelOptionsUpdates. A view model that
        // is neither committed nor cancelled stays subscribed to the manager.
        _userSettings.PropertyChanged += HandleUserSettingsPropertyChanged;
        // Runs after the handler is attached, so any change notification it raises is forwarded to
        // the view.
        UserSettings.InitializeForEditing();
    }

    /// <summary>
    /// Provides access to the user settings manager class.
    /// </summary>
    public EditorUserSettingsManager UserSettings => _userSettings;

    internal IDictionary<string, string> Errors => _errors;

    /// <summary>
    /// Gets or sets a comma-separated list of column rule line numbers.
    /// </summary>
    public string ColumnRuleLines
    {
        get => UserSettings.ColumnRuleLines;
        set
        {
            // Invalid text is not stored. The manager keeps its last valid value, and the error
            // stays in Errors for the binding to show.
            if (VerifyAndUpdateColumnRules(value))
            {
                UserSettings.ColumnRuleLines = value;
                OnPropertyChanged(nameof(ColumnRuleLines));
            }
        }
    }

    /// <summary>
    /// Gets or sets the duration the editor looks for context keywords when auto completing.
    /// </summary>
    public int AutoCompletionDelay
    {
        get => UserSettings.AutoCompletionDelay;
        set
        {
            // Values outside 0..9999 are not stored and leave an error under AutoCompletionDelay.
            if (VerifyAndUpdateAutoCompletionDelay(value))
            {
                UserSettings.AutoCompletionDelay = value;
                OnPropertyChanged(nameof(AutoCompletionDelay));
            }
        }
    }

    /// <summary>
    /// Gets the collection of formatting descriptions, combining default keywords and user-provided ones.
    /// </summary>
    public ObservableCollection<IDecorationSetting> AvailableDecorationSettings
    {
        get
        {
            if (_availableDecorationSettings == null)
            {
                // Read from the manager once. Settings added to or removed from the manager
                // afterwards do not appear in this collection.
                _availableDecorationSettings = new ObservableCollection<IDecorationSetting>(UserSettings.GetDecorationSettings());
            }

            return _availableDecorationSettings;
        }
    }

    /// <summary>
    /// Gets or sets the currently selected decoration setting in the <see cref="AvailableDecorationSettings" />.
    /// </summary>
    public IDecorationSetting SelectedDecorationSetting
    {
        get => _selectedDecorationSetting;
        set
        {
            _selectedDecorationSetting = value;
            OnPropertyChanged(nameof(SelectedDecorationSetting));
        }
    }

    /// <summary>
    /// Gets or sets the family of the the currently selected editor font.
    /// </summary>
    public FontFamily SelectedEditorFont
    {
        // Builds a new FontFamily from the stored name on every read. Change notification comes
        // from the manager's SelectedEditorFontName event, which HandleUserSettingsPropertyChanged
        // renames.
        get => new FontFamily(UserSettings.SelectedEditorFontName);
        // value must not be null, because only its Source name is kept.
        set => UserSettings.SelectedEditorFontName = value.Source;
    }

    /// <summary>
    /// Gets or sets the size of the the currently selected editor font.
    /// </summary>
    public double SelectedEditorFontSize
    {
        get => UserSettings.SelectedEditorFontSize;
        set => UserSettings.SelectedEditorFontSize = value;
    }

    /// <summary>
    /// Gets or sets whether the ruler margin is visible.
    /// </summary>
    public bool IsRulerMarginVisible
    {
        get => UserSettings.IsRulerMarginVisible;
        set
        {
            UserSettings.IsRulerMarginVisible = value;
            OnPropertyChanged(nameof(IsRulerMarginVisible));
        }
    }

    /// <summary>
    /// Gets or sets whether the line number margin is visible.
    /// </summary>
    public bool IsLineNumberMarginVisible
    {
        get => UserSettings.IsLineNumberMarginVisible;
        set
        {
            UserSettings.IsLineNumberMarginVisible = value;
            OnPropertyChanged(nameof(IsLineNumberMarginVisible));
        }
    }

    /// <summary>
    /// Gets or sets whether highlighting of the line containing the caret is on.
    /// </summary>
    public bool IsCurrentLineHighlightActive
    {
        get => UserSettings.IsCurrentLineHighlightActive;
        set
        {
            UserSettings.IsCurrentLineHighlightActive = value;
            OnPropertyChanged(nameof(IsCurrentLineHighlightActive));
        }
    }

    /// <summary>
    /// Gets or sets whether automatic highlighting of the current word containing a caret is on.
    /// </summary>
    public bool IsCurrentTextHighlightActive
    {
        get => UserSettings.IsCurrentTextHighlightActive;
        set
        {
            UserSettings.IsCurrentTextHighlightActive = value;
            OnPropertyChanged(nameof(IsCurrentTextHighlightActive));
        }
    }

    /// <summary>
    /// Gets or sets whether automatic highlighting of a statement surrounding the caret is on.
    /// </summary>
    public bool IsCurrentScopeHighlightActive
    {
        get => UserSettings.IsCurrentScopeHighlightActive;
        set
        {
            UserSettings.IsCurrentScopeHighlightActive = value;
            OnPropertyChanged(nameof(IsCurrentScopeHighlightActive));
        }
    }

    /// <summary>
    /// Gets or sets number of spaces that a single tab character represents in the text.
    /// </summary>
    public int TabSize
    {
        get => UserSettings.TabSize;
        set
        {
            // Values outside 1..60 are not stored and leave an error under TabSize.
            if (VerifyAndUpdateTabSize(value))
            {
                UserSettings.TabSize = value;
                OnPropertyChanged(nameof(TabSize));
            }
        }
    }

    /// <summary>
    /// Commits the current in-memory settings and stops listening to their changes.
    /// </summary>
    public void CommitOptionsUpdates()
    {
        UserSettings.CommitUserSettings();
        // Unsubscribes after committing, so notifications raised during the commit still reach the
        // view.
        _userSettings.PropertyChanged -= HandleUserSettingsPropertyChanged;
    }

    /// <summary>
    /// Rejects any updated settings that are currently in memory.
    /// </summary>
    public void CancelOptionsUpdates()
    {
        UserSettings.CancelPendingChanges();
        _userSettings.PropertyChanged -= HandleUserSettingsPropertyChanged;
    }

    /// <summary>
    /// Resets the colors on the colors-and-fonts settings page back to their original values.
    /// </summary>
    public void ResetColors()
    {
        UserSettings.ClearAllColorsToDefault();
    }

    /// <summary>
    /// Revert all user options back to the factory default.
    /// </summary>
    public void ResetToDefault()
    {
        ResetColors();
        UserSettings.ClearFontSettings();
    }

    internal bool VerifyAndUpdateColumnRules(string colRulesText)
    {
        // Empty entries between commas are dropped. For "4, 80,,120" this gives "4", " 80", "120".
        // An empty string yields no entries and passes; null throws.
        var columnValues = colRulesText.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

        // The old message is cleared first, so a corrected value leaves no error behind.
        if (Errors.ContainsKey(LocalizationHelpers.NotLocalized(nameof(ColumnRuleLines))))
        {
            Errors.Remove(LocalizationHelpers.NotLocalized(nameof(ColumnRuleLines)));
        }

        foreach (var t in columnValues)
        {
            // Whitespace-only entries are skipped. int.TryParse accepts surrounding spaces, so "
            // 80" passes. Only the number format is checked, not its range.
            if (!string.IsNullOrWhiteSpace(t)
                && !int.TryParse(t, out _))
            {
                // The first bad entry stops the scan. "80,abc" fails at "abc".
                Errors[LocalizationHelpers.NotLocalized(nameof(ColumnRuleLines))] = TextCodeStrings.BadColumnRuleFormat;
                return false;
            }
        }
        return true;
    }

    internal bool VerifyAndUpdateAutoCompletionDelay(int delay)
    {
        const int minDelay = 0;
        // MaxDelay value - 1 digit for seconds and 3 digits for 0.001 seconds
        const int maxDelay = 9999;
        return VerifyAndUpdateIntegerValue(
            delay,
            minDelay,
            maxDelay,
            LocalizationHelpers.NotLocalized(nameof(AutoCompletionDelay)),
            TextCodeStrings.InvalidAutoCompletionDelayValue);
    }

    internal bool VerifyAndUpdateTabSize(int tab)
    {
        const int minTab = 1;
        // Inclusive bounds: 1 and 60 pass, 0 and 61 fail.
        const int maxTab = 60;
        return VerifyAndUpdateIntegerValue(
            tab,
            minTab,
            maxTab,
            LocalizationHelpers.NotLocalized(nameof(TabSize)),
            TextCodeStrings.InvalidTabSizeValue);
    }

    /// <summary>
    /// Callers store the value only when this returns true. On false, errorMessage stays under
    /// errorKey until the next check for that key.
    /// </summary>
    private bool VerifyAndUpdateIntegerValue(int value, int min, int max, string errorKey, string errorMessage)
    {
        if (Errors.ContainsKey(errorKey))
        {
            Errors.Remove(errorKey);
        }

        if (value < min || value > max)
        {
            Errors[errorKey] = errorMessage;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Handles the property changed events on the in-memory user settings object.
    /// This emits our own version of the event with modified names that are used in this object.
    /// </summary>
    protected void HandleUserSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        var propertyName = e.PropertyName;
        if (sender is EditorUserSettingsManager)
        {
        switch (propertyName)
            {
            // The manager's property name differs from this view model's, so it is renamed for the
            // SelectedEditorFont binding.
            case "SelectedEditorFontName":
            OnPropertyChanged(nameof(SelectedEditorFont));
            break;

            default:
            // Forwarded unchanged, so a view model property must share the manager's name for its
            // binding to refresh.
            OnPropertyChanged(propertyName);
            break;
            }
        }
        return;
    }
    #region INotifyPropertyChanged

    /// <summary>
    /// Raised when a property on this object has a new value.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private readonly EditorUserSettingsManager _userSettings;

    /// <summary> Notify clients that a property value has changed. </summary>
    /// <param name="propertyName"> Name of the property. </param>
    private void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    #region IDataErrorInfo

    /// <summary>
    /// Gets an error message indicating what is wrong with this object.
    /// </summary>
    public string Error => string.Empty;

    /// <summary>
    /// Gets the error message for the property with the given name.
    /// </summary>
    /// <param name="columnName">Name of property whose error message to get.</param>
    /// <returns>Error message of specified property.</returns>
    public string this[string columnName] => Errors.TryGetValue(columnName, out string error) ? error : string.Empty;

    #endregion
}
}
