/*
 * Turns a path mini-language string (commands such as M, L, H, V, C, Q, S, T, A and Z, with an
 * optional leading F0 or F1 fill rule) into an SMPathGeometry made of SMPathFigure objects and
 * their segments. A nested tokenizer walks the string one token at a time and can push back only
 * the most recent token, which lets the parser peek ahead. ParsePathGeometry reads the fill rule
 * and then calls ParsePathFigure once per figure until the data runs out. ParsePathFigure keeps
 * the current point and the last command in instance fields, so relative coordinates and implicit
 * command repeats carry over from one segment and one figure to the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Class to parse path description strings into <see cref="SMPathGeometry"/>'s.
	/// </summary>
	/// <remarks>
	/// <para>Based on WPF's <c>PathStreamGeometryParser</c>, this class has been adapted to produce
	/// <see cref="SMPathGeometry"/>'s instead of <see cref="System.Windows.Media.PathGeometry"/>'s. \
	/// This makes it suitable for use in Silverlight as well as WPF. It should also be easily portable.
	/// </para>
	/// </remarks>
	/// <seealso cref="SMPathGeometry"/>
	public class PathDescriptionParser
	{
        /// <summary>
        /// Parses a string path description into an <see cref="SMPathGeometry"/>.
        /// </summary>
        /// <param name="pathDescription">The path description string.</param>
        /// <returns>The parsed path.</returns>
        public SMPathGeometry ParsePathGeometry(string pathDescription)
        {
            // A null description fails at the first token read, because the tokenizer reads the
            // string's Length there.
            PathDescriptionTokenizer tokenizer = new PathDescriptionTokenizer(pathDescription);

            // The fill rule is recognised only as the very first token, so an F0 or F1 placed
            // later in the string reaches the figure parser and is rejected there.
            SMFillRule? fillRule = ParseFillCommand(tokenizer);

            List<SMPathFigure> pathFigureList = new List<SMPathFigure>();

            // The current point is reset to the origin on every call, so a leading "m 3,4" starts
            // at (3, 4) and nothing carries over from an earlier parse on the same instance.
            _lastEndPoint = new SMPoint(0f, 0f);

            // Each pass consumes one whole figure. A string of only whitespace never enters the
            // loop, and ParsePathFigure returns null at end of stream, so the result is a
            // geometry with no figures.
            while ( !tokenizer.EndOfStream )
            {
                // With trailing whitespace after a closing z, EndOfStream is still false, so one
                // more pass runs and this call returns null instead of a figure.
                SMPathFigure pathFigure = ParsePathFigure(tokenizer);
                if (pathFigure != null)
                {
                    pathFigureList.Add(pathFigure);
                }
            }

            var path = new SMPathGeometry(pathFigureList);
            // Without an F command the geometry keeps whatever FillRule SMPathGeometry gives it by
            // default.
            if (fillRule != null)
            {
                path.FillRule = fillRule.Value;
            }
            return path;
        }

        #region parser methods

        private static SMFillRule? ParseFillCommand( PathDescriptionTokenizer tokenizer )
        {
            SMFillRule? fill = null;
            // Reading the first token here means the fill command can only come before the first
            // move.
            PathTokenType type = tokenizer.GetNextToken().TokenType;

            // F0 maps to EvenOdd and F1 to Nonzero, as the tokenizer's GetFillRuleToken decides.
            if (type == PathTokenType.FillRuleEvenOdd)
            {
                fill = SMFillRule.EvenOdd;
            }
            else if (type == PathTokenType.FillRuleNonzero)
            {
                fill = SMFillRule.Nonzero;
            }
            else if (type != PathTokenType.EndOfStream)
            {
                // Any other first token is pushed back so that ParsePathFigure reads it again as
                // the figure's move. EndOfStream is not pushed back, because for an empty string
                // the saved index 0 equals the length and RevertToken would throw.
                tokenizer.RevertToken();
            }

            return fill;
        }

        /// <summary>
		/// Parse a bool.  0 is false, 1 is true.
		/// </summary>
		/// <param name="tokenizer">Tokenizer to parse data from.</param>
		/// <returns>Boolean parsed from tokenizer.</returns>
		private static bool ParseBool( PathDescriptionTokenizer tokenizer )
		{
			bool tokenBool;
			// Convert.ToInt32 accepts only integer text, so "1.0" throws a FormatException, while
			// "2" parses and then fails the range check below. Since the tokenizer reads digits
			// greedily, arc flags written together as "11" come through as the single number 11
			// and are rejected.
			int  value = Convert.ToInt32(tokenizer.ExpectToken(PathTokenType.Number).TokenData, CultureInfo.InvariantCulture);
			if ( value == 0 )
			{
				tokenBool = false;
			}
			else if ( value == 1 )
			{
				tokenBool = true;
			}
			else
			{
				throw new InvalidOperationException("Expected token of type Bool; got Number.");
			}

			return tokenBool;
		}

		/// <summary>
		/// Parse a number from the tokenizer.
		/// </summary>
		/// <param name="tokenizer">Tokenizer to parse from.</param>
		/// <returns>Number parsed from tokenizer.</returns>
		private static float ParseNumber( PathDescriptionTokenizer tokenizer )
		{
			// A non-number token throws in ExpectToken. The invariant culture makes '.' the
			// decimal separator on every locale, so "0.5" reads the same everywhere.
			return Single.Parse(tokenizer.ExpectToken(PathTokenType.Number).TokenData, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Parse an SMPoint from the tokenizer.
		/// </summary>
		/// <param name="tokenizer">Tokenizer to parse from.</param>
		/// <returns>SMPoint parsed from tokenizer.</returns>
		private static SMPoint ParsePoint( PathDescriptionTokenizer tokenizer )
		{
			// One optional comma before a point is skipped, which lets points in a run be
			// separated by commas, as in "C 1,2, 3,4, 5,6". If the data has ended, RevertToken
			// throws, so input cut off before a point fails here with an
			// InvalidOperationException.
			if (tokenizer.GetNextToken().TokenType != PathTokenType.Comma)
			{
				tokenizer.RevertToken();
			}
			float x = ParseNumber(tokenizer);

			// X and Y may be separated by a comma or simply follow one another. Because a '-'
			// starts a new number token, "1-2" reads as the point (1, -2).
			PathToken token = tokenizer.GetNextToken();
			if (token.TokenType == PathTokenType.Number)
			{
				// The number is pushed back so that ParseNumber can read it as Y.
				tokenizer.RevertToken();
			}
			else if (token.TokenType != PathTokenType.Comma)
			{
                throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Expected token of type Comma or Number; got: ") + token.TokenType);
			}
			float y = ParseNumber(tokenizer);

			return new SMPoint(x, y);
		}

		/// <summary>
		/// Parses a path figure from the tokenizer.
		/// </summary>
		/// <param name="tokenizer">Tokenizer to parse from.</param>
		/// <returns>Path figure parsed from the tokenizer.</returns>
		private SMPathFigure ParsePathFigure( PathDescriptionTokenizer tokenizer )
		{
			// A figure must start with M or m. EndOfStream returns null, which the outer loop
			// drops.
			PathToken nextToken = tokenizer.GetNextToken();
			if (nextToken.TokenType == PathTokenType.EndOfStream)
			{
				return null;
			}

            SMPoint startPoint;
			switch (nextToken.TokenType)
			{
				case PathTokenType.Move:
                    startPoint = ParsePoint(tokenizer);
                    // After a move, bare numbers are read as further line points: "M 0,0 10,10"
                    // gives a figure starting at (0, 0) with one line to (10, 10). A relative move
                    // implies relative lines in the same way.
                    _lastTokenType = PathTokenType.Line;
					break;
				case PathTokenType.MoveRelative:
                    // A relative move is offset from the current point, or from the origin for the
                    // first figure: after a figure that starts at (5, 5) and is closed by z,
                    // "m 1,1" starts at (6, 6).
                    startPoint = _lastEndPoint + ParsePoint(tokenizer);
                    _lastTokenType = PathTokenType.LineRelative;
					break;
				default:
					throw new InvalidOperationException("Expected Move token at beginning of figure.");
			}
            // From here on, _lastEndPoint always holds the end of the last segment added, and
            // every relative case below offsets from it.
            _lastEndPoint = startPoint;

            var pathSegments = new List<SMPathSegment>();

			// The flag is true when the figure is finished, despite its name. It is set only by an
			// absolute move, z or Z, or the end of the data.
			bool parsingPathFigure = false;
			bool isClosed          = false;

			while(!parsingPathFigure)
			{
				nextToken = tokenizer.GetNextToken();
				PathTokenType type = nextToken.TokenType;

				// A bare number repeats the previous command: in "L 1,1 2,2 3,3" the second and
				// third points become lines too, because the number is pushed back and the command
				// resolved from _lastTokenType is used.
				if (type == PathTokenType.Number)
				{
					type = _lastTokenType;
					tokenizer.RevertToken();
				}

				switch (type)
				{
					case PathTokenType.Line:
                    {
						SMPoint lineEnd = ParsePoint(tokenizer);
						pathSegments.Add(new SMLineSegment(lineEnd));
                        _lastEndPoint = lineEnd;
						break;
                    }
                    case PathTokenType.LineRelative:
                    {
                        // Only a lowercase l offsets the point: from (5, 5), "l 1,2" ends at (6,
                        // 7).
                        SMPoint lineEnd = _lastEndPoint + ParsePoint(tokenizer);
                        pathSegments.Add(new SMLineSegment(lineEnd));
                        _lastEndPoint = lineEnd;
                        break;
                    }
					case PathTokenType.HorizontalLine:
					case PathTokenType.HorizontalLineRelative:
					{
                        SMPoint lineEnd;
						// A horizontal line reads a single number and keeps the current Y. From
						// (3, 4), "H 7" ends at (7, 4) and "h 2" ends at (5, 4).
						float x = ParseNumber(tokenizer);
                        if (type == PathTokenType.HorizontalLine)
                        {
                            lineEnd = new SMPoint(x, _lastEndPoint.Y);
                        }
                        else
                        {
                            lineEnd = new SMPoint(_lastEndPoint.X + x, _lastEndPoint.Y);
                        }
						_lastEndPoint = lineEnd;
						// The segment stores only the absolute X, while _lastEndPoint keeps the
						// whole point so that later relative commands still know Y.
						pathSegments.Add(new SMHorizontalLineSegment(lineEnd.X));
					} break;
					case PathTokenType.VerticalLine:
					case PathTokenType.VerticalLineRelative:
					{
                        SMPoint lineEnd;
						// This mirrors the horizontal case with X held: from (3, 4), "v -1" ends
						// at (3, 3).
						float y = ParseNumber(tokenizer);
                        if (type == PathTokenType.VerticalLine)
                        {
                            lineEnd = new SMPoint( _lastEndPoint.X, y );
                        }
                        else
                        {
                            lineEnd = new SMPoint( _lastEndPoint.X, _lastEndPoint.Y + y );
                        }
                        pathSegments.Add(new SMVerticalLineSegment(lineEnd.Y));
						_lastEndPoint = lineEnd;
					} break;
					case PathTokenType.CubicBezier:
					{
						// The two control points and the end point are read in that order, all
						// absolute.
						SMPoint controlPoint1 = ParsePoint(tokenizer);
						SMPoint controlPoint2 = ParsePoint(tokenizer);
						SMPoint segmentPoint  = ParsePoint(tokenizer);
						pathSegments.Add(new SMCubicBezierSegment(controlPoint1, controlPoint2, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.CubicBezierRelative:
					{
						// All three points are offset from the same start, because _lastEndPoint
						// changes only after the segment is added: from (1, 1), "c 1,0 2,0 3,3"
						// gives (2, 1), (3, 1) and (4, 4).
						SMPoint controlPoint1 = _lastEndPoint + ParsePoint(tokenizer);
						SMPoint controlPoint2 = _lastEndPoint + ParsePoint(tokenizer);
						SMPoint segmentPoint  = _lastEndPoint + ParsePoint(tokenizer);
						pathSegments.Add(new SMCubicBezierSegment(controlPoint1, controlPoint2, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.QuadraticBezier:
					case PathTokenType.SmoothQuadraticBezier:
					{
						// Q and T are parsed alike, each reading one control point and one end
						// point, and are stored as a cubic segment whose two control points are
						// both the parsed control point.
						SMPoint controlPoint = ParsePoint(tokenizer);
						SMPoint firstPoint = controlPoint;
						SMPoint segmentPoint = ParsePoint(tokenizer);
						pathSegments.Add(new SMCubicBezierSegment(controlPoint, firstPoint, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.QuadraticBezierRelative:
					case PathTokenType.SmoothQuadraticBezierRelative:
					{
						// The control point and end point are both offset from the segment's start
						// point.
						SMPoint controlPoint = _lastEndPoint + ParsePoint(tokenizer);
						SMPoint firstPoint = controlPoint;
						SMPoint segmentPoint = _lastEndPoint + ParsePoint(tokenizer);
						pathSegments.Add(new SMCubicBezierSegment(controlPoint, firstPoint, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.SmoothCubicBezier:
					{
						SMPoint controlPoint1 = ParsePoint(tokenizer);
						SMPoint segmentPoint = ParsePoint(tokenizer);
						// An S command reads one control point and an end point and hands both to
						// the two-argument SMCubicBezierSegment constructor.
						pathSegments.Add(new SMCubicBezierSegment(controlPoint1, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.SmoothCubicBezierRelative:
					{
						// Both points of the relative form are offset from the segment's start
						// point.
						SMPoint controlPoint1 = _lastEndPoint + ParsePoint(tokenizer);
						SMPoint segmentPoint = _lastEndPoint + ParsePoint(tokenizer);
						pathSegments.Add(new SMCubicBezierSegment(controlPoint1, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.EllipticalArc:
					case PathTokenType.EllipticalArcRelative:
					{
						// The arc size (the two radii) is read as a point and is never offset,
						// even in the relative form. The rotation angle and the two 0/1 flags
						// follow, and the end point comes last.
						SMPoint size = ParsePoint(tokenizer);
						float rotationAngle = ParseNumber(tokenizer);
						bool IsLargeArc = ParseBool(tokenizer);
						bool sweepDirection = ParseBool(tokenizer);
                        SMPoint segmentPoint;
                        if (type == PathTokenType.EllipticalArc)
                        {
                            segmentPoint = ParsePoint(tokenizer);
                        }
                        else
                        {
                            // Only the end point of a relative arc is offset from the current
                            // point.
                            segmentPoint = _lastEndPoint + ParsePoint(tokenizer);
                        }
						pathSegments.Add(
							new SMEllipticalArcSegment(size, rotationAngle, IsLargeArc, sweepDirection, segmentPoint));
						_lastEndPoint = segmentPoint;
					} break;
					case PathTokenType.Move:
						// An absolute M closes this figure as open and is pushed back, so that the
						// next ParsePathFigure call reads it as the new figure's start.
						tokenizer.RevertToken();
						parsingPathFigure = true;
						break;
					case PathTokenType.EndFigure:
						parsingPathFigure = true;
						isClosed          = true;
						// Closing moves the current point back to the figure's start, which is
						// where a following relative move is measured from.
						_lastEndPoint     = startPoint;
						break;
					case PathTokenType.EndOfStream:
						// The end of the data ends the figure as open.
						parsingPathFigure = true;
						break;
					default:
						// Tokens with no case here, such as a comma where a command is expected or
						// a fill rule after the first token, end parsing with an
						// InvalidOperationException.
						throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Invalid token encountered: ") + nextToken.TokenType);
				}
                // The resolved command, not the raw Number token, is stored, so a long run of bare
                // numbers keeps repeating the same command.
                _lastTokenType = type;
			}

			// The segment list is copied into an array and IsClosed records whether z or Z ended
			// the figure.
			return new SMPathFigure(startPoint, pathSegments.ToArray()) {IsClosed = isClosed};
		}

        #endregion parser methods

        [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "all enumerations share base type")]
        private enum PathTokenType
        {
            /// <summary>
            /// Each drawing command has an absolute and a relative member, matching the uppercase
            /// and lowercase letters in GetCharacterToken.
            /// </summary>
            Number,
            Comma,
            Move,
            MoveRelative,
            Line,
            LineRelative,
            HorizontalLine,
            HorizontalLineRelative,
            VerticalLine,
            VerticalLineRelative,
            CubicBezier,
            CubicBezierRelative,
            QuadraticBezier,
            QuadraticBezierRelative,
            SmoothCubicBezier,
            SmoothCubicBezierRelative,
            SmoothQuadraticBezier,
            SmoothQuadraticBezierRelative,
            EllipticalArc,
            EllipticalArcRelative,
            EndFigure,
            FillRuleEvenOdd,
            FillRuleNonzero,
            EndOfStream
        }

        /// <summary>
        /// Only Number tokens carry TokenData, which is the number's source text. Every other token
        /// has null data.
        /// </summary>
        private struct PathToken
        {
            /// <summary>
            /// The type of token.
            /// </summary>
            public readonly PathTokenType TokenType;
            /// <summary>
            /// Data for the token.
            /// </summary>
            public readonly string TokenData;

            /// <summary>
            /// Constructs a <see cref="PathToken"/>.
            /// </summary>
            /// <param name="type">Type for the token.</param>
            /// <param name="data">Data for the token.</param>
            public PathToken(PathTokenType type, string data)
            {
                TokenType = type;
                TokenData = data;
            }
        }

        /// <summary>
        /// Class to tokenize path description strings.
        /// </summary>
        private class PathDescriptionTokenizer
        {
            /// <summary>
            /// The string being read is never changed. Tokens are taken from it by moving _index
            /// forward.
            /// </summary>
            private readonly string _data;
            private int _index;
            /// <summary>
            /// This is the position before the last token's leading whitespace, so only one token
            /// can be pushed back: calling RevertToken twice returns to the same place.
            /// </summary>
            private int _lastTokenIndex;

            /// <summary>
            /// Constructs a path description tokenizer.
            /// </summary>
            /// <param name="toTokenize">The string to tokenize.</param>
            public PathDescriptionTokenizer( string toTokenize )
            {
                _data           = toTokenize;
                _index          = 0;
                _lastTokenIndex = 0;
            }

            /// <summary>
            /// Is the end of the stream reached?
            /// </summary>
            public bool EndOfStream
            {
                // This is true only once _index has passed the last character. Trailing whitespace
                // keeps it false even though only an EndOfStream token remains to be read.
                get { return _index >= _data.Length; }
            }

            /// <summary>
            /// Get the next token and ensure it's the expected type.
            /// </summary>
            /// <param name="tokenType">Expected token type.</param>
            /// <returns>Token from tokenizer.</returns>
            public PathToken ExpectToken(PathTokenType tokenType)
            {
                // The token is consumed even when its type is wrong, and the exception names the
                // expected type and the type actually read.
                PathToken lastToken = GetNextToken();
                if (lastToken.TokenType != tokenType)
                {
                    throw new InvalidOperationException(
                        String.Format(
                            CultureInfo.InvariantCulture, "Expected token of type {0}; got {1}.",
                            tokenType, lastToken.TokenType));
                }
                return lastToken;
            }

            /// <summary>
            /// Reverts back to the last token read.  Used if the parser can't identify a token, and we need to read it
            /// again after the parser starts parsing in a different direction.
            /// </summary>
            public void RevertToken()
            {
                // After an EndOfStream read with no trailing whitespace, the saved index equals
                // the length, so pushing back that token throws here.
                if (_lastTokenIndex < 0 || _lastTokenIndex >= _data.Length)
                {
                    throw new InvalidOperationException(LocalizationHelpers.NotLocalized("Invalid index for last token. Index = ") + _lastTokenIndex);
                }

                _index = _lastTokenIndex;
            }

            /// <summary>
            /// Gets the next token from the stream.
            /// </summary>
            /// <returns>Next token in the stream.</returns>
            public PathToken GetNextToken()
            {
                // The index is saved before whitespace is skipped, so a revert also restores that
                // whitespace.
                _lastTokenIndex = _index;
                while (_index < _data.Length && Char.IsWhiteSpace(_data[_index]))
                {
                    _index++;
                }

                if (_index >= _data.Length)
                {
                    return new PathToken(PathTokenType.EndOfStream, null);
                }
                else if (Char.IsDigit(_data[_index]) || _data[_index] == '-')
                {
                    return GetNumberToken();
                }
                else if (_data[_index] == 'F' || _data[_index] == 'f')
                {
                    return GetFillRuleToken();
                }
                else
                {
                    return GetCharacterToken();
                }
            }

            /// <summary>
            /// Get a number token, including an optional exponent.
            /// </summary>
            /// <returns>Number token.</returns>
            private PathToken GetNumberToken()
            {
                int startIndex = _index;
                // The scan accepts an optional '-', digits, an optional '.' with digits, and an
                // optional e or E with an optional '-' and digits. For example, "-12.5e-3" is read
                // whole.
                if (_data[_index] == '-')
                {
                    _index++;
                }
                while (_index < _data.Length && Char.IsDigit(_data[_index]))
                {
                    _index++;
                }
                if (_index < _data.Length && _data[_index] == '.')
                {
                    _index++;
                    while (_index < _data.Length && Char.IsDigit(_data[_index]))
                    {
                        _index++;
                    }
                }
                if (_index < _data.Length)
                {
                    if (_data[_index] == 'e' || _data[_index] == 'E')
                    {
                        _index++;
                        if (_index < _data.Length && _data[_index] == '-')
                        {
                            _index++;
                        }
                        while (_index < _data.Length && Char.IsDigit(_data[_index]))
                        {
                            _index++;
                        }
                    }
                }

                // The text is not checked here. A lone "-" becomes a Number token whose text
                // Single.Parse later rejects.
                String number = _data.Substring(startIndex, _index - startIndex);
                return new PathToken(PathTokenType.Number, number);
            }

            /// <summary>
            /// Get a fill rule token.
            /// </summary>
            /// <returns>Fill rule token.</returns>
            private PathToken GetFillRuleToken()
            {
                // The F is skipped, and exactly one following character, 0 or 1, picks the rule.
                _index++;
                if (_index >= _data.Length)
                {
                    throw new InvalidOperationException("Unexpected end of data.");
                }
                PathTokenType pathToken;
                if (_data[_index] == '0')
                {
                    pathToken = PathTokenType.FillRuleEvenOdd;
                    _index++;
                }
                else if (_data[_index] == '1')
                {
                    pathToken = PathTokenType.FillRuleNonzero;
                    _index++;
                }
                else
                {
                    throw new InvalidOperationException(
                        String.Format(
                            CultureInfo.InvariantCulture, "Unrecognized character '{0}' at index {1}.",
                            _data[_index],
                            _index - 1));
                }

                return new PathToken(pathToken, null);
            }

            /// <summary>
            /// Gets a character token from the stream.
            /// </summary>
            /// <returns>Character token from the stream.</returns>
            [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "This type is tightly coupled with string operations")]
            private PathToken GetCharacterToken()
            {
                // The character is consumed before the switch, so the index in the error message,
                // _index - 1, is the position of the offending character. Letters are
                // case-sensitive: lowercase commands are relative and uppercase are absolute,
                // except z and Z, which both close the figure.
                char current = _data[_index++];
                switch ( current )
                {
                    case ',':
                        return new PathToken(PathTokenType.Comma, null);
                    case 'm':
                        return new PathToken(PathTokenType.MoveRelative, null);
                    case 'M':
                        return new PathToken(PathTokenType.Move, null);
                    case 'l':
                        return new PathToken(PathTokenType.LineRelative, null);
                    case 'L':
                        return new PathToken(PathTokenType.Line, null);
                    case 'h':
                        return new PathToken(PathTokenType.HorizontalLineRelative, null);
                    case 'H':
                        return new PathToken(PathTokenType.HorizontalLine, null);
                    case 'v':
                        return new PathToken(PathTokenType.VerticalLineRelative, null);
                    case 'V':
                        return new PathToken(PathTokenType.VerticalLine, null);
                    case 'c':
                        return new PathToken(PathTokenType.CubicBezierRelative, null);
                    case 'C':
                        return new PathToken(PathTokenType.CubicBezier, null);
                    case 'q':
                        return new PathToken(PathTokenType.QuadraticBezierRelative, null);
                    case 'Q':
                        return new PathToken(PathTokenType.QuadraticBezier, null);
                    case 's':
                        return new PathToken(PathTokenType.SmoothCubicBezierRelative, null);
                    case 'S':
                        return new PathToken(PathTokenType.SmoothCubicBezier, null);
                    case 't':
                        return new PathToken(PathTokenType.SmoothQuadraticBezierRelative, null);
                    case 'T':
                        return new PathToken(PathTokenType.SmoothQuadraticBezier, null);
                    case 'a':
                        return new PathToken(PathTokenType.EllipticalArcRelative, null);
                    case 'A':
                        return new PathToken(PathTokenType.EllipticalArc, null);
                    case 'z':
                    case 'Z':
                        return new PathToken(PathTokenType.EndFigure, null);
                    default:
                        throw new InvalidOperationException(
                            String.Format(
                                CultureInfo.InvariantCulture, "Unrecognized character '{0}' at index {1}.", current,
                                _index - 1));
                }
            }
        }

        /// <summary>
        /// Per-parse state shared by every ParsePathFigure call: the current point used for
        /// relative coordinates.
        /// </summary>
        private SMPoint _lastEndPoint;
        /// <summary>
        /// The last command resolved in ParsePathFigure, which a bare number reuses as its command.
        /// It is set afresh by every move, so it needs no reset between parses.
        /// </summary>
        private PathTokenType _lastTokenType;
    }
}
