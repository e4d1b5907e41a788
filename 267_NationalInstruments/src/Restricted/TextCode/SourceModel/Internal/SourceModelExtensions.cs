using QuaneniaSoftware.Text;
using System;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// Extension methods for source model and text code types.
    /// </summary>
    internal static class SourceModelExtensions
    {
        /// <summary>
        /// Gets bool indicating whether the Terminal is of type Error
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public static bool IsErrorTerminal(this NationalInstruments.SourceModel.Terminal terminal)
        {
            return terminal.DataType.IsError();
        }

        /// <summary>
        /// Gets bool indicating whether the Terminal is of type Error
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public static bool IsErrorTerminal(this NationalInstruments.Dfir.Terminal terminal)
        {
            return terminal.DataType.IsError();
        }

        /// <summary>
        /// Gets the <see cref="TextCodeContentDocument"/> associated with a text code edtor document
        /// </summary>
        /// <param name="textDocument"> The editor document</param>
        /// <returns>The text code content document</returns>
        public static TextCodeContentDocument GetTextCodeContentDocument(this ITextDocument textDocument)
        {
            var tcDoc = textDocument as TextCodeEditorDocument;

            return tcDoc?.TextCodeContentDocument;
        }

        /// <summary>
        /// Gets the <see cref="TextCodeContentDocument"/> associated with a text code edtor document
        /// </summary>
        /// <param name="codeDocument"> The editor document</param>
        /// <returns>The text code content document</returns>
        public static TextCodeContentDocument GetTextCodeContentDocument(this ICodeDocument codeDocument)
        {
            var tcDoc = codeDocument as TextCodeEditorDocument;

            return tcDoc?.TextCodeContentDocument;
        }

        /// <summary>
        /// Gets the <see cref="TextCodeContentDocument"/> associated with a <see cref="ITextCodeContent"/>
        /// </summary>
        /// <param name="codeContent">The <see cref="ITextCodeContent"/></param>
        /// <returns>The <see cref="TextCodeContentDocument"/></returns>
        public static TextCodeContentDocument GetTextCodeContentDocument(this ITextCodeContent codeContent)
        {
            if (codeContent is TextCodeContentDocument tcContentDoc)
            {
                return tcContentDoc;
            }

            var textEditorDoc = codeContent as TextCodeEditorDocument;

            return textEditorDoc?.TextCodeContentDocument;
        }

        /// <summary>
        /// Gets the <see cref="TextCodeEditorDocument"/> associated with a <see cref="ITextCodeContent"/>
        /// </summary>
        /// <param name="codeContent">The <see cref="ITextCodeContent"/></param>
        /// <returns>The <see cref="TextCodeEditorDocument"/></returns>
        public static TextCodeEditorDocument GetTextCodeEditorDocument(this ITextCodeContent codeContent)
        {
            if (codeContent is TextCodeContentDocument tcContentDoc)
            {
                return tcContentDoc.EditorDocument as TextCodeEditorDocument;
            }

            var textEditorDoc = codeContent as TextCodeEditorDocument;

            return textEditorDoc;
        }

        /// <summary>
        /// Gets the parse data of the source model content
        /// </summary>
        /// <param name="content">The content</param>
        /// <returns>The parse data of the contant</returns>
        public static TextCodeParseData GetTextCodeParseData(this Content content)
        {
            return (content as ITextCodeContentDocumentProvider)?.ParseData;
        }

        /// <summary>
        /// Try to get the value of the Attribute. Determines based on the given key.
        /// </summary>
        /// <typeparam name="T">Type of Value</typeparam>
        /// <param name="key">The key determine the attribute.</param>
        /// <param name="value">The returned value of the attribute.</param>
        /// <returns>True if succeeded.</returns>
        public static bool TryGetValueFromAttribute<T>(this FrontOrBackEndCompilerMessage frontOrBackEndCompilerMessage, string key, out T value)
        {
            value = default(T);
            if (frontOrBackEndCompilerMessage == null)
            {
                return false;
            }

            var attribute = frontOrBackEndCompilerMessage.Attributes.FirstOrDefault(a => a.Name == key);

            if (attribute == null)
            {
                return false;
            }

            // A type mismatch is treated like a missing attribute, so an attribute holding a long
            // is not returned when an int is asked for.
            if (!(attribute.Value is T))
            {
                return false;
            }

            value = (T)attribute.Value;

            return true;
        }

        /// <summary>
        /// Try to get the TextOffsetRange. First use key with attribute TextRange. If doesn't work, use key with attribute PositionRange.
        /// </summary>
        /// <param name="line">The line number</param>
        /// <param name="textOffsetRange">Used to store the text offset range</param>
        /// <param name="textCodeContent">The text code content containing the front or back end compiler message</param>
        /// <param name="frontOrBackEndCompilerMessage">The front or back end compiler message</param>
        /// <returns>True if succeeded.</returns>
        public static bool TryGetLineAndTextOffsetRange(this FrontOrBackEndCompilerMessage frontOrBackEndCompilerMessage, ITextCodeContent textCodeContent, out int line, out ITextOffsetRange textOffsetRange)
        {
            textOffsetRange = null;
            line = 0;

            // Check if message should not show up in marker gutter
            var markerGutterAttribute = frontOrBackEndCompilerMessage.Attributes.FirstOrDefault(a => a.Name == "DoNotShowInMarkerGutter");
            // The mere presence of this attribute suppresses the marker, whatever its value.
            if (markerGutterAttribute != null)
            {
                return false;
            }

            // When this check fails, line may have been set by the first call; every failure path
            // below either overwrites it or returns false.
            if (TryGetValueFromAttribute(frontOrBackEndCompilerMessage, TextNodeMessageKeys.LineNumber, out line)
                && TryGetValueFromAttribute(frontOrBackEndCompilerMessage, TextNodeMessageKeys.TextRange, out textOffsetRange))
            {
                return true;
            }

            // If code fails to compile, then no textnode is made. Instead information is stored in PositionRange.
            var attributes = frontOrBackEndCompilerMessage.Attributes.FirstOrDefault(a => a.Value is PositionRange);

            if (attributes == null)
            {
                return false;
            }

            var result = (PositionRange)attributes.Value;
            var totalLineCount = textCodeContent.GetSnapshot().Lines.Count;

            // Positions beyond the current snapshot are rejected, since the text may have changed
            // since the message was produced.
            if (result.StartLine >= totalLineCount || result.EndLine >= totalLineCount)
            {
                return false;
            }

            // The display line is reported, while the offsets are computed from StartLine and
            // StartColumn.
            line = result.StartDisplayLine;
            var offsetStart = textCodeContent.PositionToOffset(new NationalInstruments.Core.TextPosition(result.StartLine, result.StartColumn));
            var offsetEnd = textCodeContent.PositionToOffset(new NationalInstruments.Core.TextPosition(result.EndLine, result.EndColumn));
            textOffsetRange = new TextOffsetRange(offsetStart, offsetEnd);
            return true;
        }
    }
}
