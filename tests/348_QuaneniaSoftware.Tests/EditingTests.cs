using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Text.Lexing;
using Xunit;

namespace QuaneniaSoftware.Text.Analysis.Tests
{
    /// <summary>
    /// The editor's case auto-correction walks a range token by token and replaces the tokens whose corrected case
    /// differs, all in one text change of the document (one undo step), and leaves a read-only document alone.
    /// </summary>
    public class EditingTests
    {
        /// <summary>Corrects the keywords "select" and "from" to upper case.</summary>
        private sealed class KeywordCaseCorrector : AutoCaseCorrector
        {
            private static readonly HashSet<string> Keywords = new HashSet<string> { "SELECT", "FROM" };

            protected override string GetCaseCorrectText(ITextSnapshot snapshot, IToken token)
            {
                string text = snapshot.GetSubstring(token.TextRange).ToUpperInvariant();
                return Keywords.Contains(text) ? text : null;
            }
        }

        [Fact]
        public void TokensAreCorrectedInOneChangeThatOneUndoReverts()
        {
            var document = new CodeDocument("select a from Select");

            new KeywordCaseCorrector().AutoCorrect(document.CurrentSnapshot.SnapshotRange);

            Assert.Equal("SELECT a FROM SELECT", document.CurrentSnapshot.Text);
            Assert.Equal(1, document.CurrentSnapshot.Version.Number);
            Assert.True(document.UndoHistory.Undo());
            Assert.Equal("select a from Select", document.CurrentSnapshot.Text);
        }

        [Fact]
        public void OnlyTokensStartingInTheRangeAreCorrectedAndCorrectTextMakesNoChange()
        {
            var document = new CodeDocument("select from select");

            // The range starts inside the first token and ends inside the second: both are examined.
            new KeywordCaseCorrector().AutoCorrect(new TextSnapshotRange(document.CurrentSnapshot, 3, 9));
            Assert.Equal("SELECT FROM select", document.CurrentSnapshot.Text);

            var corrected = document.CurrentSnapshot;
            new KeywordCaseCorrector().AutoCorrect(new TextSnapshotRange(corrected, 0, 11));
            Assert.Same(corrected, document.CurrentSnapshot);
        }

        [Fact]
        public void AReadOnlyDocumentIsNotCorrected()
        {
            var document = new CodeDocument("select a") { IsReadOnly = true };

            new KeywordCaseCorrector().AutoCorrect(document.CurrentSnapshot.SnapshotRange);

            Assert.Equal("select a", document.CurrentSnapshot.Text);
            Assert.False(document.UndoHistory.CanUndo);
        }
    }
}
