using Microsoft.Win32.SafeHandles;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// These are used to hold the decisions made by visiting a cursor while traversing
    /// a cursor hierarchy.
    /// </summary>
    public enum ChildVisitResult : uint
    {
        /// <summary>
        /// Terminates the cursor traversal.
        /// </summary>
        Break = 0,
        /// <summary>
        /// Continues the cursor traversal with the next sibling of
        /// the cursor just visited, without visiting its children.
        /// </summary>
        Continue = 1,
        /// <summary>
        /// Recursively traverse the children of this cursor, using
        /// the same visitor and client data.
        /// </summary>
        Recurse = 2,

    }

    /// <summary>
    /// This delegate matches the type of callbacks used by Cursors for recursing using the cursor visitor.
    /// </summary>
    /// <param name="cursor">Cursor on which the visitor should operate.</param>
    /// <param name="parent">Cursor representing <paramref name="cursor"/>'s parent.</param>
    /// <param name="clientData">Client supplied data passed unmodified to each visitor</param>
    /// <returns>Value which tells the cursor visitor etc. what to do next</returns>
    public delegate ChildVisitResult CursorVisitor(Cursor cursor, Cursor parent, object clientData);
}
