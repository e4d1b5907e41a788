using System;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// A node of a translation unit's syntax tree: a CxCursor together with the translation unit it
    /// came from, which must stay alive while the cursor is used. Offsets are given in editor
    /// offsets, as the translation unit's offset methods take them.
    /// </summary>
    public class Cursor
    {
        private readonly CxCursor _cursor;
        private readonly LibClangTranslationUnit _translationUnit;

        /// <summary>
        /// Wraps a native cursor of the given translation unit.
        /// </summary>
        public Cursor(CxCursor cursor, LibClangTranslationUnit translationUnit)
        {
            _cursor = cursor;
            _translationUnit = translationUnit;
        }

        /// <summary>
        /// Gets the kind of entity the cursor refers to.
        /// </summary>
        public CursorKind Kind => NativeMethods.clang_getCursorKind(_cursor);

        /// <summary>
        /// Gets whether the cursor is one of the invalid kinds (no declaration found, invalid file or code).
        /// </summary>
        public bool IsInvalid => NativeMethods.clang_isInvalid(Kind) != 0;

        /// <summary>
        /// Gets the name of the entity the cursor refers to.
        /// </summary>
        public string Spelling => LibClangUtilities.GetClangString(NativeMethods.clang_getCursorSpelling, _cursor);

        /// <summary>
        /// Gets the C type of the cursor; its kind is Invalid where the cursor has no type.
        /// </summary>
        public CxType Type => NativeMethods.clang_getCursorType(_cursor);

        /// <summary>
        /// Gets the linkage of the entity the cursor declares.
        /// </summary>
        public LinkageKind Linkage => NativeMethods.clang_getCursorLinkage(_cursor);

        /// <summary>
        /// Gets the cursor that this one references, such as the declaration of a used variable.
        /// </summary>
        public Cursor ReferencedCursor => new Cursor(NativeMethods.clang_getCursorReferenced(_cursor), _translationUnit);

        /// <summary>
        /// Gets the location of the cursor.
        /// </summary>
        public SourceLocation Location => NativeMethods.clang_getCursorLocation(_cursor);

        /// <summary>
        /// Gets the file that the cursor's code is expanded in, or IntPtr.Zero where it has none.
        /// </summary>
        public IntPtr InstantiationFile
        {
            get
            {
                IntPtr file;
                uint line, column, offset;
                NativeMethods.clang_getExpansionLocation(Location, out file, out line, out column, out offset);
                return file;
            }
        }

        /// <summary>
        /// Gets the whole extent of the source construct the cursor refers to.
        /// </summary>
        public TextOffsetRange Extent => ToEditorRange(NativeMethods.clang_getCursorExtent(_cursor));

        /// <summary>
        /// Gets the range of the cursor's name in the source.
        /// </summary>
        public TextOffsetRange SourceSpellingRange => ToEditorRange(NativeMethods.clang_Cursor_getSpellingNameRange(_cursor, 0, 0));

        /// <summary>
        /// Visits the children of this cursor. The visitor's result tells whether to stop, go on with
        /// the next sibling, or go down into the children of the cursor just visited.
        /// </summary>
        /// <param name="visitor">Called for each child, with the child and its parent.</param>
        /// <param name="clientData">Passed unchanged to each call of the visitor.</param>
        public void VisitChildren(CursorVisitor visitor, object clientData)
        {
            NativeMethods.CursorVisitorInternal nativeVisitor = (cursor, parent, data) =>
                visitor(new Cursor(cursor, _translationUnit), new Cursor(parent, _translationUnit), clientData);
            NativeMethods.clang_visitChildren(_cursor, nativeVisitor, IntPtr.Zero);
            GC.KeepAlive(nativeVisitor);
        }

        /// <summary>
        /// Converts a range's clang offsets into editor offsets, each end by the line-ending adjustment of its own line.
        /// </summary>
        private TextOffsetRange ToEditorRange(SourceRange range)
        {
            return new TextOffsetRange(
                ToEditorOffset(NativeMethods.clang_getRangeStart(range)),
                ToEditorOffset(NativeMethods.clang_getRangeEnd(range)),
                false);
        }

        private int ToEditorOffset(SourceLocation location)
        {
            IntPtr file;
            uint line, column, offset;
            NativeMethods.clang_getExpansionLocation(location, out file, out line, out column, out offset);
            return (int)offset + _translationUnit.LineEndingAdjustment(line, file);
        }
    }
}
