/*
 * Finds the matching delimiter pair around a caret for scope highlighting and brace navigation.
 * Match first requires current-scope highlighting to be on and not disabled by the bounds finder
 * settings. It then takes one of two paths. With a language-supplied bounds finder, the token
 * reader is nudged onto a nearby delimiter and the finder's open and close offsets become a
 * two-entry result set. Without one, the Quanenia structure matcher does the work after its brace
 * flags are copied from the settings on every call. The allowed pair list drives the open and
 * close checks used when nudging the reader.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Analysis.Implementation;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    /// <summary>
    /// Text Code structure matcher
    /// </summary>
    internal sealed class TextCodeStructureMatcher : IStructureMatcher
    {
        private readonly IDefaultScopeBoundsFinderSettings _boundsFinderSettings;
        private readonly IScopeBoundsFinder _boundsFinder;
        /// <summary>
        /// This is null whenever a custom bounds finder is supplied. Only the non-custom path reads
        /// it.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "This is a legacy class.  Dont want to fix the inheritance.")]private QuaneniaSoftware.Text.Analysis.Implementation.StructureMatcher _quaneniaStructureMatcher;
        /// <summary>
        /// Open and close strings that the delimiter checks accept. With a custom bounds finder
        /// this list is fixed at all four pairs; otherwise ConfigureQuaneniaMatcher rebuilds it from
        /// the Quanenia matcher flags.
        /// </summary>
        private readonly List<Tuple<string, string>> _allowedDelimiterPairs = new List<Tuple<string, string>>();

        /// <summary>
        /// Resolves all three dependencies from the language service provider. The main constructor
        /// copes with a null bounds finder or null finder settings, but not with null user
        /// settings.
        /// </summary>
        internal TextCodeStructureMatcher(ILanguageServiceProvider serviceProvider)
            : this(serviceProvider.GetLanguageService<IDefaultScopeBoundsFinderSettings>(), serviceProvider.GetLanguageService<IScopeBoundsFinder>(), serviceProvider.Host.GetSharedExportedValue<EditorUserSettingsManager>())
        {
        }

        internal TextCodeStructureMatcher(IDefaultScopeBoundsFinderSettings boundsFinderSettings, IScopeBoundsFinder boudsFinder, EditorUserSettingsManager settings)
        {
            // Settings must not be null, because IsEnabled reads it on every Match without a null
            // check.
            Settings = settings;
            _boundsFinder = boudsFinder;
            _boundsFinderSettings = boundsFinderSettings;

            // A custom bounds finder takes over matching completely. The Quanenia matcher is
            // created only when none is supplied, so it stays null in the custom case.
            if (HasCustomBoundsFinder)
            {
                // Initialize the allowed delimiters to the globally set ones.  
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("<", ">"));
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("{", "}"));
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("(", ")"));
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("[", "]"));
            }
            else
            {
                // The matcher must exist before ConfigureQuaneniaMatcher runs, since that method
                // writes and reads its flags unconditionally.
                _quaneniaStructureMatcher = new QuaneniaSoftware.Text.Analysis.Implementation.StructureMatcher();
                ConfigureQuaneniaMatcher();
            }
        }

        /// <summary>
        /// Returns null both when matching is disabled and when no pair is found, so callers get no
        /// result in either case.
        /// </summary>
        public IStructureMatchResultSet Match(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            if (!IsEnabled)
            {
                return null;
            }
            if (HasCustomBoundsFinder)
            {
                return FindCustomStructureMatchResult(snapshotOffset, options);
            }
            else
            {
                // Reconfiguring on each call picks up changes to the bounds finder settings' brace
                // flags since the last match, and keeps the pair list in step with them.
                ConfigureQuaneniaMatcher();
                return _quaneniaStructureMatcher.Match(snapshotOffset, options);
            }
        }

        private EditorUserSettingsManager Settings
        {
            get;
        }

        private bool IsEnabled
        {
            get
            {
                // For example, with highlighting active and Disable false the result is true. With
                // highlighting active and no finder settings it is also true. With highlighting
                // inactive it is false whatever the settings say.
                if (Settings.IsCurrentScopeHighlightActive)
                {
                    // Keep disabled if specifically requested
                    return !(_boundsFinderSettings?.Disable ?? false);
                }
                return false;
            }
        }
        private bool HasCustomBoundsFinder
        {
            get { return _boundsFinder != null; }
        }
        
        /// <summary>
        /// This clears the pair list and rebuilds it from the matcher's four flags. If all flags
        /// are false the list is empty, so no text counts as a delimiter.
        /// </summary>
        private void ConfigureQuaneniaMatcher()
        {
            _allowedDelimiterPairs.Clear();
            // Without settings, the Quanenia matcher keeps its own flag values and the pair list
            // follows them.
            if (_boundsFinderSettings != null)
            {
                _quaneniaStructureMatcher.CanMatchAngleBraces = _boundsFinderSettings.CanMatchAngleBraces;
                _quaneniaStructureMatcher.CanMatchCurlyBraces = _boundsFinderSettings.CanMatchCurlyBraces;
                _quaneniaStructureMatcher.CanMatchParentheses = _boundsFinderSettings.CanMatchParentheses;
                _quaneniaStructureMatcher.CanMatchSquareBraces = _boundsFinderSettings.CanMatchSquareBraces;
            }

            if (_quaneniaStructureMatcher.CanMatchAngleBraces)
            {
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("<", ">"));
            }
            if (_quaneniaStructureMatcher.CanMatchCurlyBraces)
            {
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("{", "}"));
            }
            if (_quaneniaStructureMatcher.CanMatchParentheses)
            {
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("(", ")"));
            }
            if (_quaneniaStructureMatcher.CanMatchSquareBraces)
            {
                _allowedDelimiterPairs.Add(Tuple.Create<string, string>("[", "]"));
            }
        }

        /// <summary>
        /// This is an exact ordinal string comparison against each pair's opening side.
        /// Multi-character token text never matches the single-character entries.
        /// </summary>
        private bool IsOpenDelimiter(string text)
        {
            foreach (Tuple<string, string> delimiter in _allowedDelimiterPairs)
            {
                if (delimiter.Item1 == text)
                {
                    return true;
                }
            }
            return false;
        }

        private bool IsCloseDelimiter(string text)
        {
            foreach (Tuple<string, string> delimiter in _allowedDelimiterPairs)
            {
                if (delimiter.Item2 == text)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Moves the reader onto a delimiter next to the caret, or reports that none is there.
        /// Checks run in priority order. The current token being an opening delimiter leaves the
        /// reader as it is. A closing token steps back one character only when the reverse-peeked
        /// character is also closing. Otherwise the reader steps back one character when that
        /// peeked character is any delimiter. As a last resort, it steps forward when the token one
        /// character ahead is closing.
        /// </summary>
        private bool ContinueAfterNavigationRequestCorrection(ITextCodeTokenReader tokenReader)
        {
            // Looking for what might be in front or after the caret
            string tokenText = tokenReader.TokenText;
            char nextCharAfterCaret = tokenReader.PeekCharacterReverse();
            tokenReader.ReadCharacter();
            string nextTokenAfterCaret = tokenReader.TokenText;
            // This undoes the forward read above, so each later adjustment starts from the
            // original caret position.
            tokenReader.ReadCharacterReverse(); // need to reset after peeking

            if (IsOpenDelimiter(tokenText))
            {
                return true;
            }

            if (IsCloseDelimiter(tokenText))
            {
                if (IsCloseDelimiter(nextCharAfterCaret.ToString(CultureInfo.CurrentCulture)))
                {
                    tokenReader.ReadCharacterReverse();
                }
                return true;
            }

            if (IsOpenDelimiter(nextCharAfterCaret.ToString(CultureInfo.CurrentCulture)))
            {
                tokenReader.ReadCharacterReverse();
                return true;
            }

            if (IsCloseDelimiter(nextCharAfterCaret.ToString(CultureInfo.CurrentCulture)))
            {
                tokenReader.ReadCharacterReverse();
                return true;
            }

            if (IsCloseDelimiter(nextTokenAfterCaret.ToString(CultureInfo.CurrentCulture)))
            {
                tokenReader.ReadCharacter();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used for non-navigation matching. The reader first moves back one character. It stays
        /// there when that character is a closing delimiter, which favours the pair just closed
        /// before the caret. Otherwise it moves forward again, unless the current token was itself
        /// a closing delimiter. In that case the method returns false and no match is reported.
        /// </summary>
        private bool ContinueAfterCorrection(ITextCodeTokenReader tokenReader)
        {
            bool isCloseDelimiter = IsCloseDelimiter(tokenReader.TokenText);
            char nextChar = tokenReader.ReadCharacterReverse();


            // If the next character before the caret is not a close delimiter, we are either already past one
            // or looking at an open delimiter.  Reset the tokenReader, unless we are looking at a close delimiter.
            if (!IsCloseDelimiter(nextChar.ToString(CultureInfo.CurrentCulture)))
            {
                if (isCloseDelimiter)
                {
                    return false;
                }
                tokenReader.ReadCharacter();
            }
            return true;
        }

        /// <summary>
        /// Runs one of the two correction routines to position the reader, then asks the bounds
        /// finder for the pair's offsets. IsSource still compares against the original caret
        /// offset, not the corrected reader position.
        /// </summary>
        private IStructureMatchResultSet FindCustomStructureMatchResult(TextSnapshotOffset snapshotOffset, IStructureMatchOptions options)
        {
            ITextSnapshot snapshot = snapshotOffset.Snapshot;
            int offset = snapshotOffset.Offset;
            TextCodeTokenReader tokenReader = new TextCodeTokenReader(snapshot.GetReader(offset));

            // Null options take the non-navigation correction path.
            if (!((options != null && options.IsNavigationRequest) ? ContinueAfterNavigationRequestCorrection(tokenReader) : ContinueAfterCorrection(tokenReader)))
            {
                return null;
            }

            // The parse result may be null when the document's parse data is not
            // TextCodeParseData, and the bounds finder receives that null.
            ScopeBoundsData boundsData = _boundsFinder.GetOffsets(tokenReader, GetParseResult(snapshot));
            if (!boundsData.Found)
            {
                return null;
            }

            StructureMatchResultCollection results = new StructureMatchResultCollection();
            // Each result covers one character. For example, in "f(x)" the open offset is 1 and
            // the close offset is 3. A caret at 1 or 2 marks the open result as source, and a
            // caret at 3 or 4 marks the close result.
            results.Add(new StructureMatchResult(new TextSnapshotRange(tokenReader.Snapshot, boundsData.OpenOffset, boundsData.OpenOffset + 1))
            {
                IsSource = ((offset == boundsData.OpenOffset) || (offset == (boundsData.OpenOffset + 1))),
                MatchEdges = StructureMatchEdges.Open,
                NavigationSnapshotOffset = new QuaneniaSoftware.Text.TextSnapshotOffset(tokenReader.Snapshot, boundsData.OpenOffset)
            });
            // Navigation lands just after the closing delimiter (offset 4 in the example above),
            // while the open result navigates to just before the opening one.
            results.Add(new StructureMatchResult(new TextSnapshotRange(tokenReader.Snapshot, boundsData.CloseOffset, boundsData.CloseOffset + 1))
            {
                IsSource = ((offset == boundsData.CloseOffset) || (offset == (boundsData.CloseOffset + 1))),
                MatchEdges = StructureMatchEdges.Close,
                NavigationSnapshotOffset = new QuaneniaSoftware.Text.TextSnapshotOffset(tokenReader.Snapshot, boundsData.CloseOffset + 1)
            });

            return new StructureMatchResultSet(results);
        }

        private IParseResult GetParseResult(ITextSnapshot snapshot)
        {
            // This is a hard cast, so a snapshot whose document is not an ICodeDocument throws
            // InvalidCastException here instead of yielding null.
            var parseData = ((ICodeDocument)snapshot.Document).ParseData as TextCodeParseData;
            
            return parseData?.ParseResult;
        }
    }
}
