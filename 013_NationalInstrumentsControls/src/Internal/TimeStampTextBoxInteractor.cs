using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Splits the expanded display format into field tokens, maps caret positions onto those
    /// tokens, and rebuilds values so fields missing from the format keep the previous value.
    /// </summary>
    internal abstract class TimeStampTextBoxInteractor<TValue>
    {
        private const string LogCategory = "Time Stamp Text Box";
        private const char ExtendedEscapeCharacter = '\'';
        private const char SingleEscapeCharacter = '\\';
        private const char ShiftedFieldCharacter = '%';

        private readonly IOpConversion<TValue, DateTime> _ops;
        private List<char> _currentStringFormatOptions;
        private List<char> _usedStringFormatOptions;
        private bool _isUtcTimeFormat;

        protected abstract TValue ApplyKind(TValue originalValue, DateTimeKind displayKind);
        public abstract TValue GetDisplayValue(TValue value, DateTimeKind displayKind);

        private readonly ScopedFlag _selectionChanging = new ScopedFlag("ValueInput Selection Changing");
        private readonly List<TimeFieldToken> _fieldInformation = new List<TimeFieldToken>();
        private readonly List<int> _currentFieldOutputLength = new List<int>();

        protected abstract void ChangeSingleTimeField(string format, int fieldLength, bool increaseTime, TValue value);
        protected abstract TValue IncreaseSingleTimeField(string format, int fieldLength, int multiple, TValue value);
        protected abstract TValue CopyUnparsedTimeFields(TValue originalValue, TValue parsedValue, IList<char> remainingFormatCharacters, IList<char> currentFormatCharacters);

        protected TimeStampTextBoxInteractor(ITimeStampTextBoxInteractorTarget<TValue> target)
        {
            Target = target;
            var descriptor = Default<TValue>.Descriptor;
            _ops = descriptor as IOpConversion<TValue, DateTime>;
            DalneLix.NotNull(DalneLix.GuardValue(_ops, "TValue"));
        }

        public void HandleValueInputKeyboardLostFocus()
        {
            AttemptTextEntry();
        }

        public void HandleValueInputPreviewMouseDown()
        {
            // Only mouse clicks arm the selection check; keyboard and programmatic selection
            // changes are ignored by HandleValueInputSelectionChanged.
            if (!TypingInProgress)
            {
                // Can't rely on selection changing when we've done text entry because textbox
                // tends to call selection changed in intermediate on updates.  Since it 
                // indicates there's text selected when it actually will be text entry,
                // we can get the wrong outcomes.  Mouse is the primary way of intentionally
                // moving non-simple-text selection before text entry.
                CheckForSelectionChanged = true;
            }
        }

        public void HandleValueInputKeyDown(Key inputKey)
        {
            var textBox = Target.InputTextBox;
            var keyValue = (int)inputKey;
            // Digits and letters start typing; the current field selection is cleared so the typed
            // character is inserted rather than replacing the whole field.
            if (keyValue >= (int)Key.D0 && keyValue <= (int)Key.Z &&
                Target.InteractionMode.HasFlag(TimeStampTextBoxInteractionModes.TextInput))
            {
                using (_selectionChanging.SetFlag())
                {
                    TypingInProgress = true;
                    textBox.SelectedText = string.Empty;
                    textBox.SelectionLength = 0;
                }
            }
        }

        public void HandleValueInputSelectionChanged()
        {
            // Selection changed will happen when pressing arrow keys, 
            // but we don't want to treat those as setting the selection.
            // It will also happen when we call Select as part of how we 
            // handle updates for typing input from the user, so that needs to be
            // filtered out as well.
            if (CheckForSelectionChanged)
            {
                CheckForSelectionChanged = false;
                SelectCurrentValidTimeTextField();
            }
        }

        public void HandleValueInputPreviewLostKeyboardFocus()
        {
            TypingInProgress = false;
        }

        public bool HandleValueInputPreviewKeyDown(Key inputKey)
        {
            switch (inputKey)
            {
                case Key.Up:
                case Key.Down:
                    var increase = inputKey == Key.Up;
                    return HandleFieldIncrementDecrementKey(increase);
                case Key.Left:
                case Key.Right:
                    var travelLeft = inputKey == Key.Left;
                    return HandleFieldMovementKey(travelLeft);
                default:
                    TypingInProgress = false;
                    return false;
            }
        }

        public TValue HandleValueInputCommitting(TValue newValue)
        {
            // Parsed text without a kind is tagged with the display kind before unparsed fields
            // are copied from the current value.
            var valueWithKind = ApplyKind(newValue, Target.DisplayKind);
            return CopyUnparsedTimeFields(Target.Value, valueWithKind, _currentStringFormatOptions, _usedStringFormatOptions);
        }

        internal bool CheckForSelectionChanged { get; set; }

        internal bool TypingInProgress { get; set; }

        internal System.Globalization.CultureInfo CultureForTesting { get; set; }

        private ValuePresenterArgs Args => Target.Args.ChangeCulture(Culture);

        private System.Globalization.CultureInfo Culture => CultureForTesting ?? System.Globalization.CultureInfo.CurrentCulture;

        private List<TimeFieldToken> FieldInformation
        {
            get
            {
                // Token list is built lazily; InvalidateTokens clears it so the next access
                // rebuilds from the current format and culture.
                if (_fieldInformation.Count == 0)
                {
                    BuildDateTimeFieldTokens();
                }
                return _fieldInformation;
            }
        }

        private List<int> CurrentOutputLength
        {
            get
            {
                // An empty list means not built; InvalidateCurrentOutput must be called whenever
                // the text changes or positions go stale.
                if (_currentFieldOutputLength.Count == 0)
                {
                    BuildCurrentOutputLength();
                }
                return _currentFieldOutputLength;
            }
        }

        protected ITimeStampTextBoxInteractorTarget<TValue> Target { get; }

        /// <summary>
        /// Escaped characters are always literal. 't' and 'F' count as format characters here even
        /// though they are absent from StringFormatOptions.
        /// </summary>
        private static bool IsTimeFormatCharacter(char characterToCheck, bool isEscaped)
        {
            if (isEscaped)
            {
                return false;
            }

            switch (characterToCheck)
            {
                case 'y':
                case 'M':
                case 'd':
                case 'H':
                case 'h':
                case 'm':
                case 's':
                case 'f':
                case 't':
                case 'F':
                    return true;
                default:
                    return false;
            }
        }

        private void AttemptTextEntry()
        {
            var text = Target.InputTextBox.Text;
            TValue parsedValue;
            if (Target.ValueFormatter.TryParse(text, Args, out parsedValue))
            {
                // Fields the format does not show come from the previous value, so editing "hh:mm"
                // leaves the date untouched.
                var valueWithKind = ApplyKind(parsedValue, Target.DisplayKind);
                valueWithKind = CopyUnparsedTimeFields(Target.Value, valueWithKind, _currentStringFormatOptions, _usedStringFormatOptions);
                Target.HandleInteractiveValueCommit(valueWithKind);
            }
            else
            {
                // We failed to parse the input, get it back to the value.
                Target.InputTextBox.Text = Target.FormattedValue;
            }

            Target.Focus();
        }

        internal void InvalidateTokens()
        {
            _fieldInformation.Clear();
        }

        internal void InvalidateCurrentOutput()
        {
            _currentFieldOutputLength.Clear();
        }

        /// <summary>
        /// Splits StringFormatOptions into fields the format shows and fields it hides; these two
        /// lists drive CopyUnparsedTimeFields.
        /// </summary>
        internal void RebuildFormatterInfo()
        {
            _currentStringFormatOptions = new List<char>(TimeFieldToken.StringFormatOptions);
            _usedStringFormatOptions = new List<char>();
            foreach (var info in FieldInformation)
            {
                if (!info.IsDecorationField)
                {
                    var format = info.TimeFieldFormat[0];
                    // 'H' and 'h' both address the hour, so both map to 'h' to match
                    // StringFormatOptions.
                    if (format == 'H')
                    {
                        format = 'h';
                    }

                    _currentStringFormatOptions.Remove(format);
                    _usedStringFormatOptions.Add(format);
                }
            }
        }

        private void BuildDateTimeFieldTokens()
        {
            if (_fieldInformation.Count != 0)
            {
                // Count is already non-zero it has been built once.
                return;
            }

            // Also sets _isUtcTimeFormat, which GetOutputString later reads to convert sample
            // values to UTC.
            var expandedFormat = Target.ValueFormatter.GetExpandedFormatString(Culture, out _isUtcTimeFormat);
            if (expandedFormat.Length == 0)
            {
                // Format could not be expanded, InputTextBox is empty.
                return;
            }

            // null means no escape; false means a single '\' escape covering one character; true
            // means inside a quoted escape until the next quote.
            bool? escapeOn = default(bool?);
            var groupedFormatChars = false;
            var isDecoration = false;
            var decorationText = string.Empty;
            var groupingInformation = new StringBuilder();
            for (var i = 0; i < expandedFormat.Length; i++)
            {
                var formatCharacter = expandedFormat[i];
                var isFirstCharacter = i == 0;
                var isoStyleEscape = escapeOn != null;
                var currCharacterIsFormat = IsTimeFormatCharacter(formatCharacter, isoStyleEscape);

                if (currCharacterIsFormat)  // Got a format character
                {
                    if (!isFirstCharacter)
                    {
                        var splitFromDecoration = false;

                        if (!isDecoration && decorationText.Length > 0)
                        {
                            var decorationLastChar = decorationText[decorationText.Length - 1];
                            // A new token is cut when the format letter changes, e.g. "yyyyMM"
                            // gives "yyyy" and "MM", or after a '%' group of two characters such
                            // as "%d".
                            splitFromDecoration = (decorationLastChar != formatCharacter || 
                                                  (groupedFormatChars && groupingInformation.Length == 2));
                        }

                        if (isDecoration || splitFromDecoration)
                        {
                            // Create a token if there are some characters in this non-time field and 
                            // either have a start of time field _or_ just finished a time field 
                            var decorationString = splitFromDecoration ? GetOutputString(decorationText) : decorationText;
                            var newToken = new TimeFieldToken(decorationString, groupingInformation.ToString(), isDecoration);
                            _fieldInformation.Add(newToken);

                            decorationText = string.Empty;
                            groupingInformation.Clear();
                            groupedFormatChars = false;
                        }
                    }
                    // Resetting the flag makes line 439 keep format letters in decorationText,
                    // which collects the field's pattern.
                    isDecoration = false;
                    currCharacterIsFormat = false;
                }
                else  // Got a non-format character
                {
                    // Create a token representing the time format we just left, if we left one (not in escape mode)
                    // and if we are allowing shifting to trigger time field separation
                    if (!isFirstCharacter && !isDecoration)
                    {
                        // Don't need a special handling for '%' shift character because the first element
                        // added to grouping info was not a time field
                        var timeFieldString = GetOutputString(decorationText);
                        var timeFieldToken = new TimeFieldToken(timeFieldString, groupingInformation.ToString(), false);
                        _fieldInformation.Add(timeFieldToken);
                        decorationText = string.Empty;
                        groupingInformation.Clear();
                    }
                    isDecoration = true;

                    if (isoStyleEscape)
                    {
                        if (escapeOn == false)
                        {
                            // Escape ended
                            escapeOn = null;
                            currCharacterIsFormat = false;  // escaped, so not a format even if would be
                        }
                        else if (formatCharacter == ExtendedEscapeCharacter)
                        {
                            // We're in extended escape and this character is an escape character - turn off escape
                            escapeOn = null;
                            currCharacterIsFormat = true;
                        }
                        else
                        {
                            currCharacterIsFormat = false; // escaped, so not a format even if would be
                        }
                    }
                    else if (formatCharacter == SingleEscapeCharacter)
                    {
                        // Turn on single escape mode - next character is kept as is
                        escapeOn = false;
                        currCharacterIsFormat = true;
                    }
                    else if (formatCharacter == ExtendedEscapeCharacter)
                    {
                        // Turn on extended escape mode - end with another extended escape character
                        escapeOn = true;
                        currCharacterIsFormat = true;
                    }
                    else if (formatCharacter == ShiftedFieldCharacter)
                    {
                        // Not an escape, but does represent a character change as right justified.
                        // Previous character ends as a field, the next character does not add to current token
                        currCharacterIsFormat = true;
                        groupedFormatChars = true;
                        isDecoration = false;
                    }
                    else
                    {
                        currCharacterIsFormat = false;
                    }
                }

                // Characters flagged as format (escape markers, '%', and letters once reset) are
                // not added to decorationText; the grouping string always keeps every raw
                // character.
                decorationText = currCharacterIsFormat ? decorationText : (decorationText + formatCharacter);
                groupingInformation.Append(formatCharacter);
            }

            // The trailing run becomes the last token; a final time field is rendered from the
            // current value the same way as the earlier ones.
            var remainingDecorationText = isDecoration ? decorationText : GetOutputString(decorationText);
            var remainingToken = new TimeFieldToken(remainingDecorationText, groupingInformation.ToString(), isDecoration);
            _fieldInformation.Add(remainingToken);
        }

        /// <summary>
        /// Records how many characters of the current text each token takes; -1 marks a token that
        /// could not be matched, and every token after it is also -1.
        /// </summary>
        private void BuildCurrentOutputLength()
        {
            // string.Length requirements say can only return 2GB as a max, so an integer is good enough.
            var currentPosition = 0;
            var fieldInformation = FieldInformation;
            var text = Target.InputTextBox.Text;
            for (var fieldNumber = 0; fieldNumber < fieldInformation.Count; fieldNumber++)
            {
                var info = fieldInformation[fieldNumber];
                var sumOfHistoryLengths = _currentFieldOutputLength.LastOrDefault();
                var isErrorCondition = _currentFieldOutputLength.Count > 0 && sumOfHistoryLengths < 0;
                if (isErrorCondition || currentPosition > text.Length)
                {
                    _currentFieldOutputLength.Add(-1);
                    continue;
                }

                if (info.IsNumericField)
                {
                    // Numeric fields take as many leading digits as are present, up to the field
                    // maximum, so "5" for a two-digit month gives length 1.
                    var charactersLeft = text.Length - currentPosition;
                    var maximumLengthToCheck = GetMaximumOutputLength(info.TimeFieldFormat[0]);
                    var correctlyFormattedLength = Math.Min(charactersLeft, maximumLengthToCheck);
                    var outputLength = GetDigitCount(text.Substring(currentPosition, correctlyFormattedLength));
                    _currentFieldOutputLength.Add(outputLength);
                    currentPosition += outputLength;
                    continue;
                }

                if (!info.IsDecorationField)
                {
                    // Text fields such as month names run until the next digit or the start of the
                    // following decoration.
                    var subString = text.Substring(currentPosition);
                    var lastFieldIndex = fieldNumber + 1;
                    var nextDecoration = lastFieldIndex < fieldInformation.Count && fieldInformation[lastFieldIndex].IsDecorationField ?
                                         fieldInformation[lastFieldIndex].FieldString : string.Empty;
                    var outputLength = GetStringFieldLength(subString, nextDecoration);
                    _currentFieldOutputLength.Add(outputLength);
                    currentPosition += outputLength;
                    continue;
                }

                // Decoration fields either match, match an alternate, or invalidate the entire output
                if (string.CompareOrdinal(text, currentPosition, info.FieldString, 0, info.OutputStringLength) == 0 ||
                    string.CompareOrdinal(text, currentPosition, info.GetAlternateDecoration(Culture), 0, info.OutputStringLength) == 0)
                {
                    _currentFieldOutputLength.Add(info.OutputStringLength);
                    currentPosition += info.OutputStringLength;
                }
                else
                {
                    _currentFieldOutputLength.Add(-1);
                    // A mismatched decoration poisons the rest; the -1 position pushes later
                    // tokens into the error branch.
                    currentPosition = -1;
                }
            } // End for
        }

        private static int GetStringFieldLength(string fieldString, string decorationString)
        {
            // With no following decoration the width is 1, so the search only stops at a digit; an
            // empty decoration never matches a one-character slice.
            var maximumLength = Math.Max(1, decorationString.Length);
            for (var i = 0; i < fieldString.Length; i++)
            {
                if (char.IsDigit(fieldString, i) || 
                    (i + maximumLength <= fieldString.Length &&
                     fieldString.Substring(i, maximumLength).Equals(decorationString)))
                {
                    return i;
                }
            }

            return fieldString.Length;
        }

        /// <summary>
        /// Returns the index of the token that contains position, stopping before the first -1
        /// entry; returns -1 when there are no tokens.
        /// </summary>
        private int CalculateFieldNumber(int position)
        {
            var currentLength = 0;
            var fieldTokenCount = -1;
            foreach (var tokenLength in CurrentOutputLength)
            {
                if (tokenLength == -1)
                {
                    break;
                }
                fieldTokenCount++;

                currentLength += tokenLength;
                if (currentLength > position)
                {
                    break;
                }
            }

            return fieldTokenCount;
        }

        private string GetOutputString(string format)
        {
            // A lone specifier such as "d" would be read as a standard pattern; the '%' prefix
            // forces the custom single-field meaning.
            if (format.Length == 1)
            {
                // Prevent reducing meaning due to single character specifier.
                format = ShiftedFieldCharacter + format;
            }

            var time = Target.Value;
            DateTime dateTime;
            _ops.TryConvert(time, out dateTime);
            if (_isUtcTimeFormat)
            {
                dateTime = dateTime.ToUniversalTime();
            }
            return FormatterUtility.Format<DateTime>(LogCategory, dateTime, Args, new FormatString(format), null);
        }

        private int GetFieldStartPosition(int fieldNumber)
        {
            var length = 0;
            var fieldInformation = CurrentOutputLength;
            for (var fieldIndex = 0; fieldIndex < fieldInformation.Count && fieldIndex < fieldNumber; fieldIndex++)
            {
                // Unmatched tokens count as zero width, so later start positions do not move
                // backwards.
                length += Math.Max(fieldInformation[fieldIndex], 0);
            }

            return length;
        }

        private string GetFieldFormat(int fieldNumber)
        {
            return FieldInformation[fieldNumber].TimeFieldFormat;
        }

        private int GetFieldLength(int fieldNumber)
        {
            return Math.Max(CurrentOutputLength[fieldNumber], 0);
        }

        private static int GetDigitCount(string text)
        {
            var digitCount = 0;
            for (var i = 0; i < text.Length && char.IsDigit(text, i); i++)
            { 
                digitCount++;
            }

            return digitCount;
        }

        /// <summary>
        /// Largest digit count a numeric field can show, e.g. 4 for 'y' and 3 for fractions; 0
        /// means the field is not numeric.
        /// </summary>
        private static int GetMaximumOutputLength(char formatCharacter)
        {
            switch (formatCharacter)
            {
                case 'y':
                    return 4;
                case 'M':
                case 'd':
                case 'H':
                case 'h':
                case 'm':
                case 's':
                    return 2;
                case 'F':
                case 'f':
                    return 3;
                default:
                    return 0;
            }
        }

        private bool IsFieldDecoration(int fieldNumber)
        {
            return FieldInformation[fieldNumber].IsDecorationField;
        }

        private void SelectCurrentValidTimeTextField()
        {
            if (IsValidPosition(Target.InputTextBox.SelectionStart))
            {
                // Current position - determine reason for full time selection
                var timeFieldInformation = FindNextValidTimeTextField();
                SelectTimeTextField(timeFieldInformation);
            }
        }

        public int FindNextValidTimeTextField()
        {
            var input = Target.InputTextBox;

            if (input == null)
            {
                return -1;
            }

            var timeFieldInformation = CalculateFieldNumber(input.SelectionStart);
            // Decorations cannot be edited, so the field before it is used, or the one after when
            // the decoration is the first token.
            if (IsFieldDecoration(timeFieldInformation))
            {
                if (timeFieldInformation != 0)
                {
                    timeFieldInformation--;
                }
                else
                {
                    timeFieldInformation++;
                }
            }

            return timeFieldInformation;
        }

        public TValue GetFieldIncrementDecrementValue(int multiple)
        {
            using (_selectionChanging.SetFlag())
            {
                var timeFieldInformation = FindNextValidTimeTextField();
                var fieldLength = GetFieldLength(timeFieldInformation);
                var timeFieldFormat = GetFieldFormat(timeFieldInformation);

                var text = Target.InputTextBox.Text;
                var currentValue = Target.Value;

                TValue parsedValue;
                if (Target.ValueFormatter.TryParse(text, Args, out parsedValue))
                {
                    // This will update the current value based on what we've input, so that if other parts are not explicitly set,
                    // they will be managed when the selection changes.
                    currentValue = ApplyKind(parsedValue, Target.DisplayKind);
                    currentValue = CopyUnparsedTimeFields(Target.Value, currentValue, _currentStringFormatOptions, _usedStringFormatOptions);
                }

                TypingInProgress = false;
                return IncreaseSingleTimeField(timeFieldFormat, fieldLength, multiple, currentValue);
            }
        }

        public void SelectTimeTextField(int timeFieldPosition)
        {
            int selectionStart;
            int selectionLength;
            // An out-of-range field collapses the selection to the start of the text.
            if (timeFieldPosition >= FieldInformation.Count)
            {
                selectionStart = 0;
                selectionLength = 0;
            }
            else
            {
                // Set selection to edit time field
                selectionStart = GetFieldStartPosition(timeFieldPosition);
                selectionLength = GetFieldLength(timeFieldPosition);
            }

            Target.InputTextBox.Select(selectionStart, selectionLength);
        }

        private bool IsValidPosition(int position)
        {
            // Positions up to and including the end of the matched text are valid; anything past
            // an unmatched token is not.
            var validFieldLength = CurrentOutputLength.Sum(length => Math.Max(length, 0));
            return validFieldLength >= position;
        }

        private bool SelectNextTimeTextField(bool travelLeft)
        {
            var input = Target.InputTextBox;
            var intDirection = travelLeft ? -1 : 1;
            var startPosition = input.SelectionStart;
            var newPosition = startPosition + intDirection;

            if (!IsValidPosition(newPosition))
            {
                return false;
            }

            var currentFieldInformation = CalculateFieldNumber(input.SelectionStart);
            var newFieldInformation = -1;
            var i = currentFieldInformation;

            // When a field is already selected the search begins at the next field in the travel
            // direction; otherwise the field under the caret can be chosen.
            if (input.SelectionLength > 0)
            {
                // Current position - determine reason for full time field selection
                i += intDirection;
            }

            var fieldInformation = FieldInformation;
            var outputLength = CurrentOutputLength;
            for (; i >= 0 && i < fieldInformation.Count; i += intDirection)
            {
                // Skip any start/end modification because of truncated output
                if (!fieldInformation[i].IsDecorationField &&
                    outputLength[i] > 0)
                {
                    newFieldInformation = i;
                    break;
                }
            }

            if (newFieldInformation == -1)
            {
                // No more to view
                return false;
            }

            using (_selectionChanging.SetFlag())
            {
                SelectTimeTextField(newFieldInformation);
            }

            return true;
        }

        private bool HandleFieldIncrementDecrementKey(bool increase)
        {
            // Incrementing is part of arrow key system overall - do nothing if arrow keys not allowed
            if (!Target.InteractionMode.HasFlag(TimeStampTextBoxInteractionModes.ArrowKeys))
            {
                return false;
            }

            using (_selectionChanging.SetFlag())
            {
                var timeFieldNumber = FindNextValidTimeTextField();
                var fieldLength = GetFieldLength(timeFieldNumber);
                var timeFieldFormat = GetFieldFormat(timeFieldNumber);

                var ctrlKeyUsed = Keyboard.Modifiers.HasFlag(ModifierKeys.Control);
                // With Ctrl held, Up and Down are handled but leave the value unchanged.
                if (!ctrlKeyUsed)
                {
                    // Only change the field if the ctrl key was not used
                    // If it had been used, this is just a normal selection, not a value change

                    // Compute the actual current value of the display.
                    // This takes care of any time fields that were not edited
                    // by the ctrl-key selection scheme, and cannot have changed.

                    var text = Target.InputTextBox.Text;
                    var currentValue = Target.Value;

                    TValue parsedValue;
                    // The current text is parsed first so typed, uncommitted edits are kept when
                    // the selected field is stepped.
                    if (Target.ValueFormatter.TryParse(text, Args, out parsedValue))
                    {
                        // This will update the current value based on what we've input, so that if other parts are not explicitly set,
                        // they will be managed when the selection changes.
                        currentValue = ApplyKind(parsedValue, Target.DisplayKind);
                        currentValue = CopyUnparsedTimeFields(Target.Value, currentValue, _currentStringFormatOptions, _usedStringFormatOptions);
                    }

                    // This calls for a modification of the field and will update the input
                    // The input may be modified to non-valid data, which is the scheme for remembering
                    // prior values.
                    ChangeSingleTimeField(timeFieldFormat, fieldLength, increase, currentValue);
                }

                // No longer typing
                TypingInProgress = false;
                return true;
            }
        }

        private bool HandleFieldMovementKey(bool travelLeft)
        {
            return SelectNextTimeTextField(travelLeft);
        }     
    }
}
