/*
 * Gathers the text editor's user settings into one shared exported object. These cover fonts, tab
 * size, margin and highlight flags, environment colour settings and the highlighting styles each
 * imported language declares. Each value loads lazily from the preferences store and falls back to
 * a coded default. The constructor caches the language styles, hides plain-text defaults that
 * other languages do not use, and registers styles and colours with the ambient highlighting style
 * registry; change handlers register them again when they change. Editing follows a set order:
 * InitializeForEditing starts tracking, the first change to each setting saves its old value in a
 * shared dictionary, and then CommitUserSettings writes the changed values or CancelPendingChanges
 * restores the saved ones. Simple values are stored under their property names, while colours and
 * styles are stored as DataContractSerializer XML under their keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using System.Windows.Media;
using System.Xml;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.SourceModel;
using static NationalInstruments.Core.LocalizationHelpers;
using HighlightingStyle = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
    /// <summary>Class responsible for collecting user settings for the text editor.</summary>
    [Export]
    [PartMetadata("RootContainer", "")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class EditorUserSettingsManager : INotifyPropertyChanged
    {
        // The file calls NotLocalized(...) in the plain form, which a using static does not reach for an extension method.
        private static string NotLocalized(string literal) => LocalizationHelpers.NotLocalized(literal);

        /// <summary>
        /// Key of the current line highlight colour. It is also a case label in
        /// OnEditorSettingPropertyChanged, so the getter and the switch match only while both use
        /// this constant.
        /// </summary>
        private const string CurrentLineColorSettingKey = "Current Line Highlight";
        /// <summary>
        /// Key of the delimiter matching colour, shared in the same way between its getter and the
        /// change handler's switch.
        /// </summary>
        private const string DelimiterMatchingColorSettingKey = "Delimiter Matching Highlight";
        /// <summary>
        /// Default colour string used by HighlightedText and by both colour slots of
        /// DelimiterMatchingHighlight, so changing it moves all three defaults together.
        /// </summary>
        private const string DefaultTextAndDelimiterHighlightColor = "#8099BBDA";

        /// <summary>
        /// Live language settings, grouped by setting type; GetLanguageHighlightingStyles only ever
        /// creates the TextHighlightingStyle entry. Every member has this manager's handlers
        /// attached. Commit and cancel look members up by SettingStorageKey in the set chosen by
        /// the snapshot's runtime type.
        /// </summary>
        private readonly Dictionary<Type, HashSet<LanguageDefinedSetting>> _languageSettingsCache = new Dictionary<Type, HashSet<LanguageDefinedSetting>>();
        /// <summary>
        /// Value of each setting before its first tracked change. Keys are of three kinds: property
        /// names for simple values, EditorDefinedSetting.Key for colours and SettingStorageKey for
        /// language styles. Commit and cancel walk this dictionary and then clear it.
        /// </summary>
        private readonly Dictionary<string, object> _initialValuesForEditedSettings = new Dictionary<string, object>();
        /// <summary>
        /// Styles per language identifier, holding the same objects placed in
        /// _languageSettingsCache. A language that declares no styles gets no entry.
        /// GetDecorationSettings reads from here.
        /// </summary>
        private readonly Dictionary<string, IList<TextHighlightingStyle>> _languageStyles = new Dictionary<string, IList<TextHighlightingStyle>>();

        /// <summary>
        /// True from InitializeForEditing, or from the end of a Clear method, until commit or
        /// cancel. While it is false, changes apply without saving their old values.
        /// </summary>
        private bool _trackUserChanges;
        /// <summary>
        /// -1 marks the delay as not yet loaded, so a stored value of -1 would be loaded again on
        /// every read.
        /// </summary>
        private int _autoCompletionDelay = -1;

        /// <summary>
        /// Colour settings built lazily by their getters; null means not built yet.
        /// ClearAllColorsToDefault sets each of these fields back to null through reflection, so
        /// the next read rebuilds the setting from stored preferences or defaults.
        /// </summary>
        private EditorDefinedSetting _editorBackground;
        private EditorDefinedSetting _currentLineBorder;
        private EditorDefinedSetting _highlightedText;
        private EditorDefinedSetting _columnRuleLine;
        private EditorDefinedSetting _findHighlightAll;
        private EditorDefinedSetting _lineNumberMargin;
        private EditorDefinedSetting _indicatorMargin;
        private EditorDefinedSetting _selectionMargin;
        private EditorDefinedSetting _outliningMargin;
        private EditorDefinedSetting _caret;
        private EditorDefinedSetting _errorHighlight;
        private EditorDefinedSetting _warningHighlight;
        private EditorDefinedSetting _informationHighlight;
        private EditorDefinedSetting _breakpointEnabledHighlight;
        private EditorDefinedSetting _breakpointDisabledHighlight;
        private EditorDefinedSetting _bookmarkEnabledHighlight;
        private EditorDefinedSetting _bookmarkDisabledHighlight;
        private EditorDefinedSetting _executionHighlight;
        private EditorDefinedSetting _currentLineHighlight;
        private EditorDefinedSetting _delimiterMatchingHighlight;
        private EditorDefinedSetting _unsavedChangesMark;
        private EditorDefinedSetting _savedChangesMark;

        /// <summary>
        /// Array of the colour settings, built on the first read of EnvironmentColors and kept
        /// after that.
        /// </summary>
        private IEnumerable<EditorDefinedSetting> _environmentColors;

        //fonts
        private string _selectedEditorFont;
        /// <summary>
        /// A size of 0 means not loaded; the getter then fills in the stored preference or 11.
        /// </summary>
        private double _selectedEditorFontSize;
        private string _selectedDialogFont;
        private double _selectedDialogFontSize;

        //general options
        private int _tabSize;
        private string _columnRuleLines;
        /// <summary>
        /// For each nullable flag, null means not loaded yet. After the getter's first call the
        /// field always has a value, so the getter's cast to bool cannot fail.
        /// </summary>
        private bool? _isOutliningMarginVisible;
        private bool? _isIndicatorMarginVisible;
        private bool? _isCollapsibleRegionHighlightingEnabled;
        private bool? _isSelectionMarginVisible;
        private bool? _isRulerMarginVisible;
        private bool? _isLineNumberMarginVisible;
        private bool? _isCurrentLineHighlightActive;
        private bool? _isCurrentTextHighlightActive;
        private bool? _isCurrentScopeHighlightActive;
        private bool? _canSplitVertically;
        private bool? _canSplitHorizontally;

        /// <summary>
        /// Created on first use through the DisplayItemClassificationTypeProvider property; the
        /// constructor already touches it.
        /// </summary>
        private DisplayItemClassificationTypeProvider _displayItemClassificationTypeProvider;

        /// <summary>
        /// Initializes a new instance of the EditorUserSettingsManager class.
        /// </summary>
        /// <param name="languages">The available languages.</param>
        [ImportingConstructor]
        public EditorUserSettingsManager([ImportMany] IEnumerable<TextCodeLanguage> languages)
        {
            //register the language settings
            //this first loop populates the language cache with all the styles used by all languages as well
            //as a list of all the default styles used.
            {
                // Default styles declared by the languages other than plain text. Contains filters
                // out any style already collected, using the styles' own equality.
                List<TextHighlightingStyle> usedDefaultStyles = new List<TextHighlightingStyle>();
                foreach (TextCodeLanguage language in languages)
                {
                    // On the first call for a language this also fills _languageSettingsCache:
                    // stored style values are loaded and change handlers are attached.
                    List<TextHighlightingStyle> styles = GetLanguageHighlightingStyles(language).ToList();
                    // Dictionary.Add throws if two imported languages that both declare styles
                    // report the same identifier.
                    if (styles.Any())
                    {
                        // This is here to handle the "Plain Text" language, which doesn't declare Highlighting styles
                        // at all, leading us to populate the _languageStyles dictionary with an empty list.
                        _languageStyles.Add(language.LanguageIdentifier, styles);
                    }
                    foreach (TextHighlightingStyle style in styles)
                    {
                        // Each style is registered with the ambient registry so the editor paints
                        // with the loaded user values, even styles hidden later;
                        // RegisterHighlightingStyle skips disabled ones.
                        RegisterHighlightingStyle(AmbientHighlightingStyleRegistry.Instance, style);
                    }

                    //only want to use default styles from non plain-text languages, because the plain text
                    //language adds many default styles that are unused by other languages.
                    if (!language.LanguageIdentifier.Equals(NotLocalized("NationalInstruments.PlainText")))
                    {
                        // Collects the defaults a real language uses, so they can be told apart
                        // from the extra defaults that plain text declares.
                        usedDefaultStyles.AddRange(GetDefaultHighlightingStylesUsedByLanguage(language).Where(s => !usedDefaultStyles.Contains(s)));
                    }
                }

                //the language settings dictionary also contains default styles, but it's important that
                //the actual default styles are used so: it's invalid to have inconsistent values for the same setting.
                //here, we hide the unused default styles based on the defaults created when active text is painted
                IList<TextHighlightingStyle> plainTextList = _languageStyles.FirstOrDefault(a => a.Key.Equals(NotLocalized("NationalInstruments.PlainText"))).Value;
                // The lookup gives a null list when plain text is not imported or declared no
                // styles; then nothing is hidden.
                if(plainTextList != null)
                {
                    // Plain-text styles that no other language uses by default are hidden from the
                    // preferences dialog. Except compares using the styles' own equality.
                    plainTextList.Except(usedDefaultStyles).SafeForEach(s => s.HideSettingInPreferencesDialog = true);
                }
                // Runs after the hiding step, so every style a language uses by default ends up
                // visible.
                usedDefaultStyles.ForEach(s => s.HideSettingInPreferencesDialog = false);
            }

            // Pushes the current diagnostic and debugging colours into the ambient registry.
            // Reading the breakpoint and execution properties builds their settings, and those
            // getters already register on creation, so these lines register the same setting
            // again.
            RegisterClassificationTypeWithColor(ClassificationTypes.SyntaxError, ErrorHighlight, false);
            RegisterClassificationTypeWithColor(ClassificationTypes.Warning, WarningHighlight, false);
            RegisterClassificationTypeWithColor(ClassificationTypes.OtherError, InformationHighlight, false);
            RegisterClassificationTypeWithColor(HighlightingClassifications.BreakpointEnabled, BreakpointEnabledHighlight, false);
            RegisterClassificationTypeWithColor(HighlightingClassifications.BreakpointDisabled, BreakpointDisabledHighlight, false);
            RegisterClassificationTypeWithColor(HighlightingClassifications.Execution, ExecutionHighlight, false);

            // For display items the flag is true, so the border brush follows the foreground.
            // Reading DisplayItemClassificationTypeProvider here creates the provider.
            RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.CurrentLine, CurrentLineHighlight, true);
            RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.DelimiterMatching, DelimiterMatchingHighlight, true);
            RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.UnsavedChangesMark, UnsavedChangesMark, true);
            RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.SavedChangesMark, SavedChangesMark, true);
        }

        // Fonts
        #region Fonts

        /// <summary>
        /// Gets or sets the editor's font Name.
        /// </summary>
        /// <value>The name of the editor font.</value>
        public string SelectedEditorFontName
        {
            get
            {
                if (_selectedEditorFont == null)
                {
                    // GetDefaultEditorFontName is evaluated as the default argument whenever the
                    // field is null, even when a stored name exists. The preference key is the
                    // property name.
                    _selectedEditorFont = GetUserPreference(GetPropertyName(() => SelectedEditorFontName), GetDefaultEditorFontName());
                }
                return _selectedEditorFont;
            }

            set
            {
                // Only changes the field, saves the old value and notifies; nothing reaches the
                // preferences store until CommitUserSettings.
                OnSimpleEditorSettingChanged(ref _selectedEditorFont, value, () => SelectedEditorFontName);
            }
        }

        /// <summary>
        /// Gets or sets the editor's font size.
        /// </summary>
        /// <value>The size of the editor font.</value>
        public double SelectedEditorFontSize
        {
            get
            {
                // 0 doubles as "not loaded", so a stored size of 0 would be read again on every
                // access.
                if (_selectedEditorFontSize == 0)
                {
                    _selectedEditorFontSize = GetUserPreference(GetPropertyName(() => SelectedEditorFontSize), 11.0);
                }

                return _selectedEditorFontSize;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _selectedEditorFontSize, value, () => SelectedEditorFontSize);
            }
        }

        /// <summary>
        /// The font that is selected for use in the environment's dialogs.
        /// </summary>
        public string SelectedDialogFontName
        {
            get
            {
                if (_selectedDialogFont == null)
                {
                    // The default is the source name of the WPF system message font family.
                    _selectedDialogFont = GetUserPreference(GetPropertyName(() => SelectedDialogFontName), SystemFonts.MessageFontFamily.Source);
                }
                return _selectedDialogFont;
            }

            set
            {
                OnSimpleEditorSettingChanged(ref _selectedDialogFont, value, () => SelectedDialogFontName);
            }
        }

        /// <summary>
        /// The font size selected for use in the environment's dialogs.
        /// </summary>
        public double SelectedDialogFontSize
        {
            get
            {
                if (_selectedDialogFontSize == 0)
                {
                    _selectedDialogFontSize = GetUserPreference(GetPropertyName(() => SelectedDialogFontSize), 11.0);
                }

                return _selectedDialogFontSize;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _selectedDialogFontSize, value, () => SelectedDialogFontSize);
            }
        }
        #endregion

        //options

        /// <summary>
        /// Gets or sets the size of the editor's tabs.
        /// </summary>
        /// <value>The size of an editor tab.</value>
        public int TabSize
        {
            get
            {
                if (_tabSize == 0)
                {
                    // 0 marks the value as not loaded; the default tab size is 4.
                    _tabSize = GetUserPreference(GetPropertyName(() => TabSize), 4);
                }

                return _tabSize;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _tabSize, value, () => TabSize);
            }
        }

        //Colors

        /// <summary>
        /// Gets the editor's background color.
        /// </summary>
        public EditorDefinedSetting EditorBackground
        {
            get
            {
                if (_editorBackground == null)
                {
                    // Null bold, italic and foreground arguments leave only the background
                    // configurable. A stored preference, if found, replaces the default colour.
                    _editorBackground = GetNewEditorDefinedSetting(NotLocalized("EditorBackground"), null, null, null, NotLocalized("#FFFFFFFF"));
                    // Each lazily built colour setting in this class turns AllowDisable off right
                    // after creation.
                    _editorBackground.AllowDisable = false;
                }
                return _editorBackground;
            }
        }

        /// <summary>
        /// Gets the editor's current line fill.
        /// </summary>
        public EditorDefinedSetting CurrentLineFill
        {
            get
            {
                // This isn't cached on purpose to make sure the Border and Fill settings don't get out of sync;
                // if we stored the additional color separately, what really would need updating would be the Border color,
                // but then calling set would be misleading.
                EditorDefinedSetting setting = new EditorDefinedSetting(NotLocalized("CurrentLineFill"));
                // Copies the border's values into a new object. GetNewEditorDefinedSetting is not
                // used here, so this manager attaches no handlers, and edits to the returned
                // object neither notify nor persist.
                setting.MakeSameAs(CurrentLineBorder);
                // Replaces the first three characters of the border string with "#FF". For
                // example, a border of "#8099BBDA" gives a fill of "#FF99BBDA".
                setting.Background = NotLocalized("#FF") + CurrentLineBorder.Background.Substring(3);
                // A null GroupName keeps this derived setting out of the preference clearing in
                // ClearAllColorsToDefault.
                setting.GroupName = null;

                return setting;
            }
        }

        /// <summary>
        /// Gets the editor's current line border.
        /// </summary>
        public EditorDefinedSetting CurrentLineBorder
        {
            get
            {
                if(_currentLineBorder == null)
                {
                    // TryGetNGResource returns the application resource for this key as a string,
                    // or a fixed fallback when there is none.
                    string ngResource = TryGetNGResource(NotLocalized("NIHighlight"));
                    _currentLineBorder = GetNewEditorDefinedSetting(NotLocalized("CurrentLineBorder"), null, null, null, ngResource);
                    _currentLineBorder.AllowDisable = false;
                }

                return _currentLineBorder;
            }
        }

        /// <summary>
        /// Gets the editor's clone text tabstop colors.
        /// </summary>
        /// <remarks><para>Called "clone" text because this setting used to be the highlight color for all clone symbols.</para></remarks>
        public EditorDefinedSetting HighlightedText
        {
            get
            {
                if (_highlightedText == null)
                {
                    // Only the foreground is configurable; it defaults to the shared highlight
                    // colour.
                    _highlightedText = GetNewEditorDefinedSetting(NotLocalized("HighlightedText"), null, null, DefaultTextAndDelimiterHighlightColor, null);
                    _highlightedText.AllowDisable = false;
                }

                return _highlightedText;
            }
        }

        /// <summary>
        /// Gets the editor's column rule color.
        /// </summary>
        public EditorDefinedSetting ColumnRuleLine
        {
            get
            {
                if (_columnRuleLine == null)
                {
                    _columnRuleLine = GetNewEditorDefinedSetting(NotLocalized("ColumnRuleLine"), null, null, NotLocalized("#FFB4B2AF"), null);
                    _columnRuleLine.AllowDisable = false;
                }

                return _columnRuleLine;
            }
        }

        /// <summary>
        /// Gets the editor's find/replace highlight color.
        /// </summary>
        public EditorDefinedSetting FindHighlightAll
        {
            get
            {
                if (_findHighlightAll == null)
                {
                    _findHighlightAll = GetNewEditorDefinedSetting(NotLocalized("FindHighlightAll"), null, null, null, NotLocalized("#FFFFBB00"));
                    _findHighlightAll.AllowDisable = false;
                }

                return _findHighlightAll;
            }
        }

        /// <summary>
        /// Gets the editor's line number margin bar color.
        /// </summary>
        public EditorDefinedSetting LineNumberMargin
        {
            get
            {
                if (_lineNumberMargin == null)
                {
                    // Both slots are configurable. Because the key contains "Margin", colour
                    // notifications carry the slot name, for example
                    // LineNumberMarginBackgroundColor.
                    _lineNumberMargin = GetNewEditorDefinedSetting(NotLocalized("LineNumberMargin"), null, null, NotLocalized("#FF2497B2"), NotLocalized("#FFFFFFFF"));
                    _lineNumberMargin.AllowDisable = false;
                }

                return _lineNumberMargin;
            }
        }

        /// <summary>
        /// Gets the editor's indicator margin bar color.
        /// </summary>
        public EditorDefinedSetting IndicatorMargin
        {
            get
            {
                if (_indicatorMargin == null)
                {
                    _indicatorMargin = GetNewEditorDefinedSetting(NotLocalized("IndicatorMargin"), null, null, null, NotLocalized("#FFBDBDBD"));
                    _indicatorMargin.AllowDisable = false;
                    // Hidden from the preferences dialog but still listed in EnvironmentColors.
                    _indicatorMargin.HideSettingInPreferencesDialog = true;
                }

                return _indicatorMargin;
            }
        }

        /// <summary>
        /// Gets the editor's selection margin bar color.
        /// </summary>
        public EditorDefinedSetting SelectionMargin
        {
            get
            {
                if (_selectionMargin == null)
                {
                    _selectionMargin = GetNewEditorDefinedSetting(NotLocalized("SelectionMargin"), null, null, null, NotLocalized("#FFEDEDED"));
                    _selectionMargin.AllowDisable = false;
                    _selectionMargin.HideSettingInPreferencesDialog = true;
                }

                return _selectionMargin;
            }
        }

        /// <summary>
        /// Gets the editor's outlining margin bar color.
        /// </summary>
        public EditorDefinedSetting OutliningMargin
        {
            get
            {
                if (_outliningMargin == null)
                {
                    _outliningMargin = GetNewEditorDefinedSetting(NotLocalized("OutliningMargin"), null, null, null, NotLocalized("#FFEDEDED"));
                    // Visible in the dialog, unlike the indicator and selection margins.
                    _outliningMargin.AllowDisable = false;
                }

                return _outliningMargin;
            }
        }

        /// <summary>
        /// Gets the editor's caret color.
        /// </summary>
        public EditorDefinedSetting Caret
        {
            get
            {
                if (_caret == null)
                {
                    _caret = GetNewEditorDefinedSetting(NotLocalized("Caret"), null, null, NotLocalized("#FF000000"), null);
                    _caret.AllowDisable = false;
                }

                return _caret;
            }
        }

        /// <summary>
        /// Gets the error highlight color.
        /// </summary>
        public EditorDefinedSetting ErrorHighlight
        {
            get
            {
                if (_errorHighlight == null)
                {
                    _errorHighlight = GetNewEditorDefinedSetting(NotLocalized("ErrorHighlight"), null, null, NotLocalized("#FFFF0000"), null);
                    _errorHighlight.AllowDisable = false;
                }

                return _errorHighlight;
            }
        }

        /// <summary>
        /// Gets the warning highlight color.
        /// </summary>
        public EditorDefinedSetting WarningHighlight
        {
            get
            {
                if (_warningHighlight == null)
                {
                    _warningHighlight = GetNewEditorDefinedSetting(NotLocalized("WarningHighlight"), null, null, NotLocalized("#FF007F0E"), null);
                    _warningHighlight.AllowDisable = false;
                }

                return _warningHighlight;
            }
        }

        /// <summary>
        /// Gets the information highlight color.
        /// </summary>
        public EditorDefinedSetting InformationHighlight
        {
            get
            {
                if (_informationHighlight == null)
                {
                    _informationHighlight = GetNewEditorDefinedSetting(NotLocalized("InformationHighlight"), null, null, NotLocalized("#FF0000FF"), null);
                    _informationHighlight.AllowDisable = false;
                }

                return _informationHighlight;
            }
        }

        /// <summary>
        /// Gets the enabled breakpoint highlight color.
        /// </summary>
        public EditorDefinedSetting BreakpointEnabledHighlight
        {
            get
            {
                if (_breakpointEnabledHighlight == null)
                {
                    _breakpointEnabledHighlight = GetNewEditorDefinedSetting(NotLocalized("BreakpointEnabled Highlight"), null, null, NotLocalized("#FFFFFFFF"), NotLocalized("#FFB51F2F"));
                    _breakpointEnabledHighlight.AllowDisable = false;
                    // Unlike the error, warning and information getters, this getter registers its
                    // classification when it first builds the setting.
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BreakpointEnabled, _breakpointEnabledHighlight, false);
                }

                return _breakpointEnabledHighlight;
            }
        }

        /// <summary>
        /// Gets the disabled breakpoint highlight color.
        /// </summary>
        public EditorDefinedSetting BreakpointDisabledHighlight
        {
            get
            {
                if (_breakpointDisabledHighlight == null)
                {
                    _breakpointDisabledHighlight = GetNewEditorDefinedSetting(NotLocalized("BreakpointDisabled Highlight"), null, null, null, NotLocalized("#00FFFFFF"));
                    _breakpointDisabledHighlight.AllowDisable = false;
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BreakpointDisabled, _breakpointDisabledHighlight, false);
                }

                return _breakpointDisabledHighlight;
            }
        }

        /// <summary>
        /// Gets the enabled bookmark highlight color.
        /// </summary>
        public EditorDefinedSetting BookmarkEnabledHighlight
        {
            get
            {
                if (_bookmarkEnabledHighlight == null)
                {
                    _bookmarkEnabledHighlight = GetNewEditorDefinedSetting(NotLocalized("BookmarkEnabled Highlight"), null, null, NotLocalized("#FFFFFFFF"), NotLocalized("#FF424242"));
                    _bookmarkEnabledHighlight.AllowDisable = false;
                    // Bookmark colours are registered only here and in the change handler; the
                    // constructor does not read them.
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BookmarkEnabled, _bookmarkEnabledHighlight, false);
                }

                return _bookmarkEnabledHighlight;
            }
        }

        /// <summary>
        /// Gets the disabled bookmark highlight color.
        /// </summary>
        public EditorDefinedSetting BookmarkDisabledHighlight
        {
            get
            {
                if (_bookmarkDisabledHighlight == null)
                {
                    _bookmarkDisabledHighlight = GetNewEditorDefinedSetting(NotLocalized("BookmarkDisabled Highlight"), null, null, null, NotLocalized("#00FFFFFF"));
                    _bookmarkDisabledHighlight.AllowDisable = false;
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BookmarkDisabled, _bookmarkDisabledHighlight, false);
                }

                return _bookmarkDisabledHighlight;
            }
        }

        /// <summary>
        /// Gets the execution highlight color.
        /// </summary>
        public EditorDefinedSetting ExecutionHighlight
        {
            get
            {
                if (_executionHighlight == null)
                {
                    _executionHighlight = GetNewEditorDefinedSetting(NotLocalized("Execution Highlight"), null, null, NotLocalized("#FF000000"), NotLocalized("#FFFFBB00"));
                    _executionHighlight.AllowDisable = false;
                    RegisterClassificationTypeWithColor(HighlightingClassifications.Execution, _executionHighlight, false);
                }

                return _executionHighlight;
            }
        }

        /// <summary>
        /// Gets the color for current line highlight.
        /// </summary>
        public EditorDefinedSetting CurrentLineHighlight
        {
            get
            {
                if (_currentLineHighlight == null)
                {
                    string ngResource = TryGetNGResource(NotLocalized("NIHighlight"));
                    string ngForeResource = TryGetNGResource(NotLocalized("NITrueWhite"));
                    // Uses the constant key so the change handler's switch case matches. The
                    // foreground comes from a second resource, with the same fallback string when
                    // it is missing.
                    _currentLineHighlight = GetNewEditorDefinedSetting(CurrentLineColorSettingKey, null, null, ngResource, ngForeResource);
                    _currentLineHighlight.AllowDisable = false;
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.CurrentLine, _currentLineHighlight, true);
                }

                return _currentLineHighlight;
            }
        }

        /// <summary>
        /// Gets the color for delimiter matching highlight.
        /// </summary>
        public EditorDefinedSetting DelimiterMatchingHighlight
        {
            get
            {
                if (_delimiterMatchingHighlight == null)
                {
                    string fill = DefaultTextAndDelimiterHighlightColor;
                    string border = fill;
                    // The same default string goes into both the foreground and the background
                    // argument.
                    _delimiterMatchingHighlight = GetNewEditorDefinedSetting(DelimiterMatchingColorSettingKey, null, null, fill, border);
                    _delimiterMatchingHighlight.AllowDisable = false;
                    // True makes the border brush copy the foreground brush.
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.DelimiterMatching, _delimiterMatchingHighlight, true);
                }

                return _delimiterMatchingHighlight;
            }
        }

        /// <summary>
        /// Gets the unsaved change indicator margin bar color.
        /// </summary>
        public EditorDefinedSetting UnsavedChangesMark
        {
            get
            {
                if (_unsavedChangesMark == null)
                {
                    _unsavedChangesMark = GetNewEditorDefinedSetting(NotLocalized("UnsavedChangesMark"), null, null, null, NotLocalized("#FFFFEE62"));
                    _unsavedChangesMark.AllowDisable = false;
                    // Registered as soon as it is built, like the other display-item colours.
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.UnsavedChangesMark, _unsavedChangesMark, true);
                }

                return _unsavedChangesMark;
            }
        }

        /// <summary>
        /// Gets the saved change indicator margin bar color.
        /// </summary>
        public EditorDefinedSetting SavedChangesMark
        {
            get
            {
                if (_savedChangesMark == null)
                {
                    _savedChangesMark = GetNewEditorDefinedSetting(NotLocalized("SavedChangesMark"), null, null, null, NotLocalized("#FF6CE26C"));
                    _savedChangesMark.AllowDisable = false;
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.SavedChangesMark, _savedChangesMark, true);
                }

                return _savedChangesMark;
            }
        }

        //general Options
        public bool IsRulerMarginVisible
        {
            get
            {
                if (_isRulerMarginVisible == null)
                {
                    // Each flag below loads lazily from the preference named after its property
                    // and falls back to its coded default; only the defaults differ.
                    _isRulerMarginVisible = GetUserPreference(GetPropertyName(() => IsRulerMarginVisible), false);
                }

                return (bool)_isRulerMarginVisible;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isRulerMarginVisible, value, () => IsRulerMarginVisible);
            }
        }

        public bool IsLineNumberMarginVisible
        {
            get
            {
                if (_isLineNumberMarginVisible == null)
                {
                    _isLineNumberMarginVisible = GetUserPreference(GetPropertyName(() => IsLineNumberMarginVisible), true);
                }
                return (bool)_isLineNumberMarginVisible;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isLineNumberMarginVisible, value, () => IsLineNumberMarginVisible);
            }
        }

        public bool IsCurrentLineHighlightActive
        {
            get
            {
                if (_isCurrentLineHighlightActive == null)
                {
                    _isCurrentLineHighlightActive = GetUserPreference(GetPropertyName(() => IsCurrentLineHighlightActive), true);
                }
                return (bool)_isCurrentLineHighlightActive;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isCurrentLineHighlightActive, value, () => IsCurrentLineHighlightActive);
            }
        }

        public bool IsCurrentTextHighlightActive
        {
            get
            {
                if (_isCurrentTextHighlightActive == null)
                {
                    _isCurrentTextHighlightActive = GetUserPreference(GetPropertyName(() => IsCurrentTextHighlightActive), true);
                }
                return (bool)_isCurrentTextHighlightActive;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isCurrentTextHighlightActive, value, () => IsCurrentTextHighlightActive);
            }
        }

        public bool IsCurrentScopeHighlightActive
        {
            get
            {
                if (_isCurrentScopeHighlightActive == null)
                {
                    _isCurrentScopeHighlightActive = GetUserPreference(GetPropertyName(() => IsCurrentScopeHighlightActive), true);
                }
                return (bool)_isCurrentScopeHighlightActive;
            }
            set
            {
                // Like the other flags, a set only changes the field and notifies; storing waits
                // for commit.
                OnSimpleEditorSettingChanged(ref _isCurrentScopeHighlightActive, value, () => IsCurrentScopeHighlightActive);            }
        }

        public string ColumnRuleLines
        {
            get
            {
                if (_columnRuleLines == null)
                {
                    // Only null means "not loaded", so an empty string stays cached after the
                    // first read.
                    _columnRuleLines = GetUserPreference(GetPropertyName(() => ColumnRuleLines), string.Empty);
                }

                return _columnRuleLines;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _columnRuleLines, value, () => ColumnRuleLines);
            }
        }

        public int AutoCompletionDelay
        {
            get
            {
                if (_autoCompletionDelay == -1)
                {
                    // The default delay is 150. Only the -1 marker triggers loading.
                    _autoCompletionDelay = GetUserPreference(GetPropertyName(() => AutoCompletionDelay), 150);
                }
                return _autoCompletionDelay;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _autoCompletionDelay, value, () => AutoCompletionDelay);
            }
        }

        public bool IsOutliningMarginVisible
        {
            get
            {
                if (_isOutliningMarginVisible == null)
                {
                    _isOutliningMarginVisible = GetUserPreference(GetPropertyName(() => IsOutliningMarginVisible), false);
                }
                return (bool)_isOutliningMarginVisible;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isOutliningMarginVisible, value, () => IsOutliningMarginVisible);
            }
        }

        public bool IsIndicatorMarginVisible
        {
            get
            {
                if (_isIndicatorMarginVisible == null)
                {
                    _isIndicatorMarginVisible = GetUserPreference(GetPropertyName(() => IsIndicatorMarginVisible), false);
                }
                return (bool)_isIndicatorMarginVisible;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isIndicatorMarginVisible, value, () => IsIndicatorMarginVisible);
            }
        }

        public bool IsCollapsibleRegionHighlightingEnabled
        {
            get
            {
                if (_isCollapsibleRegionHighlightingEnabled == null)
                {
                    _isCollapsibleRegionHighlightingEnabled = GetUserPreference(GetPropertyName(() => IsCollapsibleRegionHighlightingEnabled), false);
                }
                return (bool)_isCollapsibleRegionHighlightingEnabled;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isCollapsibleRegionHighlightingEnabled, value, () => IsCollapsibleRegionHighlightingEnabled);
            }
        }

        public bool IsSelectionMarginVisible
        {
            get
            {
                if (_isSelectionMarginVisible == null)
                {
                    _isSelectionMarginVisible = GetUserPreference(GetPropertyName(() => IsSelectionMarginVisible), false);
                }
                return (bool)_isSelectionMarginVisible;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _isSelectionMarginVisible, value, () => IsSelectionMarginVisible);
            }
        }

        public bool CanSplitVertically
        {
            get
            {
                if (_canSplitVertically == null)
                {
                    _canSplitVertically = GetUserPreference(GetPropertyName(() => CanSplitVertically), false);
                }
                return (bool)_canSplitVertically;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _canSplitVertically, value, () => CanSplitVertically);
            }
        }

        public bool CanSplitHorizontally
        {
            get
            {
                if (_canSplitHorizontally == null)
                {
                    _canSplitHorizontally = GetUserPreference(GetPropertyName(() => CanSplitHorizontally), false);
                }
                return (bool)_canSplitHorizontally;
            }
            set
            {
                OnSimpleEditorSettingChanged(ref _canSplitHorizontally, value, () => CanSplitHorizontally);
            }
        }

        public IEnumerable<EditorDefinedSetting> EnvironmentColors
        {
            get
            {
                // Reading every getter here builds all 22 colour settings. The array keeps this
                // order and leaves out the derived CurrentLineFill.
                return _environmentColors ?? (_environmentColors = new[]
                {
                    EditorBackground, CurrentLineBorder, HighlightedText, ColumnRuleLine, FindHighlightAll,
                    LineNumberMargin, IndicatorMargin, SelectionMargin, OutliningMargin, Caret,
                    ErrorHighlight, WarningHighlight, InformationHighlight, BreakpointEnabledHighlight, BreakpointDisabledHighlight,
                    BookmarkEnabledHighlight, BookmarkDisabledHighlight, ExecutionHighlight, CurrentLineHighlight, DelimiterMatchingHighlight, UnsavedChangesMark, SavedChangesMark
                });
            }
        }

        /// <summary>
        /// Property DisplayItemClassificationTypeProvider
        /// </summary>
        internal DisplayItemClassificationTypeProvider DisplayItemClassificationTypeProvider
        {
            get
            {
                // EnsureInitialized creates the provider on the first read and returns the stored
                // instance after that.
                return LazyInitializer.EnsureInitialized(ref _displayItemClassificationTypeProvider,
                    () => new DisplayItemClassificationTypeProvider());
            }
        }

        //events
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed after the null check cannot lead
            // to a call through null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public void InitializeForEditing()
        {
            // Does not clear earlier saved values; only commit, cancel and the Clear methods do
            // that.
            _trackUserChanges = true;
        }

        public void CommitUserSettings()
        {
            // Commit needs tracking to be on, and it turns tracking off, so each editing session
            // has to start with InitializeForEditing.
            if (!_trackUserChanges)
            {
                throw new InvalidOperationException(NotLocalized("Cannot call CommitUserSettings without first calling InitializeForEditing"));
            }

            // Each saved old value is compared with the live value, and only settings that ended
            // up different are written. A change that was reverted writes nothing.
            foreach (var setting in _initialValuesForEditedSettings)
            {
                var languageSetting = setting.Value as LanguageDefinedSetting;
                if (languageSetting != null)
                {
                    // Finds the live cached style by storage key, in the set chosen by the saved
                    // value's runtime type.
                    var dirtySetting = _languageSettingsCache[languageSetting.GetType()].First(s => s.SettingStorageKey == languageSetting.SettingStorageKey);
                    // EqualsValues decides whether the live style differs from its saved value.
                    if (!dirtySetting.EqualsValues(languageSetting))
                    {
                        //store the setting
                        DataContractSerializer serializer = new DataContractSerializer(dirtySetting.GetType());
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // The style is serialized to XML, decoded as UTF-8 and stored under
                            // its type and storage key, the same pair that
                            // AddLanguageDefinedSettingToCache reads back.
                            serializer.WriteObject(stream, dirtySetting);
                            string serializedObject = Encoding.UTF8.GetString(stream.ToArray());
                            PreferencesHelper.SetPreference(dirtySetting.GetType(), dirtySetting.SettingStorageKey, serializedObject);
                        }
                    }
                }
                else
                {
                    // Non-language entries are keyed by property name for simple settings and by
                    // Key for colour settings. A colour entry is matched to the public property
                    // whose setting has that Key; a simple entry to the property of that name.
                    var property = setting.Value is EditorDefinedSetting
                        ? GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(p => p.PropertyType == typeof(EditorDefinedSetting) && (p.GetValue(this, null) as EditorDefinedSetting).Key == ((EditorDefinedSetting)setting.Value).Key)
                        : GetType().GetProperty(setting.Key);
                    // A saved entry with no matching property is skipped. Building the colour
                    // lookup reads every public EditorDefinedSetting property, which builds any
                    // setting not yet built.
                    if (property != null)
                    {
                        object currentValue = property.GetValue(this, null);
                        // Object.Equals decides the comparison; for simple values this compares
                        // the boxed values.
                        if (!currentValue.Equals(setting.Value))
                        {
                            if (currentValue is EditorDefinedSetting)
                            {
                                DataContractSerializer serializer = new DataContractSerializer(currentValue.GetType());
                                using (MemoryStream stream = new MemoryStream())
                                {
                                    serializer.WriteObject(stream, currentValue);
                                    string serializedObject = Encoding.UTF8.GetString(stream.ToArray());
                                    // Stored under the type and Key that
                                    // GetEditorDefinedSettingPreference reads the next time the
                                    // setting is built.
                                    PreferencesHelper.SetPreference(currentValue.GetType(), (currentValue as EditorDefinedSetting).Key, serializedObject);
                                }
                            }
                            else
                            {
                                // Simple values are stored with this class as owner and the
                                // property name as key, where the property getters look for them.
                                StoreUserPreference(setting.Key, currentValue);
                            }
                        }
                    }
                }
            }
            // Tracking ends and saved values are discarded even when nothing was written.
            _trackUserChanges = false;
            _initialValuesForEditedSettings.Clear();
        }

        public void CancelPendingChanges()
        {
            if (!_trackUserChanges)
            {
                throw new InvalidOperationException(NotLocalized("Cannot call CancelPendingChanges without first calling InitializeForEditing"));
            }

            // Restoring through MakeSameAs and the property setters fires the change handlers.
            // Each key is already in the dictionary, so the handlers add nothing while it is being
            // enumerated.
            foreach (var setting in _initialValuesForEditedSettings)
            {
                var languageSetting = setting.Value as LanguageDefinedSetting;
                var editorSetting = setting.Value as EditorDefinedSetting;
                if (languageSetting != null)
                {
                    // Copies the saved values back into the live cached style, which fires its
                    // changed handler and registers it again.
                    _languageSettingsCache[languageSetting.GetType()].First(s => s.SettingStorageKey == languageSetting.SettingStorageKey).MakeSameAs(languageSetting);
                }
                else if (editorSetting != null)
                {
                    // Picks the public colour properties whose current setting has the saved key;
                    // reading them builds any setting not yet built.
                    List<PropertyInfo> settingProperties = GetType().GetProperties(BindingFlags.Instance|BindingFlags.Public).Where(p => p.PropertyType == typeof(EditorDefinedSetting) && (p.GetValue(this, null) as EditorDefinedSetting).Key == editorSetting.Key).ToList();
                    // Restores only when exactly one property matches; otherwise the saved value
                    // is dropped along with the rest.
                    if (settingProperties.Count() == 1)
                    {
                        EditorDefinedSetting dirtySetting = settingProperties.First().GetValue(this, null) as EditorDefinedSetting;
                        // setting values exist in a bunch of places, so just look them up and update them where
                        // possible by using MakeSameAs.
                        if (dirtySetting != null)
                        {
                            dirtySetting.MakeSameAs(editorSetting);
                        }
                    }
                }
                else
                {
                    // Goes through the public setter, so OnSimpleEditorSettingChanged restores the
                    // field and raises PropertyChanged.
                    ReflectionSetProperty(this, setting.Key, setting.Value);
                }
            }
            _trackUserChanges = false;
            _initialValuesForEditedSettings.Clear();
        }

        private static void StoreUserPreference(string preferenceName, object serializableValue)
        {
            // Simple settings of this class are always stored with this class's type as owner.
            StoreUserPreference(typeof(EditorUserSettingsManager), preferenceName, serializableValue);
        }

        public static void StoreUserPreference(Type preferenceOwnerType, string preferenceName, object serializableValue)
        {
            PreferencesHelper.SetPreference(preferenceOwnerType, preferenceName, serializableValue);
        }

        private static T GetUserPreference<T>(string preferenceName, T defaultValue)
        {
            // Reads with the same owner type the private store overload writes with, so the two
            // stay paired.
            return GetUserPreference(typeof(EditorUserSettingsManager), preferenceName, defaultValue);
        }

        public static T GetUserPreference<T>(Type preferenceOwnerType, string preferenceName, T defaultValue)
        {
            return PreferencesHelper.GetPreference(preferenceOwnerType, preferenceName, defaultValue);
        }

        /// <summary>
        /// Loads a stored colour setting into the given object. It returns true only when a stored
        /// value was found and deserialized.
        /// </summary>
        private bool GetEditorDefinedSettingPreference(ref EditorDefinedSetting setting)
        {
            if (setting != null)
            {
                // An empty string means nothing is stored; anything stored is the XML written by
                // CommitUserSettings.
                string storedSetting = PreferencesHelper.GetPreference(typeof(EditorDefinedSetting), setting.Key, string.Empty);
                EditorDefinedSetting result = null;
                if (!string.IsNullOrEmpty(storedSetting))
                {
                    DataContractSerializer serializer = new DataContractSerializer(setting.GetType());
                    using (StringReader sr = new StringReader(storedSetting))
                    {
                        XmlReader reader = XmlExtensions.CreateReader(sr);
                        try
                        {
                            // A SerializationException is swallowed and leaves result null, so the
                            // caller falls back to the coded defaults.
                            result = serializer.ReadObject(reader, true) as EditorDefinedSetting;
                        }
                        catch (SerializationException)
                        {
                        }
                    }
                    // Data contract could not be deserialized. Serialized setting does not exist
                    // or deserialization failure.
                    if (result != null)
                    {
                        // Copies the stored values into the given object; the ref parameter itself
                        // is never reassigned.
                        setting.MakeSameAs(result);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one colour setting. A null bold, italic, foreground or background argument means
        /// that part is not configurable.
        /// </summary>
        internal EditorDefinedSetting GetNewEditorDefinedSetting(string key, object bold, object italic, object foreground, object background)
        {
            EditorDefinedSetting newSetting = new EditorDefinedSetting(key);

            // Check to see if a user preference exists corresponding to this key
            // indicating that the current setting has been tampered with. Since
            // a user preference exist, use it instead of the default values in
            // this code.
            if (!GetEditorDefinedSettingPreference(ref newSetting))
            {
                // Defaults apply only when nothing was loaded: the key also becomes the
                // description, and the setting joins the environment colours group.
                // ClearAllColorsToDefault clears stored preferences only for settings with a
                // GroupName.
                newSetting.Description = key;
                newSetting.GroupName = LocalizedStrings.EnvironmentsColorsGroupName;

                // Each argument is applied only when it has the expected type. Every call in this
                // class passes null for bold and italic.
                if (bold is bool)
                {
                    newSetting.Bold = (bool)bold;
                }

                if (italic is bool)
                {
                    newSetting.Italic = (bool)italic;
                }

                if (foreground is string)
                {
                    newSetting.Foreground = foreground as string;
                }

                if (background is string)
                {
                    newSetting.Background = background as string;
                }
            }

            // The configurable flags follow which arguments were given, whether or not a stored
            // value was loaded. For example, Caret passes only a foreground string, so only
            // ForegroundIsConfigurable becomes true.
            if (bold is bool)
            {
                newSetting.BoldIsConfigurable = true;
            }

            if (italic is bool)
            {
                newSetting.ItalicIsConfigurable = true;
            }

            if (foreground is string)
            {
                newSetting.ForegroundIsConfigurable = true;
            }

            if (background is string)
            {
                newSetting.BackgroundIsConfigurable = true;
            }

            // The handlers are attached after the stored values are copied in, so loading does not
            // trigger saving of old values or notifications.
            newSetting.PropertyChanged += OnEditorSettingPropertyChanged;
            newSetting.PropertyChanging += OnEditorSettingPropertyChanging;

            return newSetting;
        }

        public IEnumerable<TextHighlightingStyle> GetDefaultHighlightingStylesUsedByLanguage(TextCodeLanguage language)
        {
            // A new registry on each call, so the styles returned are new objects each time and
            // are never cached.
            IStyleRegistry styleRegistry = new StyleRegistry();
            language.DeclareHighlightingStyles(styleRegistry);
            List<TextHighlightingStyle> styles = styleRegistry.Styles.ToList();

            if (styles.IsEmpty())
            {
                return Enumerable.Empty<TextHighlightingStyle>();
            }

            return styles;
        }

        public IEnumerable<TextHighlightingStyle> GetLanguageHighlightingStyles(TextCodeLanguage language)
        {
            IStyleRegistry styleRegistry = new StyleRegistry();
            // Fills a new registry, so each call yields new style objects.
            language.GetHighlightingStyles(styleRegistry);
            List<TextHighlightingStyle> styles = styleRegistry.Styles.ToList();

            if (styles.IsEmpty())
            {
                return Enumerable.Empty<TextHighlightingStyle>();
            }

            Type settingType = typeof(TextHighlightingStyle);
            // The TextHighlightingStyle set is created by the first language that has styles.
            if (!_languageSettingsCache.ContainsKey(settingType))
            {
                _languageSettingsCache[settingType] = new HashSet<LanguageDefinedSetting>();
            }

            // Only the first call for a language caches and hooks its styles. A later call returns
            // new objects that are neither cached nor hooked.
            if (_languageSettingsCache[settingType].All(s => s.LanguageIdentifier != language.LanguageIdentifier))
            {
                styles.ForEach(s => AddLanguageDefinedSettingToCache(settingType, s));
            }

            return styles;
        }

        private void AddLanguageDefinedSettingToCache(Type settingType, LanguageDefinedSetting setting)
        {
            // A null setting is ignored and not added to the cache.
            if (setting == null)
            {
                return;
            }

            // Reads the same type and storage key pair that CommitUserSettings writes.
            string storedSetting = PreferencesHelper.GetPreference(setting.GetType(), setting.SettingStorageKey, string.Empty);
            LanguageDefinedSetting result = null;
            if (!string.IsNullOrEmpty(storedSetting))
            {
                DataContractSerializer serializer = new DataContractSerializer(setting.GetType());
                using (StringReader sr = new StringReader(storedSetting))
                {
                    XmlReader reader = XmlReader.Create(sr);
                    try
                    {
                        // A stored value that cannot be read raises SerializationException, which
                        // is swallowed, so the style keeps the values the language declared.
                        result = serializer.ReadObject(reader, true) as LanguageDefinedSetting;
                    }
                    catch (SerializationException)
                    {
                    }
                }
                // Data contract could not be deserialized. Serialized setting does not exist
                // or deserialization failure.
                if (result != null)
                {
                    setting.MakeSameAs(result);
                }
            }

            // Attached after any stored values are applied, so loading is never tracked.
            setting.PropertyChanging += OnLanguageSettingPropertyChanging;
            setting.PropertyChanged += OnLanguageSettingPropertyChanged;

            // Membership in the HashSet follows the setting's own equality.
            _languageSettingsCache[settingType].Add(setting);
        }

        internal void ClearFontSettings()
        {
            // Tracking is off, so the resets below save no old values and cannot be cancelled.
            _trackUserChanges = false;
            // The setters change the fields and notify. GetDefaultEditorFontName uses the current
            // size for its test fonts.
            SelectedEditorFontName = GetDefaultEditorFontName();
            SelectedEditorFontSize = 11;
            // The setters do not write preferences, so removing the stored values is what makes
            // later loads return to the defaults.
            PreferencesHelper.ClearPreference(typeof(EditorUserSettingsManager), GetPropertyName(() => SelectedEditorFontName));
            PreferencesHelper.ClearPreference(typeof(EditorUserSettingsManager), GetPropertyName(() => SelectedEditorFontSize));
            // Notified again even when the setters found no change.
            NotifyPropertyChanged(NotLocalized("SelectedEditorFontName"));
            NotifyPropertyChanged(NotLocalized("SelectedEditorFontSize"));
            // Earlier saved values are discarded, and tracking is turned on whatever its state was
            // before the call.
            _initialValuesForEditedSettings.Clear();
            _trackUserChanges = true;
        }

        internal void ClearAllColorsToDefault()
        {
            // Tracking is off while the colours reset, so nothing here can be cancelled.
            _trackUserChanges = false;

            foreach (var settingsPair in _languageSettingsCache)
            {
                foreach (var setting in settingsPair.Value)
                {
                    //only TextHighlightingStyles are cleared
                    TextHighlightingStyle style = setting as TextHighlightingStyle;
                    // Only stored preferences are cleared in this loop; the live style objects
                    // keep their values until the decoration reset below.
                    if (style == null)
                    {
                        continue;
                    }
                    //language highlighting settings
                    PreferencesHelper.ClearPreference(style.GetType(), style.SettingStorageKey);
                }
            }

            //display item classification setting
            foreach (IDecorationSetting setting in GetDecorationSettings())
            {
                // ResetValues runs only for the styles GetDecorationSettings yields, so styles
                // hidden from the preferences dialog keep their current values.
                setting.ResetValues();
            }

            //editor environment settings
            var type = GetType();
            // The filter reads every colour property, which builds any unbuilt setting. Only
            // settings with a GroupName have their stored preference removed, which leaves out
            // CurrentLineFill.
            foreach (var property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.PropertyType == typeof(EditorDefinedSetting) && (p.GetValue(this, null) as EditorDefinedSetting).GroupName != null))
            {
                EditorDefinedSetting editorDefinedSetting = (EditorDefinedSetting)property.GetValue(this, null);
                PreferencesHelper.ClearPreference(editorDefinedSetting.GetType(),editorDefinedSetting.Key);
            }

            // Only fields declared exactly as EditorDefinedSetting match this filter. Setting them
            // to null makes each getter rebuild its setting on the next read; _environmentColors
            // is typed IEnumerable and is not among them.
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(p => p.FieldType == typeof(EditorDefinedSetting)))
            {
                field.SetValue(this, null);
            }

            // Discards saved values taken before the reset and turns tracking back on.
            _initialValuesForEditedSettings.Clear();
            _trackUserChanges = true;
        }

        private void OnLanguageSettingPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            LanguageDefinedSetting setting = sender as LanguageDefinedSetting;
            if (setting == null)
            {
                return;
            }

            // Changes made without tracking save no old value.
            if (!_trackUserChanges)
            {
                return;
            }

            // Only the first change to a style is saved, so cancel returns to the value from
            // before the session's first change.
            if (!_initialValuesForEditedSettings.ContainsKey(setting.SettingStorageKey))
            {
                // The copy is built through an eight-argument constructor (six strings, then two
                // bools) found on the setting's runtime type, then filled with MakeSameAs. The
                // setting's type must have a constructor of that shape.
                var initialValue = setting.GetType().GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(bool), typeof(bool) }).Invoke(new object[] { setting.LanguageIdentifier, setting.Key, null, null, null, null, false, false }) as LanguageDefinedSetting;
                if (initialValue != null)
                {
                    initialValue.MakeSameAs(setting);
                    // Keyed by SettingStorageKey, which commit and cancel use to find the live
                    // style again.
                    _initialValuesForEditedSettings[setting.SettingStorageKey] = initialValue;
                }
            }
        }

        //copies old value for first dirty change and then leaves since later changes
        //don't inform us about the old value
        private void OnEditorSettingPropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            EditorDefinedSetting setting = sender as EditorDefinedSetting;

            // This function will only handle EditorDefinedSettings or subclasses.
            if (setting == null)
            {
                return;
            }

            // Make sure we are currently tracking changes.
            if (!_trackUserChanges)
            {
                return;
            }

            // If this dirty setting has never been cached as initial dirty setting.
            if (!_initialValuesForEditedSettings.ContainsKey(setting.Key))
            {
                // The copy is a plain EditorDefinedSetting with no handlers, so later edits to the
                // live setting leave it unchanged.
                EditorDefinedSetting initialValue = new EditorDefinedSetting(setting.Key);
                initialValue.MakeSameAs(setting);
                _initialValuesForEditedSettings[setting.Key] = initialValue;
            }
        }

        private void OnLanguageSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            LanguageDefinedSetting setting = sender as LanguageDefinedSetting;
            if (setting == null)
            {
                return;
            }

            TextHighlightingStyle highlightingStyle = setting as TextHighlightingStyle;
            if (highlightingStyle == null)
            {
                return;
            }

            // Registers the style again so the editor paints with its new values.
            var highlightingStyleRegistry = AmbientHighlightingStyleRegistry.Instance;
            if (highlightingStyleRegistry != null)
            {
                if (highlightingStyleRegistry.ClassificationTypes.Contains(highlightingStyle.Classification))
                {
                    // The old style is unregistered first. A disabled style, which
                    // RegisterHighlightingStyle skips, is therefore left with no user style
                    // registered for its classification.
                    highlightingStyleRegistry.Unregister(highlightingStyle.Classification);
                }
                RegisterHighlightingStyle(highlightingStyleRegistry, highlightingStyle);
            }
        }

        private void OnEditorSettingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EditorDefinedSetting setting = sender as EditorDefinedSetting;
            if (setting == null)
            {
                return;
            }

            //to make data binding possible to to the brush properties of the settings, we send a changed event
            //for the entire setting, not just the properties on the settings object. BackgroundColor and ForegroundColor properties
            //are one-way to source data bindings off the settings objects.
            string propertyName = setting.Key;
            // For example, key LineNumberMargin with Background changing gives
            // LineNumberMarginBackgroundColor, and key Caret with Foreground gives CaretColor. Any
            // other property, such as Bold, gives the bare key.
            if (e.PropertyName.Equals("Background") || e.PropertyName.Equals("Foreground"))
            {
                if (setting.Key.Contains("Margin"))
                {
                    propertyName += e.PropertyName;
                }
                propertyName += "Color";
            }
            NotifyPropertyChanged(propertyName);

            // CurrentLineFill is derived from the border, so bindings to its colour are notified
            // as well.
            if (setting.Key.Equals("CurrentLineBorder"))
            {
                NotifyPropertyChanged("CurrentLineFillColor");
            }

            // Colour settings tied to a classification are registered again with their new values;
            // other keys only raise notifications.
            switch (setting.Key)
            {
                //we explicitly catch these settings here because they have Foreground and BorderBrush settings as same as foreground
                //when creating a text highlighting style.
                case "ErrorHighlight":
                    RegisterClassificationTypeWithColor(ClassificationTypes.SyntaxError, ErrorHighlight, false);
                    break;
                case "WarningHighlight":
                    RegisterClassificationTypeWithColor(ClassificationTypes.Warning, WarningHighlight, false);
                    break;
                case "InformationHighlight":
                    RegisterClassificationTypeWithColor(ClassificationTypes.OtherError, InformationHighlight, false);
                    break;
                case "BreakpointEnabled Highlight":
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BreakpointEnabled, BreakpointEnabledHighlight, false);
                    break;
                case "BreakpointDisabled Highlight":
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BreakpointDisabled, BreakpointDisabledHighlight, false);
                    break;
                case "Execution Highlight":
                    RegisterClassificationTypeWithColor(HighlightingClassifications.Execution, ExecutionHighlight, false);
                    break;
                case "BookmarkEnabled Highlight":
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BookmarkEnabled, BookmarkEnabledHighlight, false);
                    break;
                case "BookmarkDisabled Highlight":
                    RegisterClassificationTypeWithColor(HighlightingClassifications.BookmarkDisabled, BookmarkDisabledHighlight, false);
                    break;
                case CurrentLineColorSettingKey:
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.CurrentLine, CurrentLineHighlight, true);
                    break;
                case DelimiterMatchingColorSettingKey:
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.DelimiterMatching, DelimiterMatchingHighlight, true);
                    break;
                case "UnsavedChangesMark":
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.UnsavedChangesMark, UnsavedChangesMark, true);
                    break;
                case "SavedChangesMark":
                    RegisterClassificationTypeWithColor(DisplayItemClassificationTypeProvider.SavedChangesMark, SavedChangesMark, true);
                    break;
            }
        }

        //rolled our own equality comparisons in preference to overriding Equals and GetHashCode in this class since if we set any equality on the keys
        //then we have to force setting or getting a new value
        //Pay close attention to ref values here! Their will not be compile errors!
        private void OnSimpleEditorSettingChanged<T1, T2>(ref T1 field, T1 val, Expression<Func<T2>> propertyExpression)
        {
            // A value-type field is never null, so it is compared with Equals, while a null
            // reference field always goes on. For example, setting TabSize from 4 to 4 returns
            // here without notifying.
            if (field != null && field.Equals(val))
            {
                return;
            }

            // The expression names the property that owns the field; its name keys both the saved
            // value and the notification.
            MemberExpression memberExpression = propertyExpression.Body as MemberExpression;

            if (memberExpression != null)
            {
                PropertyInfo property = memberExpression.Member as PropertyInfo;
                if (property != null)
                {
                    // With tracking on and no saved value yet, the getter is read before the field
                    // changes. If the field still held its "not loaded" marker, that read loads
                    // the stored preference into the same field. So the first change of TabSize to
                    // 8 saves 4 when nothing is stored.
                    if(!_initialValuesForEditedSettings.ContainsKey(property.Name) && _trackUserChanges)
                    {
                        //cache the old value
                        if (property.CanWrite)
                        {
                            object initialValue = property.GetValue(this, null);
                            _initialValuesForEditedSettings[property.Name] = initialValue;
                        }
                    }

                    //set the value
                    field = val;

                    // Raised for every accepted change, whether or not tracking is on.
                    NotifyPropertyChanged(property.Name);
                }
                // If the member is not a property, the method returns without changing the field.
                return;
            }
            // A body that is not a member access throws.
            throw new ArgumentException(NotLocalized("propertyExpression must be a MemberExpression"), NotLocalized("propertyExpression"));
        }

        private string TryGetNGResource(string key)
        {
            // no resources in design mode
            if (Application.Current == null)
            {
                // The same fallback string is returned when there is no application object, as in
                // a designer, and when the resource is missing.
                return NotLocalized("#FF4386B9");
            }
            var resource = Application.Current.Resources[key];
            if (resource == null)
            {
                return NotLocalized("#FF4386B9");
            }
            // The resource object's ToString text becomes the colour string.
            return resource.ToString();
        }

        private string GetDefaultEditorFontName()
        {
            // Candidates are tried in order; the first one that resolves to a font of its own name
            // wins.
            string[] fontsToTry = { NotLocalized("Consolas"), NotLocalized("Courier New"), NotLocalized("CourierNewPSMT"), NotLocalized("Courier") };
            string result = null;
            foreach (string font in fontsToTry)
            {
                // System.Drawing.Font substitutes another family when the requested one is
                // unavailable, so a Name that differs from the request means the font is missing.
                // Reading SelectedEditorFontSize here may load the stored size first.
                using (var testFont = new System.Drawing.Font(font, (float)SelectedEditorFontSize))
                {
                    result = testFont.Name;
                    if (result == font)
                    {
                        return font;
                    }
                }
            }

            // Reached only when no candidate resolved. The method then returns the family
            // substituted for the last candidate.
            Log.Assert(1765316410, false, NotLocalized("Failed to find standard monospace font???"));
            return result;
        }

        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            // For example, () => TabSize yields "TabSize". These names are the preference keys, so
            // renaming a property changes where its value is stored.
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                MemberExpression ex = (MemberExpression)propertyExpression.Body;
                return ex.Member.Name;
            }

            throw new ArgumentException(NotLocalized("propertyExpression must be a MemberExpression"), NotLocalized("propertyExpression"));
        }

        private static void ReflectionSetProperty(object obj, string propertyName, object value)
        {
            // For an unknown name GetProperty returns null, and the call then throws
            // NullReferenceException.
            obj.GetType().GetProperty(propertyName).SetValue(obj, value, null);
        }

        internal void RegisterHighlightingStyle(IHighlightingStyleRegistry registry, TextHighlightingStyle textHighlightingStyle)
        {
            // If the highlighting style is disabled, we want to use the default (from Active Text)
            if (!textHighlightingStyle.Enabled)
            {
                return;
            }

            // Copies the style's foreground, background, bold and italic into an editor style
            // object and registers it for the style's classification.
            HighlightingStyle quaneniaUserStyle = new EditorHighlightingStyle(textHighlightingStyle.Foreground, textHighlightingStyle.Background);
            quaneniaUserStyle.Bold = textHighlightingStyle.Bold;
            quaneniaUserStyle.Italic = textHighlightingStyle.Italic;
            registry.Register(textHighlightingStyle.Classification, quaneniaUserStyle, true);
        }

        internal IEnumerable<IDecorationSetting> GetDecorationSettings()
        {
            // A lazy iterator: it yields each language's styles whose LanguageIdentifier matches
            // the dictionary key and that are not hidden, reading the flags when enumerated.
            foreach (var languageStyles in _languageStyles)
            {
                string languageName = languageStyles.Key;
                foreach (var decorationSetting in languageStyles.Value)
                {
                    if (decorationSetting.LanguageIdentifier != languageName)
                    {
                        continue;
                    }

                    if (decorationSetting.HideSettingInPreferencesDialog)
                    {
                        continue;
                    }

                    yield return decorationSetting;
                }
            }
        }

        private void RegisterClassificationTypeWithColor(IClassificationType classification, EditorDefinedSetting setting, bool borderBrushSameAsForeground)
        {
            // A disabled setting registers nothing and leaves any style registered earlier in
            // place.
            if (!setting.Enabled)
            {
                return;
            }
            QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle style =
                    new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation.HighlightingStyle();
            if (!string.IsNullOrEmpty(setting.Foreground))
            {
                // Colour strings are parsed by WPF's ColorConverter; a string it cannot parse
                // throws from here. A null or empty string leaves that brush unset.
                PlatformBrush foregroundBrush = PlatformBrush.CreateSolidColorBrush((PlatformColor)(Color)ColorConverter.ConvertFromString(setting.Foreground));
                style.Foreground = (Brush)foregroundBrush;
            }

            if (!string.IsNullOrEmpty(setting.Background))
            {
                PlatformBrush backgroundBrush = PlatformBrush.CreateSolidColorBrush((PlatformColor)(Color)ColorConverter.ConvertFromString(setting.Background));
                style.Background = (Brush)backgroundBrush;
            }

            if (borderBrushSameAsForeground)
            {
                // With the flag set, the border reuses the foreground brush, which stays null when
                // no foreground string was given.
                style.BorderBrush = style.Foreground;
            }
            // Registered in the ambient registry that editors paint from, with true passed as the
            // third argument.
            AmbientHighlightingStyleRegistry.Instance.Register(classification, style, true);
        }
    }
}
