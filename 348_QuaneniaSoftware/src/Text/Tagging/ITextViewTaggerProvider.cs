/*
 * Supplies a tagger for each text view; TagTypes lists the tag types that GetTagger can serve.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System;
using System.Collections.Generic;
namespace QuaneniaSoftware.Text.Tagging {
   public interface ITextViewTaggerProvider {
      ITagger<T> GetTagger<T>(ITextView view) where T : ITag;
      IEnumerable<Type> TagTypes { get; }
   }
}
