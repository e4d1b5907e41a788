using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Describes one of the edit controls a document type offers (a view of the document: its diagram, its panel,
    /// ...). Written by the design group with the member the palette favorites use, and by the designer2 group with
    /// those the edit controls read of their editor (<see cref="DocumentEditControlInfo{T}"/>).
    /// </summary>
    public interface IDocumentEditControlInfo
    {
        /// <summary>Gets the identifier of the palette the edit control shows (the favorites are kept per palette).</summary>
        string PaletteIdentifier { get; }

        /// <summary>Gets the identifier of the editor.</summary>
        string UniqueId { get; }

        /// <summary>Gets the editor's name, as its tab shows it.</summary>
        string Name { get; }

        /// <summary>Gets the document the editor edits.</summary>
        Document Document { get; }

        /// <summary>Gets what the editor edits (the element or object shown).</summary>
        object DataContext { get; }

        /// <summary>Gets the root element the editor shows.</summary>
        Element RootElement { get; }

        /// <summary>Gets whether the editor edits a model element.</summary>
        /// <param name="element">The element.</param>
        /// <returns>True when the editor edits the element.</returns>
        bool EditsModelElement(Element element);

        /// <summary>Gets the type of the edit control.</summary>
        Type EditorType { get; }

        /// <summary>Gets whether the editor is the document's principal one, which the keyboard shortcuts of find and
        /// the palette search reach (false for an editor only shown beside another).</summary>
        bool ActivateViaKeyboard { get; }

        /// <summary>Gets or sets the clipboard format of the merge scripts the editor takes (what its palette's items and
        /// its copies are written in), or null; the document that makes the editor sets it (351's VI document).</summary>
        string ClipboardDataFormat { get; set; }
    }
}
