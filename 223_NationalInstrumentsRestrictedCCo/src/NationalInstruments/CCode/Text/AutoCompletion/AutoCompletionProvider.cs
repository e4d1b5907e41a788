using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.CCode.Text.AutoCompletion;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.TextCode.CLanguageParsing;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.CCode.Text.AutoCompletion
{
	public class AutoCompletionProvider : ITextCodeAutoCompletionProvider
	{
		enum HelperMacroKind
		{
			None,
			String,
			Array
		}

		[ServiceConstructor]
		public AutoCompletionProvider()
		{
		}

		/// <summary>
		/// Looks back from the current token for a helper macro call whose first argument is being
		/// typed, such as "cnode_size_array( ar". Every reverse step is counted and replayed
		/// forward, so the reader ends on the token it started on. Any other shape returns None.
		/// </summary>
		private HelperMacroKind CheckForNodeHelperMacroInvocation(ITextCodeTokenReader reader)
		{
			HelperMacroKind result = HelperMacroKind.None;
			int tokensRead = 0;

			if (reader.Token.LexicalState is DefaultStateLexer)
			{
				// A partly typed identifier and the whitespace before it are skipped, so the check
				// also matches after letters are typed.
				if (reader.Token.Id == (int)DefaultStateLexer.TokenIds.Identifier && !reader.IsAtSnapshotStart)
				{
					reader.ReadTokenReverse();
					tokensRead++;
					while (reader.Token.LexicalState is DefaultStateLexer && reader.Token.Id == (int)DefaultStateLexer.TokenIds.Default
						 && !reader.IsAtSnapshotStart)
					{
						reader.ReadTokenReverse();
						tokensRead++;
					}
				}

				// Only a "(" right before the argument counts. After a comma the argument is a
				// later one, so the result is None.
				if (!reader.IsAtSnapshotStart && reader.Token.Id == (int)DefaultStateLexer.TokenIds.Operator && string.CompareOrdinal(reader.TokenText, "(") == 0)
				{
					reader.ReadTokenReverse();
					tokensRead++;
					while (reader.Token.LexicalState is DefaultStateLexer && reader.Token.Id == (int)DefaultStateLexer.TokenIds.Default
						 && !reader.IsAtSnapshotStart)
					{
						reader.ReadTokenReverse();
						tokensRead++;
					}

					if (reader.Token.LexicalState is DefaultStateLexer && reader.Token.Id == (int)DefaultStateLexer.TokenIds.Identifier)
					{
						if (string.CompareOrdinal(reader.TokenText, "cnode_get_array_length") == 0
							|| string.CompareOrdinal(reader.TokenText, "cnode_size_array") == 0)
						{
							result = HelperMacroKind.Array;
						}
						else if (string.CompareOrdinal(reader.TokenText, "cnode_size_string") == 0)
						{
							result = HelperMacroKind.String;
						}
					}
				}
			}

			// Unwind the tokens that we read.

			for (int i = 0; i < tokensRead; i++)
			{
				reader.ReadToken();
			}

			return result;
		}

		/// <summary>
		/// This is a lazy iterator, so the reader is only moved once the result is enumerated.
		/// Nothing is yielded on caret moves, for non-C parse results, or when the analyzer is not
		/// a node analyzer.
		/// </summary>
		public IEnumerable<ITextCodeAutoCompletionItem> GetAutoCompletionItems(IParseResult parseResult,
			ITextCodeTokenReader reader, InvokeReason invokeReason)
		{
			if (invokeReason == InvokeReason.CaretMoved)
			{
				yield break;
			}

			var cParseResult = parseResult as ParseResult;
			if (cParseResult == null)
			{
				yield break;
			}

			var nodeSemanticAnalyzer = cParseResult.Analyzer as ICNodeSemanticAnalyzer;
			if (nodeSemanticAnalyzer == null)
			{
				yield break;
			}

			// Kept because the reader moves below. The preprocessor offset adjustment needs the
			// caret position.
			int originalOffset = reader.Offset;

			// Set the token to the token to the left of the caret
			if (!reader.IsAtSnapshotStart && !reader.IsAtSnapshotEnd)
			{
				// Inside a token, go back to that token's start. At a token boundary, step back to
				// the previous token.
				if (!reader.IsAtTokenStart)
				{
					reader.GoToCurrentTokenStart();
				}
				else
				{
					reader.ReadTokenReverse();
				}
			}

			// Check if at snapshot end, such as when an empty file is opened
			if (reader.IsAtSnapshotEnd)
			{
				reader.ReadTokenReverse();
			}

			// Captured before whitespace is skipped, so these offsets belong to the token at the
			// caret and not the one found by scanning back.
			int tokenEndOffset = reader.Token.EndOffset;
			int tokenStartOffset = reader.Token.StartOffset;

			if (reader.Token.LexicalState is MultiLineCommentStateLexer
				|| reader.Token.LexicalState is StringStateLexer
				|| (reader.Token.LexicalState is DefaultStateLexer && reader.Token.Id == (int)DefaultStateLexer.TokenIds.Character)
				|| reader.Token.LexicalState is IncludePathStateLexer
				|| reader.Token.LexicalState is IncludePreprocessorStateLexer)
			{
				// don't provide code completion in comments, strings or character literals,
				// or include paths.
			}
			else
			{
				if (reader.Token.LexicalState is SingleLineCommentStateLexer)
				{
					// don't provide code completion in comments
					yield break;
				}
				else if (reader.Token.LexicalState is DefaultStateLexer)
				{
					if (reader.Token.Id == (int)DefaultStateLexer.TokenIds.Integer)
					{
						// if the caret follows a number, don't do auto-complete
						yield break;
					}
					else if (reader.Token.Id == (int)DefaultStateLexer.TokenIds.RealNumber)
					{
						// if the caret follows a number, don't do auto-complete
						yield break;
					}
				}

				// This is checked on the caret token before whitespace is skipped. Any operator token
				// sets it, and the parse offset then uses the token end.
				bool precededByArrowOrDot = reader.Token.LexicalState is DefaultStateLexer
					&& reader.Token.Id == (int)DefaultStateLexer.TokenIds.Operator;
				
				// Scan past whitespace
				while (reader.Token.LexicalState is DefaultStateLexer
					&& reader.Token.Id == (int)DefaultStateLexer.TokenIds.Default
					&& !reader.IsAtSnapshotStart)
				{
					reader.ReadTokenReverse();
				}

				if (nodeSemanticAnalyzer != null)
				{
					// Inside a helper macro argument, only matching terminal parameters are
					// offered, and libclang completion is not run.
					var mode = this.CheckForNodeHelperMacroInvocation(reader);
					switch (mode)
					{
						case HelperMacroKind.String:
						{
							// First, check for the special "error source" string.
							yield return new AutoCompletionItem
							{
								Name = "cnode_error_source",
								AutoCompleteText = "cnode_error_source",
								ImageSource = AutoCompleteImages.Variable
							};

							// Next, all the string parameters.
							if (nodeSemanticAnalyzer.TerminalParameters == null)
							{
								yield break;
							}

							foreach (var p in nodeSemanticAnalyzer.TerminalParameters)
							{
								if (p.DataType.IsString())
								{
									yield return new AutoCompletionItem
									{
										Name = p.VariableName,
										AutoCompleteText = p.VariableName,
										ImageSource = AutoCompleteImages.Variable
									};
								}
								else if (p.DataType.IsArray() && p.DataType.GetRank() == 1
									&& p.DataType.GetElementType().IsString())
								{
									yield return new AutoCompletionItem
									{
										Name = p.VariableName + "[]",
										AutoCompleteText = p.VariableName + "[]",
										ImageSource = AutoCompleteImages.Variable
									};
								}
							}

							yield break;
						}
						case HelperMacroKind.Array:
						{
							// Array parameters.
							if (nodeSemanticAnalyzer.TerminalParameters == null)
							{
								yield break;
							}

							foreach (var p in nodeSemanticAnalyzer.TerminalParameters)
							{
								// Array macros accept any one-dimensional array terminal, whatever
								// its element type.
								if (p.DataType.IsArray() && p.DataType.GetRank() == 1)
								{
									yield return new AutoCompletionItem
									{
										Name = p.VariableName,
										AutoCompleteText = p.VariableName,
										ImageSource = AutoCompleteImages.Variable
									};
								}
							}

							yield break;
						}
					}
				}

				bool isTermOperator = false;

				// Only check ITermOperator if we're invoking manually or with
				// the period, not an arrow
				if ((invokeReason == InvokeReason.Explicit) || (invokeReason == InvokeReason.Typing))
				{
					if (reader.Token.LexicalState is DefaultStateLexer
					&& reader.Token.Id == (int)DefaultStateLexer.TokenIds.Operator)
					{
						if (string.CompareOrdinal(reader.TokenText, ".") == 0)
						{
							isTermOperator = true;
						}
						else if (string.CompareOrdinal(reader.TokenText, "->") == 0)
						{
							// The C lexer reads the arrow as one operator.
							isTermOperator = true;
						}
					}
				}

				// A typed character other than "." or "->" ends here. Manual and other invoke
				// reasons go on to libclang.
				if (invokeReason == InvokeReason.Typing
					 && !isTermOperator)
				{
					yield break;
				}

				bool isInPreprocessor = reader.Token.LexicalState is PreprocessorStateLexer;
				if (isInPreprocessor)
				{
					// Normally, after an auto-complete selection the end offset of the token
					// hasn't been updated yet since the total SourceModel change has not
					// completed. If the "offset"
					// is left of the preprocessor token start, set the token end offset to the
					// macro name end, so the right parsing context is chosen.
					if (originalOffset <= tokenStartOffset)
					{
						// The caret is at or left of the directive start, so the parse point
						// collapses to the token start.
						tokenEndOffset = tokenStartOffset;
					}
					else
					{
						// check if the token ends with ONLY a newline after the directive symbol
						// (at the start of the directive name): if it does, move token end
						// offset to the directive's name (otherwise, we get ahead and complete
						// the directive wrongly)
						var newlineIndex = reader.TokenText.IndexOf('\n');
						// With no newline in the token, or with the caret at or before the first
						// newline, the parse point is placed just after the directive symbol. A
						// token starting at 40 gives 41.
						if (newlineIndex < 0 || originalOffset <= (tokenStartOffset + newlineIndex))
						{
							tokenEndOffset = tokenStartOffset + 1;
						}
					}
				}

				int originalFirstVisibleCharacterOffset =
					nodeSemanticAnalyzer != null ? nodeSemanticAnalyzer.FirstVisibleCharacterOffset : 0;
				// Reader offsets are relative to the visible buffer and are shifted into
				// full-source coordinates. With a first visible offset of 120 and a token start of
				// 5, parsing happens at 125.
				int parseOffset = originalFirstVisibleCharacterOffset + 
					(isTermOperator || precededByArrowOrDot || isInPreprocessor ? tokenEndOffset : tokenStartOffset);

				string text;
				if (nodeSemanticAnalyzer != null)
				{
					// The hidden prefix, the live editor text and the hidden suffix are joined.
					// The suffix starts after LastVisibleCharacterOffset: with a source length of
					// 200 and a last visible offset of 149, it is characters 150 to 199.
					text = nodeSemanticAnalyzer.SourceCode.Substring(0, nodeSemanticAnalyzer.FirstVisibleCharacterOffset)
						+ reader.BufferReader.GetFullBufferText()
						+ nodeSemanticAnalyzer.SourceCode.Substring(nodeSemanticAnalyzer.LastVisibleCharacterOffset + 1,
							nodeSemanticAnalyzer.SourceCode.Length - nodeSemanticAnalyzer.LastVisibleCharacterOffset - 1);
				}
				else
				{
					text = reader.BufferReader.GetFullBufferText();
				}

				foreach (var result in cParseResult.Analyzer.CodeCompleteAt(parseOffset, text))
				{
					var item = new AutoCompletionItem
					{
						Name = result.Text,
						AutoCompleteText = result.Text,
						Description = TextCodeAutoCompletionHelper.EscapeHtmlString(result.Description.Replace('<', '[').Replace('>', ']')),
					};

					// Kinds not listed here leave ImageSource null.
					switch (result.Kind)
					{
						case CursorKind.FunctionDeclaration:
							item.ImageSource = AutoCompleteImages.Function;
							break;
						case CursorKind.VariableDeclaration:
						case CursorKind.ParameterDeclaration:
							item.ImageSource = AutoCompleteImages.Variable;
							break;
						case CursorKind.StructDeclaration:
							item.ImageSource = AutoCompleteImages.Struct;
							break;
						case CursorKind.UnionDeclaration:
							item.ImageSource = AutoCompleteImages.Union;
							break;
						case CursorKind.EnumDeclaration:
							item.ImageSource = AutoCompleteImages.Enum;
							break;
						case CursorKind.EnumConstantDeclaration:
							item.ImageSource = AutoCompleteImages.EnumField;
							break;
						case CursorKind.FieldDeclaration:
							item.ImageSource = AutoCompleteImages.StructUnionField;
							break;
						case CursorKind.MacroDefinition:
							item.ImageSource = AutoCompleteImages.Macro;
							break;
						case CursorKind.TypedefDeclaration:
							item.ImageSource = AutoCompleteImages.TypedefType;
							break;
						case CursorKind.NotImplemented:
							// Type qualifier keywords are left out of the list completely.
							if (result.Text == "const" || result.Text == "volatile" || result.Text == "restrict")
							{
								continue;
							}
							else
							{
								item.ImageSource = AutoCompleteImages.Other;
							}
							break;
					}

					yield return item;
				}
			}
		}

		public string CommitCharacters
		{
			// Enter, Tab and "(" commit the selected entry.
			get { return "\r\t("; }
		}

		public bool IsEnterKeyHandledOnCommit
		{
			get { return true; }
		}

		public string AdditionalWordStartCharacters
		{
			// Underscore counts as a word start, so identifiers such as "_count" trigger
			// completion.
			get { return "_"; }
		}
	}
}
