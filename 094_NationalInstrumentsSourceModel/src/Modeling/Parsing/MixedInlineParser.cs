using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Naming;
using QualifiedName = NationalInstruments.SourceModel.Naming.QualifiedName;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
	/// <summary>
	/// Parser for Mixed Inline data.
	/// </summary>
	public sealed partial class MixedInlineParser : IDisposable
	{
		private MixedInlineTokenizer _tokenizer;

		/// <summary>
		/// Initializes a new instance of the <see cref="MixedInlineParser"/> class
		/// using a <see cref="TextReader"/>.
		/// </summary>
		/// <param name="textReader">Text reader from which to parse.</param>
		public MixedInlineParser(TextReader textReader)
		{
			Verifier.VerifyArgumentIsNotNull(textReader, "textReader");

			_tokenizer = new MixedInlineTokenizer(textReader);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MixedInlineParser"/> class
		/// using a string.
		/// </summary>
		/// <param name="text">Text from which to parse.</param>
		public MixedInlineParser(string text)
			: this(text, InlineConverterModes.Default)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MixedInlineParser"/> class
		/// using a string and a <see cref="InlineConverterModes"/> for the tokenizer.
		/// </summary>
		/// <param name="text">Text from which to parse.</param>
		/// <param name="tokenizerMode"><see cref="InlineConverterModes"/> to use for the tokenizer.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "tokenizer", Justification = "TODO")]
		public MixedInlineParser(string text, InlineConverterModes tokenizerMode)
		{
			Verifier.VerifyArgumentIsNotNull(text, "text");
			
			_tokenizer = new MixedInlineTokenizer(text, tokenizerMode);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MixedInlineParser"/> class
		/// using a <see cref="Stream"/>.
		/// </summary>
		/// <param name="stream">Stream from which to parse.</param>
		public MixedInlineParser(Stream stream)
		{
			Verifier.VerifyArgumentIsNotNull(stream, "stream");
			
			_tokenizer = new MixedInlineTokenizer(stream);
		}

		/// <summary>
		/// Parses Mixed Inline text and returns an abstract syntax tree.
		/// </summary>
		/// <returns>The root of the abstract syntax tree resulting from the parse.</returns>
		public InlineNode Parse()
		{
			InlineNode value = ParseInferredArrayLiteral();
			
			var token = _tokenizer.PeekToken();
			// A colon at top level attaches a data type to the whole value, so "1, 2 : T" types
			// the full inferred array, not just the last element.
			if (token.TokenType == InlineTokenType.Colon)
			{
				token = _tokenizer.ReadToken();
				var type = ParseDataType();
				return new InlineTypedData(value.Start, type.End, value, type);
			}
			else if (token.TokenType != InlineTokenType.EndOfStream)
			{
				// Anything left after the value, apart from a type suffix, is rejected. This stops
				// text such as "1 2" from parsing as just "1".
				throw new InvalidParseException("expected end of stream, but got another token");
			}
			
			return value;
		}

		/// <summary>
		/// Parses a Mixed Inline inferred array literal.
		/// </summary>
		/// <remarks>
		/// Inferred array literals include a sequence of expressions with no surrounding punctuation, e.g.,
		///     1, 2, 3, 4, 5
		/// </remarks>
		/// <returns>An inferred array literal.</returns>
		private InlineNode ParseInferredArrayLiteral()
		{
			var value = ParseRangeLiteral();
			var token = _tokenizer.PeekToken();
			// A lone value is returned unchanged, so an inferred array only appears when at least
			// one comma follows the first value. Each element may itself be a range.
			if (token.TokenType == InlineTokenType.Comma)
			{
				var values = new List<InlineNode>();
				values.Add(value);
				
				while (token.TokenType == InlineTokenType.Comma)
				{
					token = _tokenizer.ReadToken();
					var node = ParseRangeLiteral();
					values.Add(node);
					token = _tokenizer.PeekToken();
				}

				return new InlineArrayLiteral(value.Start, values.Last().End, values);
			}
			
			return value;
		}

		/// <summary>
		/// Parses a Mixed Inline explicit array literal.
		/// </summary>
		/// <remarks>
		/// Explicit array literals are surrounded in square brackets and separated by commas, e.g.,
		///     [1, 2, 3, 4, 5]
		/// </remarks>
		/// <returns>An explicit array literal.</returns>
		private InlineNode ParseExplicitArrayLiteral()
		{
			var token = _tokenizer.ReadToken();
			int start = token.Start;
			if (token.TokenType != InlineTokenType.SquareBracketBegin)
			{
				throw new InvalidParseException("expected '['", start, token.End);
			}

			var values = new List<InlineNode>();

			// Same shape as the list loop: an empty "[]" and a trailing comma are both accepted,
			// and reaching end of stream before ']' throws.
			while (true)
			{
				token = _tokenizer.PeekToken();
				if (token.TokenType == InlineTokenType.EndOfStream)
				{
					throw new InvalidParseException("end of stream in array");
				}
				else if (token.TokenType == InlineTokenType.SquareBracketEnd)
				{
					_tokenizer.EatToken();
					return new InlineArrayLiteral(start, token.End, values);
				}

				values.Add(ParseRangeLiteral());

				token = _tokenizer.PeekToken();
				if (token.TokenType == InlineTokenType.SquareBracketEnd)
				{
					_tokenizer.EatToken();
					return new InlineArrayLiteral(start, token.End, values);
				}
				else if (token.TokenType != InlineTokenType.Comma)
				{
					throw new InvalidParseException("expected ',' or ']' in array");
				}
				else
				{
					_tokenizer.EatToken();
				}
			}
		}

		/// <summary>
		/// Parses a Mixed Inline multi-dimensional array literal.
		/// </summary>
		/// <returns>A multi-dimensional array literal.</returns>
		private InlineNode ParseMultiDimensionalArrayLiteral()
		{
			var token = _tokenizer.ReadToken();
			int start = token.Start;
			if (token.TokenType != InlineTokenType.PoundSign)
			{
				throw new InvalidParseException("expected '#'", start, token.End);
			}
			// '#' must be followed by a parenthesized list and then a bracketed array. The casts
			// hold because those parsers only return those node types or throw. The counts in the
			// list are not checked against the number of values here.
			var lengths = (InlineListLiteral)ParseListLiteral();
			var values = (InlineArrayLiteral)ParseExplicitArrayLiteral();
			return new InlineMultiDimensionalArrayLiteral(start, values.End, lengths.Nodes, values.Nodes);
		}

		/// <summary>
		/// Parses a Mixed Inline range literal.
		/// </summary>
		/// <remarks>
		/// Range literals contain a begin or an end or both with two colons between them, e.g.,
		///      4::
		///     ::8
		///     4::8
		/// </remarks>
		/// <returns>A range literal.</returns>
		private InlineNode ParseRangeLiteral()
		{
			var token = _tokenizer.PeekToken();
			// A leading "::" means an open-start range, and its begin is null. A missing end is
			// not null: at end of stream ParseLiteral returns an empty node, which is how "4::"
			// parses.
			if (token.TokenType == InlineTokenType.Range)
			{
				token = _tokenizer.ReadToken();
				var end = ParseLiteral();
				return new InlineRangeLiteral(token.Start, end.End, null, end);
			}

			var begin = ParseLiteral();
			token = _tokenizer.PeekToken();
			if (token.TokenType == InlineTokenType.Range)
			{
				_tokenizer.EatToken();

				var end = ParseLiteral();
				return new InlineRangeLiteral(begin.Start, end.End, begin, end);
			}

			return begin;
		}

		/// <summary>
		/// Parses a Mixed Inline literal.
		/// </summary>
		/// <remarks>
		/// Literals include enumerations, clusters, scalar data types, array data types,
		/// primitive literals, list literals, array literals, and multi-dimensional array literals.
		/// </remarks>
		/// <returns>A Mixed Inline literal.</returns>
		private InlineNode ParseLiteral()
		{
			var token = _tokenizer.PeekToken();
			switch (token.TokenType)
			{
				case InlineTokenType.AngleBracketBegin:
					return ParseEnumerationLiteral();

				case InlineTokenType.CurlyBracketBegin:
					return ParseClusterLiteral();

				// An identifier starts a data type, so a bare name parses as a type, not as a
				// value.
				case InlineTokenType.Identifier:
					return ParseDataType();

				case InlineTokenType.LiteralCharacter:
				case InlineTokenType.LiteralDouble:
				case InlineTokenType.LiteralFalse:
				case InlineTokenType.LiteralFloat:
				case InlineTokenType.LiteralHexInteger:
				case InlineTokenType.LiteralInteger:
				case InlineTokenType.LiteralLong:
				case InlineTokenType.LiteralShort:
				case InlineTokenType.LiteralString:
				case InlineTokenType.LiteralTrue:
					return ParsePrimitiveLiteral();

				case InlineTokenType.ParenthesisBegin:
					return ParseListLiteral();

				case InlineTokenType.SquareBracketBegin:
					return ParseExplicitArrayLiteral();

				case InlineTokenType.PoundSign:
					return ParseMultiDimensionalArrayLiteral();

				// Reached when the input is empty or when a value is missing, such as after a
				// trailing top-level comma in "1,". In both cases an empty node stands in.
				case InlineTokenType.EndOfStream:
					// This is a special case to support empty strings,
					// an empty node is returned in this case.
					return new InlineEmptyNode(token.Start, token.End);
					
				case InlineTokenType.Invalid:
				case InlineTokenType.SquareBracketEnd:
				default:
					throw new InvalidParseException("unexpected input", token.Start, token.End);
			}
		}

		/// <summary>
		/// Parses a Mixed Inline list literal.
		/// </summary>
		/// <remarks>
		/// List literals are surrounded by parentheses and separated by commas, e.g.,
		///     (1, 2, 3, 4, 5)
		/// </remarks>
		/// <returns>An list literal.</returns>
		private InlineNode ParseListLiteral()
		{
			var token = _tokenizer.ReadToken();
			if (token.TokenType != InlineTokenType.ParenthesisBegin)
			{
				throw new InvalidParseException("expected '('", token.Start, token.End);
			}

			int start = token.Start;
			var values = new List<InlineNode>();

			while (true)
			{
				token = _tokenizer.PeekToken();
				if (token.TokenType == InlineTokenType.EndOfStream)
				{
					throw new InvalidParseException("end of stream in list");
				}
				else if (token.TokenType == InlineTokenType.ParenthesisEnd)
				{
					_tokenizer.EatToken();
					return new InlineListLiteral(start, token.End, values);
				}

				values.Add(ParseRangeLiteral());

				token = _tokenizer.PeekToken();
				if (token.TokenType == InlineTokenType.ParenthesisEnd)
				{
					_tokenizer.EatToken();
					return new InlineListLiteral(start, token.End, values);
				}
				else if (token.TokenType != InlineTokenType.Comma)
				{
					throw new InvalidParseException("expected ',' or ')' in array");
				}
				else
				{
					_tokenizer.EatToken();
				}
			}
		}

		/// <summary>
		/// Parses a Mixed Inline data type.
		/// </summary>
		/// <returns>A data type.</returns>
		private InlineNode ParseDataType()
		{
			return ParseArrayDataType();
		}

		/// <summary>
		/// Parses a Mixed Inline array data type.
		/// </summary>
		/// <returns>An array data type.</returns>
		private InlineNode ParseArrayDataType()
		{
			// An array data type must begin with a scalar data type
			InlineScalarDataType root = ParseScalarDataType();
			InlineNode node = root;
			
			// While there are array definition tokens ('[' char), keep parsing ...
			while (_tokenizer.PeekTokenType() == InlineTokenType.SquareBracketBegin)
			{
				_tokenizer.EatToken();
				// Each bracket group gives one array type whose rank is one plus its comma count:
				// "[]" is rank 1 and "[,,]" is rank 3. Groups nest from left to right, so "T[][,]"
				// is a rank-2 array of rank-1 arrays of T.
				int dimensions = 1;
				var next = _tokenizer.ReadToken();
				while (next.TokenType != InlineTokenType.SquareBracketEnd)
				{
					if (next.TokenType != InlineTokenType.Comma)
					{
						// Only commas may appear inside the brackets; any other token, including
						// end of stream, throws here.
						throw new InvalidParseException("expected ','", root.Start, next.End);						
					}
					dimensions++;
					next = _tokenizer.ReadToken();
				}
				node = new InlineArrayDataType(root.Start, next.End, node, dimensions);
			}

			return node;
		}

		/// <summary>
		/// Parses a Mixed Inline scalar data type.
		/// </summary>
		/// <returns>A scalar data type.</returns>
		private InlineScalarDataType ParseScalarDataType()
		{
			InlineToken token = _tokenizer.ReadToken();
			if (token.TokenType != InlineTokenType.Identifier)
			{
				throw new InvalidParseException("expected identifier", token.Start, token.End);
			}

			int start = token.Start;
			var identifiers = new List<string>();
			identifiers.Add(token.Text);
			
			token = _tokenizer.PeekToken();
			// A qualified name is written as identifiers joined by single colons, e.g. "a:b:c"
			// gives three parts. The Range token ("::") is a different token type, so it never
			// enters this loop.
			while (token.TokenType == InlineTokenType.Colon)
			{
				_tokenizer.ReadToken();
				token = _tokenizer.ReadToken();
				if (token.TokenType != InlineTokenType.Identifier)
				{
					throw new InvalidParseException("expected identifier", token.Start, token.End);
				}
				identifiers.Add(token.Text);
				token = _tokenizer.PeekToken();
			}

			List<InlineNode> templates = null;
			// Template arguments take the form `N[[T1],[T2],...] with exactly N bracketed data
			// types, each optionally followed by a comma. For "`2[[A],[B]]" count is 2 and
			// templates holds A and B. A count of 0 requires "`0[]".
			if (token.TokenType == InlineTokenType.Backquote)
			{
				_tokenizer.ReadToken();
				templates = new List<InlineNode>();
				token = _tokenizer.ReadToken();
				if (token.TokenType != InlineTokenType.LiteralInteger)
				{
					throw new InvalidParseException("expected integer", start, token.End);
				}
				// The token is typed LiteralInteger, so parsing should succeed, but a value too
				// large for an int makes int.Parse throw OverflowException instead of
				// InvalidParseException.
				int count = int.Parse(token.Text, CultureInfo.InvariantCulture);
				token = _tokenizer.ReadToken();
				if (token.TokenType != InlineTokenType.SquareBracketBegin)
				{
					throw new InvalidParseException("expected '['", start, token.End);
				}
				for (int n = 0; n < count; n++)
				{
					token = _tokenizer.ReadToken();
					if (token.TokenType != InlineTokenType.SquareBracketBegin)
					{
						throw new InvalidParseException("expected '['", start, token.End);
					}
					InlineNode node = ParseDataType();
					templates.Add(node);
					token = _tokenizer.ReadToken();
					if (token.TokenType != InlineTokenType.SquareBracketEnd)
					{
						throw new InvalidParseException("expected ']'", start, token.End);
					}
					if (_tokenizer.PeekToken().TokenType == InlineTokenType.Comma)
					{
						_tokenizer.ReadToken();
					}
				}
				token = _tokenizer.ReadToken();
				if (token.TokenType != InlineTokenType.SquareBracketEnd)
				{
					throw new InvalidParseException("expected ']'", start, token.End);
				}
			}

			var name = new QualifiedName(identifiers.ToArray());

			// token is whichever token was read or peeked last. With templates, End is the closing
			// ']'. Without templates, it is the peeked token that follows the name, so End reaches
			// past the identifier.
			return new InlineScalarDataType(start, token.End, name, templates);
		}

		/// <summary>
		/// Parses a Mixed Inline primitive literal.
		/// </summary>
		/// <returns>A primitive literal.</returns>
		private InlineScalarLiteral ParsePrimitiveLiteral()
		{
			var token = _tokenizer.ReadToken();
			switch (token.TokenType)
			{
				case InlineTokenType.LiteralCharacter:
					// In mixed inline format a literal character and 
					// literal string are equivalent, so code = string.
					// The Start and End of the single character InlineStringLiteral
					// include the single quotes.
					return new InlineScalarLiteral(token.Start, token.End, token.Text[0].ToString(), InlineScalarHints.String);
					
				case InlineTokenType.LiteralDouble:
					// A trailing 'd' or 'D' suffix is removed so the stored text holds only the
					// number, e.g. "2.5d" becomes "2.5". The float and long cases below do the
					// same with 'f' and 'l'.
					string doubleValue = token.Text.EndsWith("d", StringComparison.OrdinalIgnoreCase) ? token.Text.Substring(0, token.Text.Length - 1) : token.Text;
					return new InlineScalarLiteral(token.Start, token.End, doubleValue, InlineScalarHints.Double);

				case InlineTokenType.LiteralFloat:
					string floatValue = token.Text.EndsWith("f", StringComparison.OrdinalIgnoreCase) ? token.Text.Substring(0, token.Text.Length - 1) : token.Text;
					return new InlineScalarLiteral(token.Start, token.End, floatValue, InlineScalarHints.Single);

				case InlineTokenType.LiteralHexInteger:
					// Removes the two-character hex prefix and an optional trailing 'l' or 'L',
					// leaving only the digits, e.g. "0x1FL" becomes "1F".
					string hexValue = token.Text.Substring(2);
					hexValue = hexValue.EndsWith("l", StringComparison.OrdinalIgnoreCase) ? hexValue.Substring(0, hexValue.Length - 1) : hexValue;
					return new InlineScalarLiteral(token.Start, token.End, hexValue, InlineScalarHints.Hex);

				case InlineTokenType.LiteralLong:
					string longValue = token.Text.EndsWith("l", StringComparison.OrdinalIgnoreCase) ? token.Text.Substring(0, token.Text.Length - 1) : token.Text;
					return new InlineScalarLiteral(token.Start, token.End, longValue, InlineScalarHints.Long);

				case InlineTokenType.LiteralInteger:
					// No hint is given here, so plain integers fall back to the constructor's
					// default interpretation.
					return new InlineScalarLiteral(token.Start, token.End, token.Text);

				case InlineTokenType.LiteralString:
					return new InlineScalarLiteral(token.Start, token.End, token.Text, InlineScalarHints.String);

				case InlineTokenType.LiteralFalse:
					return new InlineScalarLiteral(token.Start, token.End, "false", InlineScalarHints.False);

				case InlineTokenType.LiteralTrue:
					return new InlineScalarLiteral(token.Start, token.End, "true", InlineScalarHints.True);

				default:
					throw new InvalidParseException("expected literal", token.Start, token.End);
			}
		}

		/// <summary>
		/// Disposes the parser.
		/// </summary>
		public void Dispose()
		{
			// The tokenizer owns the source reader or stream, so disposing the parser releases it.
			// The parser must not be used after this.
			GC.SuppressFinalize(this);
			_tokenizer.Dispose();
		}
	}
}
