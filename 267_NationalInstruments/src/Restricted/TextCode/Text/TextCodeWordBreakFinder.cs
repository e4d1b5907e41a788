namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// Wraps the editor's default word break finder so a word selection on a number such as 0.333
    /// covers the whole number rather than stopping at the decimal separator.
    /// </summary>
    internal class TextCodeWordBreakFinder : QuaneniaSoftware.Text.IWordBreakFinder
    {
        string _validCharactersForNumberSelectionPattern = string.Empty;
        QuaneniaSoftware.Text.IWordBreakFinder _defaultWordBreakFinder;

        internal TextCodeWordBreakFinder(NationalInstruments.TextCode.Text.INumberWordFindService numberWordFindService)
        {
            NumberWordFindService = numberWordFindService;
            // Builds a character class of digits, the escaped decimal separator, '+' and '-'; with
            // '.' this gives "[\d\.\+-]".
            _validCharactersForNumberSelectionPattern = string.Format(System.Globalization.CultureInfo.InvariantCulture, "[\\d\\{0}\\+-]", NumberWordFindService.DecimalSeparator);
        }
        NationalInstruments.TextCode.Text.INumberWordFindService NumberWordFindService { get; set; }
        QuaneniaSoftware.Text.IWordBreakFinder DefaultWordBreakFinder
        {
            get
            {
                // The default finder is created on first use and reused afterwards.
                if (_defaultWordBreakFinder == null)
                {
                    _defaultWordBreakFinder = new QuaneniaSoftware.Text.Implementation.DefaultWordBreakFinder();
                }
                return _defaultWordBreakFinder;
            }
        }
        bool IsDecimalSeparator(char character)
        {
            return NumberWordFindService.DecimalSeparator == character;
        }

        internal bool IsValidCharacterForNumberSelection(char character)
        {
            var regex = new System.Text.RegularExpressions.Regex(_validCharactersForNumberSelectionPattern);
            return regex.IsMatch(character.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Looks for a decimal separator on the same line reachable from currentOffset through
        /// digits only, first backward including currentOffset, then forward. For "12.34" with the
        /// caret on '4', the backward scan returns the offset of '.'.
        /// </summary>
        int? FindDecimalSeparatorOffset(QuaneniaSoftware.Text.ITextSnapshot textSnapshot, int currentOffset)
        {
            if (NumberWordFindService == null)
            {
                return null;
            }

            // Characters other than digits, the separator or a sign end the search immediately.
            if (!IsValidCharacterForNumberSelection(textSnapshot[currentOffset]))
            {
                return null;
            }

            var currentLine = GetCurrentLine(textSnapshot, currentOffset);

            //scan backward
            for (var i = currentOffset; i >= currentLine.StartOffset; i--)
            {
                var currentCharacter = textSnapshot[i];
                if (IsDecimalSeparator(currentCharacter))
                {
                    return i;
                }
                else if (!char.IsDigit(currentCharacter))
                {
                    break;
                }
            }

            //scan forward
            for (var i = currentOffset + 1; i < currentLine.EndOffset; i++)
            {
                var currentCharacter = textSnapshot[i];
                if (IsDecimalSeparator(currentCharacter))
                {
                    return i;
                }
                else if (!char.IsDigit(currentCharacter))
                {
                    break;
                }
            }

            return null;
        }

        static QuaneniaSoftware.Text.ITextSnapshotLine GetCurrentLine(QuaneniaSoftware.Text.ITextSnapshot textSnapshot, int offset)
        {
            var lineIndex = textSnapshot.Lines.IndexOf(offset);
            return textSnapshot.Lines[lineIndex];
        }

        /// <summary>
        /// This method finds the end offset of an automatic word selection (e.g. double click), which might contain a floating point number.
        /// E.g. a double click in the middle of the number 0.333 will select the offsets of the whole number 0.333, 
        /// because the word selection starts at the point where the double click happened and scans the whole number.
        /// </summary>
        int FindNumberWordEnd(QuaneniaSoftware.Text.TextSnapshotOffset textSnapshotOffset, int currentWordEnd)
        {
            // A word end of 0 means nothing precedes it, so no number can be extended.
            if (currentWordEnd == 0)
            {
                return currentWordEnd;
            }

            var textSnapshot = textSnapshotOffset.Snapshot;
            var currentOffset = textSnapshotOffset.Offset;

            var decimalSeparatorOffset = FindDecimalSeparatorOffset(textSnapshot, currentOffset);

            // An '=' at the caret is selected on its own, one character wide.
            if ('=' == textSnapshot[textSnapshotOffset.Offset])
            {
                return textSnapshotOffset.Offset + 1;
            }

            //scanning backward, the first time we find a number will mean that it is the largest number we're looking for
            //so, terminate the loop and return this value
            int searchOffset = int.MinValue;
            // Without a separator the search anchors on the last character of the default word;
            // otherwise it anchors on the separator.
            if (!decimalSeparatorOffset.HasValue)
            {
                searchOffset = currentWordEnd - 1;
            }
            else
            {
                searchOffset = decimalSeparatorOffset.Value;
            }
            var startOffsetMinLimit = System.Math.Max(0, searchOffset - 1);
            var lineEndOffset = GetCurrentLine(textSnapshot, searchOffset).EndOffset;
            var numberFound = false;
            // Shrinks the candidate from the line end toward the anchor; the first, and therefore
            // longest, substring that parses as a number wins, provided it reaches at least as far
            // as the default word end.
            for (var index = lineEndOffset; index > searchOffset + 1 && !numberFound; index--)
            {
                var substring = textSnapshot.GetSubstring(startOffsetMinLimit, index - startOffsetMinLimit);
                var substringTrimmed = substring.TrimStart();
                numberFound = NumberWordFindService.IsNumber(substringTrimmed);
                if (numberFound && index >= currentWordEnd)
                {
                    return index;
                }
            }

            // Only applies when no separator was found and no longer number was accepted.
            if (searchOffset + 1 == currentWordEnd)
            {
                //special case where no number has been found on this line.

                //check if we are at the end of the document to avoid index out of bounds exception
                if (currentWordEnd >= textSnapshot.TextRange.EndOffset)
                {
                    if (!decimalSeparatorOffset.HasValue)
                    {
                        return currentWordEnd;
                    }
                    // With a separator present the end is pulled back by one character.
                    return currentWordEnd - 1;
                }

                var substring = textSnapshot.GetSubstring(currentWordEnd, 1);
                if (!NumberWordFindService.IsNumber(substring))
                {
                    if (!decimalSeparatorOffset.HasValue)
                    {
                        return currentWordEnd;
                    }
                    return currentWordEnd - 1;
                }
            }
            return currentWordEnd;
        }

        /// <summary>
        /// Characters that stand as words of their own; a number start is accepted only right after
        /// one of them.
        /// </summary>
        static bool IfWordStandaloneCharacter(char ch)
        {
            if (ch == '\n')
                return true;

            if (ch == ' ')
                return true;

            if (ch == '=')
                return true;

            if (QuaneniaSoftware.Text.Implementation.DefaultWordBreakFinder.DefaultWordStandaloneCharacters.Contains(ch))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method finds the start offset of an automatic word selection (e.g. double click) checking if it starts a number
        /// Because word find service does not know how to find a number.
        /// E.g. a double click in the middle of the number 0.333 will select only the ".333", 
        /// because the word selection starts at the point where the double click happened.
        /// </summary>
        int FindNumberWordStart(QuaneniaSoftware.Text.TextSnapshotOffset textSnapshotOffset, int currentWordStart)
        {
            var snapshot = textSnapshotOffset.Snapshot;
            var searchOffset = currentWordStart;
            // A negative default start skips the scan and is returned as is.
            if (searchOffset >= 0)
            {
                var currentLineStartOffset = GetCurrentLine(snapshot, searchOffset).StartOffset;
                var currentOffset = textSnapshotOffset.Offset;

                var numberFound = false;
                for (int i = currentLineStartOffset; i < searchOffset && !numberFound; i++)
                {
                    var substring = snapshot.GetSubstring(i, currentOffset - i);
                    numberFound = NumberWordFindService.IsNumber(substring);
                    if (numberFound)
                    {
                        //first number is at the start of text, so highlight everything till the end of the number
                        if (i == 0)
                        {
                            return i;
                        }
                        else if (IfWordStandaloneCharacter(snapshot[i - 1]))
                        {
                            return i;
                        }
                    }
                }
            }

            return searchOffset;
        }

        /// <summary>
        /// Finds word end.
        /// This is executed on double mouse click selection, or when editor is showing Findings and the users clicks on the column headers.
        /// The default behavior of ActiroEditor does not work well with numbers and needs to be fixed to include
        /// the whole number during selection.
        /// </summary>
        public int FindCurrentWordEnd(QuaneniaSoftware.Text.TextSnapshotOffset snapshotOffset)
        {
            int wordEnd = DefaultWordBreakFinder.FindCurrentWordEnd(snapshotOffset);
            wordEnd = FindNumberWordEnd(snapshotOffset, wordEnd);
            return wordEnd;
        }

        /// <summary>
        /// Finds word start.
        /// This is executed on double mouse click selection, or when editor is showing Findings and the users clicks on the column headers.
        /// The default behavior of ActiroEditor does not work well with numbers and needs to be fixed to include
        /// the whole number during selection.
        /// </summary>
        public int FindCurrentWordStart(QuaneniaSoftware.Text.TextSnapshotOffset snapshotOffset)
        {
            int wordStart = DefaultWordBreakFinder.FindCurrentWordStart(snapshotOffset);
            wordStart = FindNumberWordStart(snapshotOffset, wordStart);
            return wordStart;
        }

        /// <summary>
        /// Next and previous word moves keep the default behaviour.
        /// </summary>
        public int FindNextWordStart(QuaneniaSoftware.Text.TextSnapshotOffset snapshotOffset)
        {
            return DefaultWordBreakFinder.FindNextWordStart(snapshotOffset);
        }

        public int FindPreviousWordStart(QuaneniaSoftware.Text.TextSnapshotOffset snapshotOffset)
        {
            return DefaultWordBreakFinder.FindPreviousWordStart(snapshotOffset);
        }
    }
}
