using System.Collections.Generic;

// Written new: the half of the partial MixedInlineParser that no part of the tree holds, the two
// literals ParseLiteral sends to it. The nodes are the tree's own: a cluster is an ordered list of
// its element values, an enumeration value is its name.
namespace NationalInstruments.SourceModel.Modeling.Parsing
{
	public sealed partial class MixedInlineParser
	{
		/// <summary>
		/// Parses a cluster literal: element values in curly brackets separated by commas, e.g.
		/// {1, "a", true}.
		/// </summary>
		/// <returns>A list literal of the element values.</returns>
		private InlineNode ParseClusterLiteral()
		{
			var token = _tokenizer.ReadToken();
			if (token.TokenType != InlineTokenType.CurlyBracketBegin)
			{
				throw new InvalidParseException("expected '{'", token.Start, token.End);
			}

			int start = token.Start;
			var values = new List<InlineNode>();
			while (true)
			{
				token = _tokenizer.PeekToken();
				if (token.TokenType == InlineTokenType.EndOfStream)
				{
					throw new InvalidParseException("end of stream in cluster");
				}
				if (token.TokenType == InlineTokenType.CurlyBracketEnd)
				{
					_tokenizer.EatToken();
					return new InlineListLiteral(start, token.End, values);
				}

				values.Add(ParseRangeLiteral());

				token = _tokenizer.PeekToken();
				if (token.TokenType == InlineTokenType.CurlyBracketEnd)
				{
					_tokenizer.EatToken();
					return new InlineListLiteral(start, token.End, values);
				}
				if (token.TokenType != InlineTokenType.Comma)
				{
					throw new InvalidParseException("expected ',' or '}' in cluster");
				}
				_tokenizer.EatToken();
			}
		}

		/// <summary>Parses an enumeration literal: a value name in angle brackets, e.g. &lt;Red&gt;.</summary>
		/// <returns>A string literal of the value name.</returns>
		private InlineNode ParseEnumerationLiteral()
		{
			var token = _tokenizer.ReadToken();
			if (token.TokenType != InlineTokenType.AngleBracketBegin)
			{
				throw new InvalidParseException("expected '<'", token.Start, token.End);
			}

			int start = token.Start;
			var name = _tokenizer.ReadToken();
			if (name.TokenType != InlineTokenType.Identifier && name.TokenType != InlineTokenType.LiteralString)
			{
				throw new InvalidParseException("expected an enumeration value name", name.Start, name.End);
			}

			var end = _tokenizer.ReadToken();
			if (end.TokenType != InlineTokenType.AngleBracketEnd)
			{
				throw new InvalidParseException("expected '>'", end.Start, end.End);
			}

			return new InlineScalarLiteral(start, end.End, name.Text, InlineScalarHints.String);
		}
	}
}
