/*
 * Adds a document-or-selection scope to search options that can be cloned.
 */
using QuaneniaSoftware.Text.Searching;
using System;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditorSearchOptions : ISearchOptions, ICloneable {
      EditorSearchScope Scope { get; set; }
   }
}
