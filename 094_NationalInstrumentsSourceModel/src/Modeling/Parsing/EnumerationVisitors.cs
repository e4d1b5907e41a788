using System;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
	/// <summary>
	/// Visitor over the nodes produced when parsing inline data.
	/// </summary>
	public interface IInlineNodeVisitor
	{
		/// <summary>
		/// Visits typed data.
		/// </summary>
		/// <param name="typed">The typed data node.</param>
		void VisitTyped(InlineTypedData typed);

		/// <summary>
		/// Visits a scalar literal.
		/// </summary>
		/// <param name="literal">The scalar literal node.</param>
		void VisitScalarLiteral(InlineScalarLiteral literal);

		/// <summary>
		/// Visits a range literal.
		/// </summary>
		/// <param name="range">The range literal node.</param>
		void VisitRangeLiteral(InlineRangeLiteral range);

		/// <summary>
		/// Visits a list literal.
		/// </summary>
		/// <param name="list">The list literal node.</param>
		void VisitListLiteral(InlineListLiteral list);

		/// <summary>
		/// Visits an array literal.
		/// </summary>
		/// <param name="array">The array literal node.</param>
		void VisitArrayLiteral(InlineArrayLiteral array);

		/// <summary>
		/// Visits a multi-dimensional array literal.
		/// </summary>
		/// <param name="array">The multi-dimensional array literal node.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "MultiDimensional", Justification = "TODO")]
		void VisitMultiDimensionalArrayLiteral(InlineMultiDimensionalArrayLiteral array);

		/// <summary>
		/// Visits a scalar data type.
		/// </summary>
		/// <param name="scalarDataType">The scalar data type node.</param>
		void VisitScalarDataType(InlineScalarDataType scalarDataType);

		/// <summary>
		/// Visits an array data type.
		/// </summary>
		/// <param name="arrayDataType">The array data type node.</param>
		void VisitArrayDataType(InlineArrayDataType arrayDataType);
	}

	/// <summary>
	/// Describes the additional hints on scalar data.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification="TODO")]
	public enum InlineScalarHints
	{
		/// <summary>
		/// No additional hints on scalar data.
		/// </summary>
		None,

		/// <summary>
		/// Scalar data is to be interpreted as single-precision floating point.
		/// </summary>
		Single,

		/// <summary>
		/// Scalar data is to be interpreted as double-precision floating point.
		/// </summary>
		Double,

		/// <summary>
		/// Scalar data has explicit hex title
		/// </summary>
		Hex,

		/// <summary>
		/// Scalar data interpreted as integers are to be interpreted as 64-bit.
		/// </summary>
		Long,

		/// <summary>
		/// Scalar data is to be interpreted as true boolean.
		/// </summary>
		True,

		/// <summary>
		/// Scalar data is to be interpreted as false boolean.
		/// </summary>
		False,

		/// <summary>
		/// Scalar data is to be interpreted as string.
		/// </summary>
		String,
	}

	/// <summary>
	/// Describes tokens produced by the <see cref="InlineTokenizer"/> class.
	/// </summary>
	public enum InlineTokenType
	{
		/// <summary>
		/// An error token, indicates the text at the current
		/// position can't be tokenized.
		/// </summary>
		Invalid = 0,

		/// <summary>
		/// Represents the angle bracket begin symbol "&lt;";
		/// </summary>
		AngleBracketBegin,

		/// <summary>
		/// Represents the angle bracket end symbol "&gt;";
		/// </summary>
		AngleBracketEnd,

		/// <summary>
		/// Represents the backquote symbol "`".
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Backquote")]
		Backquote,

		/// <summary>
		/// Represents the colon symbol ":".
		/// </summary>
		Colon,

		/// <summary>
		/// Represents the comma symbol ",".
		/// </summary>
		Comma,

		/// <summary>
		/// Represents the curly bracket begin symbol "{".
		/// </summary>
		CurlyBracketBegin,

		/// <summary>
		/// Represents the curly bracket end symbol "}".
		/// </summary>
		CurlyBracketEnd,

		/// <summary>
		/// Represents the end of the stream.
		/// </summary>
		EndOfStream,

		/// <summary>
		/// Represents the equals symbol "=".
		/// </summary>
		Equals,

		/// <summary>
		/// Represents an identifer symbol.
		/// </summary>
		Identifier,

		/// <summary>
		/// Represents a literal character.
		/// </summary>
		LiteralCharacter,

		/// <summary>
		/// Represents a literal double.
		/// </summary>
		LiteralDouble,

		/// <summary>
		/// Represents a literal false.
		/// </summary>
		LiteralFalse,

		/// <summary>
		/// Represents a literal float.
		/// </summary>
		LiteralFloat,

		/// <summary>
		/// Represents a literal hex integer.
		/// </summary>
		LiteralHexInteger,

		/// <summary>
		/// Represents a literal integer.
		/// </summary>
		LiteralInteger,

		/// <summary>
		/// Represents a literal long.
		/// </summary>
		LiteralLong,

		/// <summary>
		/// Represents a literal short.
		/// </summary>
		LiteralShort,

		/// <summary>
		/// Represents a literal string.
		/// </summary>
		LiteralString,

		/// <summary>
		/// Represents a literal true.
		/// </summary>
		LiteralTrue,

		/// <summary>
		/// Represents the parenthesis begin symbol "(".
		/// </summary>
		ParenthesisBegin,

		/// <summary>
		/// Represents the parenthesis end symbol ")".
		/// </summary>
		ParenthesisEnd,

		/// <summary>
		/// Represents the period symbol ".".
		/// </summary>
		Period,

		/// <summary>
		/// Represents the pound sign "#".
		/// </summary>
		PoundSign,

		/// <summary>
		/// Represents the range symbol "...".
		/// </summary>
		Range,

		/// <summary>
		/// Represents a semicolon symbol ";".
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SemiColon")]
		SemiColon,

		/// <summary>
		/// Represents the square bracket begin symbol "[".
		/// </summary>
		SquareBracketBegin,

		/// <summary>
		/// Represents the square bracket end symbol "]".
		/// </summary>
		SquareBracketEnd,
	}
}
