using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.Outlining;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.CCode.Text
{
    /// <summary>
    /// Constructs collapsible nodes for comments and scope groups. 
    /// </summary>
    public class COutliningProvider : IOutliningProvider
    {   
        /// <summary>
        /// Number of lines in the comment that needs to be grouped to be able to collapse.
        /// </summary>
        const int NumLinesInCommentToMakeCollapsible = 3;
        /// <summary>
        /// Gets an enumerable of outlining nodes for the given snapshot.
        /// </summary>
        public IEnumerable<TextCodeOutliningNode> GetOutliningNodes(IParseResult parseResult, ITextCodeTokenReader tokenReader)
        {
            // Create the collection to return
            ICollection<TextCodeOutliningNode> outliningNodes = new Collection<TextCodeOutliningNode>();

            //Defines the ranges of a block as collapsible by the user control.
            AddSemanticRangesToCollection(outliningNodes, (ParseResult)parseResult, tokenReader);

            //Outlining Nodes for the preprocessor regions.
            foreach (PreprocessorRegion preProcessorRegion in ((ParseResult)parseResult).Analyzer.PreprocessorRegions)
            {
                //User should have an option to create a region between #if?...#end region
                if (preProcessorRegion.Range.IsZeroWidth || preProcessorRegion.Incomplete)
                    continue;
                //Setting the start offset of the preprocessor node to the entries of the 
                //first preprocessor region directives ( e.g., #if, #ifdef, #pragma message ("this should show the whole line"))  encountered.
                tokenReader.BufferReader.Offset = preProcessorRegion.Range.StartOffset;
                // Back up through the line break before the region's start, so the node begins at
                // that line break and not partway into the directive line.
                tokenReader.BufferReader.ReadReverseThrough('\n');
                int startOffset = tokenReader.BufferReader.Offset;
                //Setting the end offset of the preprocessor node to the last entry of the
                //preprocessor region directives ( e.g., #if, #ifdef, #pragma message ("this should show the whole line"))  encountered.
                tokenReader.BufferReader.Offset = preProcessorRegion.Range.EndOffset;
                // The end is moved the same way, to the line break before the line that holds the
                // region's end offset.
                tokenReader.BufferReader.ReadReverseThrough('\n');
                int endOffset = tokenReader.BufferReader.Offset;
                // All preprocessor nodes share _preprocessorDefinition, so every one collapses to
                // the same "Preprocessor Block" text.
                TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(new TextOffsetRange(startOffset, endOffset), _preprocessorDefinition);

                //Adding the preprocessor node to the outlining collection object.
                outliningNodes.Add(textCodeOutliningNode);
            }

            // Collapse single line comments
            int blockCommentStart = -1;
            // This is set only from the second comment line of a group and is not reset between
            // groups. That is sound because a group is emitted only at three or more lines, and by
            // then the end has been updated for that group.
            int blockCommentEnd = 0;

            // Track the number of lines this comment spans
            int numLinesInBlockComment = 0;
            // Shared by line-comment groups and multi-line comments; each sets it before building
            // its node.
            string collapsedText = null;
            Stack<Tuple<string, int>> regionStack = new Stack<Tuple<string, int>>();
            // Start of the most recent preprocessor-state token; a region opened after it uses
            // this as the region's start.
            int pragmaStart = -1;

            // AddSemanticRangesToCollection leaves the token reader moved, so the scan must
            // restart at the beginning of the snapshot.
            tokenReader.Offset = 0;
            bool readingLineComment = false;
            while (!tokenReader.IsAtSnapshotEnd)
            {
                // Whitespace tokens are skipped, but at the snapshot end the returned token may
                // still be whitespace.
                ITextCodeToken currentToken = GetNextNonWhitespaceToken(tokenReader);
                if (currentToken == null)
                    continue;
                // Consecutive single-line comments form one group. A blank line or any token other
                // than the newline right after a comment ends it. Three "//" lines in a row
                // collapse to the first line's text plus "...".
                if (currentToken.LexicalState is SingleLineCommentStateLexer)
                {
                    readingLineComment = true;
                    if (blockCommentStart < 0)
                    {
                        blockCommentStart = currentToken.StartOffset;
                        // Trim the end of the token text ignoring the new line char.
                        collapsedText = currentToken.TokenText.TrimEnd() + " " + _ellipses;
                    }
                    else
                    {
                        blockCommentEnd = currentToken.EndOffset;
                    }

                    numLinesInBlockComment++;

                    // Add the outline if the line comment block is at the end of the file and is large enough to be added to
                    // the outline.
                    if (tokenReader.IsAtSnapshotEnd && numLinesInBlockComment >= NumLinesInCommentToMakeCollapsible)
                    {
                        TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(new TextOffsetRange(blockCommentStart, blockCommentEnd), new TextCodeOutliningNodeDefinition("LineCommentGroup", collapsedText, false, false));
                        outliningNodes.Add(textCodeOutliningNode);
                    }
                }
                else
                {
                    // Checks for the end of a line comment.
                    if (readingLineComment && currentToken.TokenText == Environment.NewLine)
                    {
                        // Only the first newline after a comment keeps the group open. A second
                        // one, which is a blank line, falls into the flush below.
                        readingLineComment = false;
                        // A file that ends on the newline after its last comment line has no later
                        // token to flush the group, so it is emitted here.
                        if (tokenReader.IsAtSnapshotEnd && numLinesInBlockComment >= NumLinesInCommentToMakeCollapsible)
                        {
                            TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(new TextOffsetRange(blockCommentStart, blockCommentEnd), new TextCodeOutliningNodeDefinition("LineCommentGroup", collapsedText, false, false));
                            outliningNodes.Add(textCodeOutliningNode);
                        }
                    }
                    else if (numLinesInBlockComment > 0)
                    {
                        // Groups of one or two line comments are dropped. The node runs from the
                        // start of the first comment to the end of the last.
                        if (numLinesInBlockComment >= NumLinesInCommentToMakeCollapsible)
                        {
                            TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(new TextOffsetRange(blockCommentStart, blockCommentEnd), new TextCodeOutliningNodeDefinition("LineCommentGroup", collapsedText, false, false));
                            outliningNodes.Add(textCodeOutliningNode);
                        }

                        // blockCommentEnd is left as it is; see its declaration.
                        blockCommentStart = -1;
                        numLinesInBlockComment = 0;
                    }

                    if (currentToken.LexicalState is DefaultStateLexer)
                    {
                        // do nothing
                    }
                    else if (currentToken.LexicalState is MultiLineCommentStateLexer)
                    {
                        bool outlineExists = TextOffsetRangeSpansAtLeast(currentToken.StartOffset, currentToken.EndOffset, NumLinesInCommentToMakeCollapsible, tokenReader.BufferReader);
                        // Create an outlining node
                        if (outlineExists)
                        {
                            int startOffset = currentToken.StartOffset;
                            int endOffset = currentToken.EndOffset;
                            // Each BufferReader access is a new reader, so one is kept for the
                            // read. The collapsed text is the comment's first line plus "...".
                            var bufferReader = tokenReader.BufferReader;
                            bufferReader.Offset = currentToken.StartOffset;
                            collapsedText = bufferReader.ReadLine() + " " + _ellipses;
                            TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(new TextOffsetRange(startOffset, endOffset), new TextCodeOutliningNodeDefinition("MultilineComment", collapsedText, false, hasEndDelimiter: true));
                            outliningNodes.Add(textCodeOutliningNode);
                        }
                    }
                    else if (currentToken.LexicalState is PreprocessorStateLexer)
                    {
                        pragmaStart = currentToken.StartOffset;
                    }
                    else if (currentToken.LexicalState is PragmaBeginRegionStateLexer)
                    {
                        // Id 0 opens a region with no name yet, starting at the last preprocessor
                        // token. Id 1 is the region's name text; it replaces the name of the
                        // innermost open region and keeps that region's start.
                        if (currentToken.Id == 0)
                        {
                            regionStack.Push(new Tuple<string, int>(string.Empty, pragmaStart));
                        }
                        else if (currentToken.Id == 1)
                        {
                            var loadedRegion = regionStack.Pop();
                            regionStack.Push(new Tuple<string, int>(currentToken.TokenText.Trim(), loadedRegion.Item2));
                        }
                    }
                    else if (currentToken.LexicalState is PragmaEndRegionStateLexer)
                    {
                        // An end-region with no open region is ignored.
                        if (currentToken.Id == 0 && regionStack.Any())
                        {
                            var loadedRegion = regionStack.Pop();
                            int startPosition = loadedRegion.Item2;
                            // Unnamed regions collapse to the word "region".
                            string endText = string.IsNullOrEmpty(loadedRegion.Item1) ? "region" : loadedRegion.Item1;
                            TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(
                                new TextOffsetRange(startPosition, currentToken.EndOffset),
                                new TextCodeOutliningNodeDefinition("Pragma", endText, false, hasEndDelimiter: true));
                            outliningNodes.Add(textCodeOutliningNode);
                        }
                    }
                }
            }
            return outliningNodes;
        }

        /// <summary>
        /// Constructs an outliningNode for compound statements or init list expresions, which have entries of more than a certain
        /// number of lines in length.
        /// Also constructs outliningNodes for any structures, unions, and enums.
        /// </summary>
        private void AddSemanticRangesToCollection(ICollection<TextCodeOutliningNode> collection, ParseResult parseResult, ITextCodeTokenReader tokenReader)
        {
            // This is the token reader's own buffer reader. TextOffsetRangeSpansAtLeast restores
            // its offset after each use.
            ITextCodeBufferReader bufferReader = tokenReader.BufferReader;

            // Get the ranges for the semantic nodes that should be collapsed by the outlining providers
            IEnumerable<TextOffsetRange> semanticRangesForOutlining = parseResult.Analyzer.SemanticRanges.GetRanges(CSemanticRangeType.CompoundStatement)
                .Concat(parseResult.Analyzer.SemanticRanges.GetRanges(CSemanticRangeType.InitListExpr));
            // The node starts just after the last code token before the range, for example after
            // the ")" of a function header, so the header line stays visible and any comments in
            // between fold with the body. If no code token precedes the range, no node is added.
            foreach (var rangeObj in semanticRangesForOutlining)
            {
                tokenReader.Offset = rangeObj.StartOffset;

                // Back up until we find something in the code that's not whitespace or a comment
                if (tokenReader.ReadReverseUntilTrue(token =>
                {
                    // Whitespace (Default id), newlines and tokens of other lexical states, such
                    // as comments, are passed over.
                    if (token.LexicalState is DefaultStateLexer &&
                        token.Id != (int)DefaultStateLexer.TokenIds.Default &&
                        token.Id != (int)DefaultStateLexer.TokenIds.Newline)
                    {
                        return true;
                    }
                    return false;
                }))
                {
                    // Set start to the end of the token we found.
                    int startOffset = tokenReader.Token.EndOffset;

                    // Make sure this is multiple lines in order for it to be worth outlining
                    if (TextOffsetRangeSpansAtLeast(startOffset, rangeObj.EndOffset, NumLinesInCommentToMakeCollapsible, bufferReader))
                    {
                        TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(
                            new TextOffsetRange(startOffset, rangeObj.EndOffset),
                            _scopeDefinition);
                        collection.Add(textCodeOutliningNode);
                    }
                }
            }

            // For structs, enums and unions the node starts after the last code token before "{",
            // for example after "point" in "struct point {". If no "{" is found, no node is added.
            IEnumerable<TextOffsetRange> semanticRangesForStructUnionEnumOutlining = parseResult.Analyzer.SemanticRanges.GetRanges(CSemanticRangeType.StructDecl)
                .Concat(parseResult.Analyzer.SemanticRanges.GetRanges(CSemanticRangeType.EnumDecl))
                .Concat(parseResult.Analyzer.SemanticRanges.GetRanges(CSemanticRangeType.UnionDecl));
            foreach (var rangeObj in semanticRangesForStructUnionEnumOutlining)
            {
               
                tokenReader.Offset = rangeObj.StartOffset;
            
                ITextCodeToken lastDefaultLexerToken = null;
                // Read forward to the opening brace, remembering the last code token before it
                if (tokenReader.ReadUntilTrue(token =>
                {
                    if (token.LexicalState is DefaultStateLexer)
                    {
                        if (token.Id == (int)DefaultStateLexer.TokenIds.OpenBrace)
                        {
                            return true;
                        }
                        else if (token.Id != (int)DefaultStateLexer.TokenIds.Default &&
                            token.Id != (int)DefaultStateLexer.TokenIds.Newline)
                        {
                            lastDefaultLexerToken = token;
                        }
                    }
                    return false;
                }))
                {
                    //if there is no matching token, then the whole range is highlighted.
                    int startOffset = (lastDefaultLexerToken != null) ? lastDefaultLexerToken.EndOffset : tokenReader.Offset;

                    // Make sure this is multiple lines in order for it to be worth outlining
                    if (TextOffsetRangeSpansAtLeast(startOffset, rangeObj.EndOffset, NumLinesInCommentToMakeCollapsible, bufferReader))
                    {
                        TextCodeOutliningNode textCodeOutliningNode = new TextCodeOutliningNode(
                            new TextOffsetRange(startOffset, rangeObj.EndOffset),
                            _scopeDefinition);
                        collection.Add(textCodeOutliningNode);
                    }
                }
            }
       }

        /// <summary>
        /// Determines if an offset range in the file spans more than (or equal to) a specified number of lines.
        /// </summary>
        private bool TextOffsetRangeSpansAtLeast(int startOffset, int endOffset, int numLines, ITextCodeBufferReader bufferReader)
        {
            bool rangeSpansAtLeastGivenLines = false;
            int prevOffset = bufferReader.Offset;

            // Determine how many lines there are here
            bufferReader.Offset = startOffset;
            int startLine = bufferReader.TextPosition.Line;
            // An end offset at or past the buffer length is clamped to the last character so that
            // a text position can be read for it.
            int getTextPositionForEndOffSet = endOffset >= bufferReader.Length ? bufferReader.Length - 1 : endOffset; 
            bufferReader.Offset = getTextPositionForEndOffSet;
            if (bufferReader.TextPosition.Line - startLine >= (numLines - 1))
            {
                rangeSpansAtLeastGivenLines = true;
            }

            // Restore the caller's position, because the buffer reader is shared with the token
            // reader.
            bufferReader.Offset = prevOffset;

            return rangeSpansAtLeastGivenLines;
        }

        /// <summary>
        /// Reads forward past whitespace tokens (Default id in the default state); newlines and all
        /// other tokens are returned. It stops at the snapshot end even if the last token read was
        /// whitespace.
        /// </summary>
        ITextCodeToken GetNextNonWhitespaceToken(ITextCodeTokenReader tokenReader)
        {
            ITextCodeToken token;
            do
            {
                token = tokenReader.ReadToken();
            }
            while (!(tokenReader.IsAtSnapshotEnd || (!(token.LexicalState is DefaultStateLexer) || token.Id != (int)DefaultStateLexer.TokenIds.Default)));
            return token;
        }

        // Static definitions

        static string _ellipses = "...";
        /// <summary>
        /// _ellipses is declared above this field. Static initializers run in textual order, so if
        /// it were moved below it would still be null here and the collapsed text would be "{  }".
        /// </summary>
        static readonly TextCodeOutliningNodeDefinition _scopeDefinition = new TextCodeOutliningNodeDefinition("Scope")
        {
            IsImplementation = true,
            DefaultCollapsedContent = "{ " + _ellipses + " }",
            HasEndDelimiter = true
        };

        static readonly TextCodeOutliningNodeDefinition _preprocessorDefinition = new TextCodeOutliningNodeDefinition("Preprocessor")
        {
            DefaultCollapsedContent = "Preprocessor Block",
            IsImplementation = false,
            HasEndDelimiter = true
        };
    }
}
